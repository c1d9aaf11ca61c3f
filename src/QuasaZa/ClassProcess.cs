/*
 * Scene-side controller that toggles the teacher and student UI roots, resets the player's
 * rotation, and triggers eye-blink fade objects held by the ChangeCamera component on the "Playe"
 * object. Awake starts each instance in student layout. BackToLobby asks ClassesManager to enter
 * the class for an empty index, which ClassesManager.LoadScene maps to "Begin". The blink methods
 * only set flags and waitTime on BlinkEyeSetting or BlinkEyeVRSetting components, which perform
 * the fade themselves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace QuasaZa
{
    public class ClassProcess : MonoBehaviour
    {
        /// <summary>
        /// Holds the VR blink object found by the most recent BlinkEyeOpen or BlinkEyeClose call.
        /// </summary>
        private GameObject blinkEyes;
        public GameObject TeacherUI;  
        public GameObject StudentUI;

        /// <summary>
        /// Each show and hide method tolerates an unassigned inspector reference.
        /// </summary>
        public void HideTeacherUI()
        {
            if (TeacherUI != null)
            {
                TeacherUI.SetActive(false);
            }
        }
        public void HideStudentUI()
        {
            if (StudentUI != null)
            {
                StudentUI.SetActive(false);
            }
        }
        public void ShowTeacherUI()
        {
            if (TeacherUI != null)
            {
                TeacherUI.SetActive(true);
            }
        }
        public void ShowStudentUI()
        {
            if (StudentUI != null)
            {
                StudentUI.SetActive(true);
            }
        }
        public void SyncStep(string classid ,int step)
        {
        }
        /// <summary>
        /// 回到大厅
        /// </summary>
        public void BackToLobby()
        {
            // Only teacher or offline identities leave; for any other identity the call does
            // nothing.
            if (UserManager.Instance.identity == Identity.Teacher || UserManager.Instance.identity == Identity.Offline)
            {
                // The coroutine is started on the ClassesManager instance, so it belongs to that
                // object rather than to this component.
                ClassesManager.Instance.StartCoroutine(ClassesManager.Instance.IEnterClassScene(""));
            }
        }
        /// <summary>
        /// 重置相机至初始状态
        /// </summary>
        public void ResetCamera()
        {
            // The object is looked up first by the name "Playe", then by the tag "Palyer"; only
            // local rotation is reset and position is left unchanged.
            GameObject playe = GameObject.Find("Playe");
            if (playe == null)
            {
                playe = GameObject.FindGameObjectWithTag("Palyer");
            }
            if (playe != null)
            {
                playe.transform.localRotation = Quaternion.identity;
            }
        }
        /// <summary>
        /// 视野由黑变亮
        /// </summary>
        /// <param name="waitTime">等待时间</param>
        /// <returns></returns>
        public IEnumerator BlinkEye(float waitTime = 2)
        {
            // The coroutine ends in the frame it starts; it only switches the fade on and does not
            // wait for the fade to finish.
            GameObject obj = GameObject.Find("Playe");
            if (obj != null)
            {
                // Assumes the player carries ChangeCamera; if it does not, GetComponent returns
                // null and this line throws.
                obj = obj.GetComponent<ChangeCamera>().mainBlinkEyes;
                if (obj != null)
                {
                    obj.SetActive(true);
                    obj.GetComponent<BlinkEyeSetting>().isOpen = true;
                }
            }
            yield break;
        }

        public void BlinkEyeOpen(float waitTime = 2)
        {
            GameObject obj = GameObject.Find("Playe");
            if (obj != null)
            {
                // Uses the VR blink object, unlike BlinkEye, which uses mainBlinkEyes.
                blinkEyes = obj.GetComponent<ChangeCamera>().vrBlinkEyes;
                if (blinkEyes != null)
                {
                    blinkEyes.SetActive(true);
                    blinkEyes.GetComponent<BlinkEyeVRSetting>().isOpen = true;
                    blinkEyes.GetComponent<BlinkEyeVRSetting>().waitTime = waitTime;
                    return;
                }
            }
        }

        public void BlinkEyeClose(float waitTime = 2)
        {
            GameObject obj = GameObject.Find("Playe");
            if (obj != null)
            {
                blinkEyes = obj.GetComponent<ChangeCamera>().vrBlinkEyes;
                if (blinkEyes != null)
                {
                    blinkEyes.SetActive(true);
                    // The object is activated for closing too, so the close fade can run even if
                    // it was hidden.
                    blinkEyes.GetComponent<BlinkEyeVRSetting>().isClose = true;
                    blinkEyes.GetComponent<BlinkEyeVRSetting>().waitTime = waitTime;
                    return;
                }
            }
        }

        /// <summary>
        /// Student UI is shown before teacher UI is hidden, leaving the student layout as the
        /// starting state.
        /// </summary>
        private void Awake()
        {
            ShowStudentUI();
            HideTeacherUI();
        }
    }
}
