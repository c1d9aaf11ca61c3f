/*
 * Shows the teacher or student loading UI, inherited from ClassProcess, and loads the scene named
 * by the class manager's _classIndex in the background. It animates a progress bar and lets the
 * scene activate only once the bar shows 100.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace QuasaZa
{
    public class LoadingManager : ClassProcess
    {

        AsyncOperation async;
        string LoadSceneIndex;
        int nowProcess;

        public GameObject loadingBar;

        void Start()
        {

            if (Singleton<UserManager>.Instance.identity == Identity.Offline ||
                Singleton<UserManager>.Instance.identity == Identity.Teacher)
            {
                TeacherUI.SetActive(true);
                StudentUI.SetActive(false);
            }
            else
            {
                TeacherUI.SetActive(false);
                StudentUI.SetActive(true);
            }

            LoadSceneIndex = Singleton<ClassesManager>.Instance._classIndex;
            StartCoroutine(loadScene());

        }


        IEnumerator loadScene()
        {
            async = SceneManager.LoadSceneAsync(LoadSceneIndex);
            async.allowSceneActivation = false;
            yield return async;
        }

        void Update()
        {
            // While activation is held back, Unity's loading progress stops at 0.9, so reaching
            // 0.9 counts as fully loaded.
            if (async == null) { return; }

            int target;
            if (async.progress < 0.9f)
            {
                target = (int)(async.progress * 100);
            }
            else
            {
                target = 100;
            }
            // The displayed value rises by at most one per frame, so the bar takes at least 100
            // frames; if progress reads 0.5, the bar climbs to 50 and waits there.
            if (nowProcess < target)
            {
                nowProcess++;
            }

            loadingBar.GetComponent<loadingbar>().displayProgress = nowProcess;

            if (nowProcess == 100)
            {
                async.allowSceneActivation = true;
            }

        }


    }
}
