/*
 * Chooses between the flat camera and the VR camera from the user's isVRCamera setting and sends
 * scene fade requests to the matching blink overlay. Awake caps the frame rate at 45 and activates
 * exactly one camera, and Start triggers the opening fade. OnLoadScenes, OffLoadScenes and
 * BlinkScenes only activate the overlay and set a flag. The overlay's component acts on that flag
 * at its next FixedUpdate, so the fade begins one physics step later.
 */
using UnityEngine;

namespace QuasaZa
{
    public class ChangeCamera : MonoBehaviour
    {
        public GameObject mainCamera;
        public GameObject vrCamera;

        public GameObject mainBlinkEyes;
        public GameObject vrBlinkEyes;

        void Awake()
        {

            Application.targetFrameRate = 45;

            if (Singleton<UserManager>.Instance.isVRCamera)
            {
                vrCamera.SetActive(true);
                mainCamera.SetActive(false);

            }
            else
            {
                mainCamera.SetActive(true);
                vrCamera.SetActive(false);
            }
        }
        void Start()
        {
            OnLoadScenes();

            if(Singleton<UserManager>.Instance.isVRCamera)
            {
                // In VR mode a full garbage collection runs first after 60 s and then every 120 s.
                InvokeRepeating("GCCollect", 60f, 60f * 2);
            }
        }

        void GCCollect()
        {
            System.GC.Collect();
        }


        public void OnLoadScenes()
        {
            if (Singleton<UserManager>.Instance.isVRCamera)
            {
                if (vrBlinkEyes != null)
                {
                    vrBlinkEyes.SetActive(true);
                    // The flag is only acted on while the overlay is active, because FixedUpdate
                    // runs only on active objects, so SetActive(true) must come first.
                    vrBlinkEyes.GetComponent<BlinkEyeVRSetting>().isOpen = true;
                }
            }
            else
            {

                if (mainBlinkEyes != null)
                {
                    mainBlinkEyes.SetActive(true);
                    mainBlinkEyes.GetComponent<BlinkEyeSetting>().isOpen = true;
                }
            }

        }

        /// <summary>
        /// Sets isClose so the overlay fades to opaque and stays on top. Nothing here reopens it,
        /// so a later OnLoadScenes or blink is needed to clear the view.
        /// </summary>
        public void OffLoadScenes()
        {
            if (Singleton<UserManager>.Instance.isVRCamera)
            {
                if (vrBlinkEyes != null)
                {
                    vrBlinkEyes.gameObject.SetActive(true);
                    vrBlinkEyes.GetComponent<BlinkEyeVRSetting>().isClose = true;
                }
            }
            else
            {

                if (mainBlinkEyes != null)
                {
                    mainBlinkEyes.gameObject.SetActive(true);
                    mainBlinkEyes.GetComponent<BlinkEyeSetting>().isClose = true;
                }

            }

        }

        public void BlinkScenes()
        {

            if (Singleton<UserManager>.Instance.isVRCamera)
            {
                if (vrBlinkEyes != null)
                {
                    vrBlinkEyes.gameObject.SetActive(true);
                    vrBlinkEyes.GetComponent<BlinkEyeVRSetting>().isBlink = true;
                }
            }
            else
            {

                if (mainBlinkEyes != null)
                {
                    mainBlinkEyes.gameObject.SetActive(true);
                    mainBlinkEyes.GetComponent<BlinkEyeSetting>().isBlink = true;
                }
            }

        }
    }
}
