/*
 * Window controls for buttons: minimize through WindowsStateUtils, toggle fullscreen, and quit the
 * application.
 */
using UnityEngine;

public class WinOperate : MonoBehaviour {

    public void WinMin() {   
       QuasaZa.WindowsStateUtils win = new QuasaZa.WindowsStateUtils();
        win.SetWindowMin();
    }

   /// <summary>
   /// Flips Screen.fullScreen on each call, so a second call leaves fullscreen.
   /// </summary>
   public void WinMax() {
        Screen.fullScreen = !Screen.fullScreen;
   }
    
    public void WinQuit() {
        Application.Quit();
    }
}
