/*
 * Makes a collider-backed object act as a button that opens a class scene. Mouse enter and exit
 * set a hover flag. Each frame, Update checks for a left-button press while the object is hovered,
 * then has ClassesManager run its scene-entry coroutine for ClassIndex.
 */
using UnityEngine;

namespace QuasaZa
{
    public class ButtonSceneControl : MonoBehaviour
    {
        public static ButtonSceneControl instance;//单例

        private bool IsHandleOn;

        public string ClassIndex;

        void Awake()
        {
            // Each Awake overwrites instance, so when several of these exist, the last one
            // awakened is the one referenced.
            instance = this;
            IsHandleOn = false;
        }

        //检测到被鼠标选中的时候
        void OnMouseEnter()
        {
            IsHandleOn = true;
        }

        //检测到鼠标不再选中时候
        void OnMouseExit()
        {
            IsHandleOn = false;
        }

        void Update()
        {
            EnterClass();
        }

        public void EnterClass()
        {
            if (IsHandleOn && Input.GetMouseButtonDown(0))
            {
                ClassesManager.Instance.StartCoroutine(ClassesManager.Instance.IEnterClassScene(ClassIndex));
            }
        }


    }
}
