/*
 * Awake copies the inspector flag isStudent into the shared UserManager singleton's isVRCamera,
 * and Start reads it back. Because Awake runs before Start, that flag decides which of TeacherUI
 * or StudentUI is shown and which skybox is used.
 */
using UnityEngine;

namespace QuasaZa
{
    public class BeginManager : ClassProcess
    {
        public bool isStudent = true;

        /// <summary>
        /// Needs at least two materials: index 0 is used when isVRCamera is true, index 1
        /// otherwise.
        /// </summary>
        public Material[] SkyBoxs;

        void Awake()
        {
            Singleton<UserManager>.Instance.isVRCamera = isStudent;
        }

        // Use this for initialization
        void Start()
        {
            if (Singleton<UserManager>.Instance.isVRCamera)
            {
                TeacherUI.SetActive(false);
                StudentUI.SetActive(true);
                RenderSettings.skybox = SkyBoxs[0];
            }
            else
            {
                TeacherUI.SetActive(true);
                StudentUI.SetActive(false);
                RenderSettings.skybox = SkyBoxs[1];
            }
        }
        public void DoStep(int step)
        {
        }
    }
}
