/*
 * Singleton that switches the active class scene. IEnterClassScene records the class index and,
 * when it differs from the active scene name, starts LoadScene, waits until the end of the frame,
 * then starts UnloadCurScene for the scene being left, each as a separate coroutine on this
 * object. LoadScene maps an empty index to "Begin", calls OffLoadScenes on the player's
 * ChangeCamera, waits half a second, and then loads the scene in Single mode. DownloadScenes
 * stores bundles in a static dictionary keyed by class index, and UnloadCurScene unloads and
 * removes the entry for the scene it leaves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
namespace QuasaZa
{
    /// <summary>
    /// 课程管理器
    /// </summary>
    public class ClassesManager : Singleton<ClassesManager>
    {
        private WWW download;
        private int _version = 1;
        /// <summary>
        /// 当前课程
        /// </summary>
        public string _classIndex = "";

        public int _stepIndex = 1000;

        //UI
        private Image imageComp;
        private Text text;
        private Text textNormal;

        private GameObject playe;

        //保存下载的AssetBundle，这里用字典存储，可以通过名字判断是否已下载完成
        private static Dictionary<string, AssetBundleRef> dictAssetBundleRefs = new Dictionary<string, AssetBundleRef>();

        [HideInInspector]
        public bool CreateManager()
        {
            return true;
        }

        /// <summary>
        /// 更新信息
        /// </summary>
        public bool UpdateManger()
        {
            return true;
        }
        /// <summary>
        /// 加载场景
        /// </summary>
        public void LoadingScenes()
        {
        }

        /// <summary>
        /// 进入场景
        /// </summary>
        /// <param name="classIndex"></param>
        public IEnumerator IEnterClassScene(string classIndex)
        {
            // The comparison uses the raw index, so an empty index never equals an active scene
            // name and always leads to a load, which LoadScene turns into "Begin".
            _classIndex = classIndex;
            string activeScene = SceneManager.GetActiveScene().name;
            if (activeScene != classIndex)
            {
                // Neither coroutine is awaited; the unload starts while LoadScene is still in its
                // half-second wait.
                StartCoroutine(LoadScene(classIndex));
                yield return new WaitForEndOfFrame();
                StartCoroutine(UnloadCurScene(activeScene));
            }
        }




        /// <summary>
        /// 进入场景
        /// </summary>
        /// <param name="classIndex"></param>
        public IEnumerator IEEnterClassStep(string classIndex, int stepIndex)
        {
            // Starts scene entry and finishes after one end-of-frame, without waiting for the load
            // to complete.
            StartCoroutine(IEnterClassScene(classIndex));
            yield return new WaitForEndOfFrame();
        }

        /// <summary>
        /// 加载场景
        /// </summary>
        /// <returns></returns>
        private IEnumerator LoadScene(string classIndex)
        {
            string activeScene = SceneManager.GetActiveScene().name;

            // _classIndex is updated as well, so the stored class matches the scene that is
            // actually loaded.
            if (classIndex.Equals(""))
            {
                classIndex = "Begin";
                _classIndex = classIndex;
            }

            // The lobby's player object is named "PlayeLoddy" and every other scene uses "Playe";
            // if neither is found, the next line throws.
            if (activeScene.Equals("Begin"))
            {
                playe = GameObject.Find("PlayeLoddy");
            }
            else
            {
                playe = GameObject.Find("Playe");
            }

            playe.GetComponent<ChangeCamera>().OffLoadScenes();
            yield return new WaitForSeconds(0.5f);
            // Single mode replaces every loaded scene with the new one.
            AsyncOperation operation = SceneManager.LoadSceneAsync(classIndex, LoadSceneMode.Single);
            // This yields a bool, which Unity treats as a one-frame wait, so the coroutine ends
            // before the load is done.
            yield return operation.isDone;
        }
        /// <summary>
        /// 下载场景资源
        /// </summary>
        /// <returns></returns>
        private IEnumerator DownloadScenes(string classIndex)
        {
            string LocalPath = "jar:file://" + Application.dataPath + "!/assets/";
            string filePath = LocalPath + classIndex + ".unity3d";
            this.download = new WWW(filePath);
            yield return this.download;
            // On an error the request is disposed and nothing is stored for this index.
            if (download.error != null)
            {
                download.Dispose();
                yield break;
            }
            AssetBundleRef abRef = new AssetBundleRef(classIndex);
            abRef.assetBundle = this.download.assetBundle;
            this.download.Dispose();
            // Dictionary.Add throws if a bundle for this index is already stored.
            dictAssetBundleRefs.Add(classIndex, abRef);
        }

        /// <summary>
        /// 卸载当前资源
        /// </summary>
        /// <param name="activeScene">当前场景</param>
        /// <returns></returns>
        private IEnumerator UnloadCurScene(string activeScene)
        {
            // If UnloadSceneAsync returns null, the wait is skipped and the bundle cleanup below
            // still runs.
            AsyncOperation asyncOperation = SceneManager.UnloadSceneAsync(activeScene);
            //异步卸载当前场景
            if (asyncOperation != null)
            {
                while (!asyncOperation.isDone)
                {
                    yield return null;
                }
            }
            if (dictAssetBundleRefs != null)
            {
                AssetBundleRef abRef;
                if (dictAssetBundleRefs.TryGetValue(activeScene, out abRef))
                {
                    // Unload(true) also destroys every object loaded from the bundle, then the
                    // entry is dropped so the index can be downloaded again.
                    abRef.assetBundle.Unload(true);
                    abRef.assetBundle = null;
                    dictAssetBundleRefs.Remove(activeScene); // 把它从当前容器中移除 
                }
            }
            yield return true;
        }
    }
}
