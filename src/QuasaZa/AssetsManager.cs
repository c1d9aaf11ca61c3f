using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace QuasaZa
{
    /// <summary>
    /// 资源管理器
    /// </summary>
    public class AssetsManager : MonoBehaviour
    {
        public static readonly string PathURL =
#if UNITY_ANDROID && !UNITY_EDITOR
        "jar:file://" + Application.dataPath + "!/assets/";
#else
        "file://" + Application.dataPath + "/StreamingAssets/";
#endif
        /// <summary>
        /// 加载scene，类的名称为
        /// </summary>
        /// <param name="className"></param>
        /// <returns></returns>
        public IEnumerator LoadScene(string className)
        //cd到文件路径，之后直接  接.unity3d
        {
            string path = PathURL + className + ".unity3d";
            //加载url或者缓存的资源到内存。
            WWW www = WWW.LoadFromCacheOrDownload(path, 1);
            yield return www;
            AssetBundle ab = www.assetBundle;
            www.Dispose();
            SceneManager.LoadScene(className);
            // The bundle is freed once the scene has loaded; nothing runs on if this object goes
            // with the old scene.
            yield return null;
            ab.Unload(false);
        }
    }
}
