/*
 * Generic MonoBehaviour singleton; its static fields exist separately for each T. Instance returns
 * the first T found in loaded scenes, or else creates a GameObject holding a new T that survives
 * scene loads. After any instance is destroyed, Instance returns null for that T from then on.
 */
using UnityEngine;

namespace QuasaZa
{
    /// <summary>
    /// 单例模式
    /// </summary>
    public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        public Singleton()
        {
        }
        //instance
        private static T _instance;
        //object  
        private static object _lock = new object();

        //if Application is Quitting?True,return Null.
        private static bool _applicationIsQuitting = false;
        public static T Instance
        {
            get
            {
                if (_applicationIsQuitting)
                {
                    return null;
                }

                lock (_lock)
                {
                    // ReferenceEquals bypasses Unity's overloaded null check, so a destroyed
                    // instance that is still referenced is returned rather than looked up again.
                    if (object.ReferenceEquals(_instance, null))
                    {
                        _instance = (T)FindObjectOfType(typeof(T));

                        // With several instances present, the first one found is returned and no
                        // new object is created.
                        if (FindObjectsOfType(typeof(T)).Length > 1)
                        {
                            return _instance;
                        }

                        if (_instance == null)
                        {
                            GameObject singleton = new GameObject();
                            _instance = singleton.AddComponent<T>();
                            singleton.name = "(singleton)" + "_" + typeof(T).ToString();

                            DontDestroyOnLoad(singleton);
                        }
                    }

                    return _instance;
                }
            }
        }

        protected virtual void OnDestroy()
        {
            // OnDestroy also runs when a scene-placed instance is unloaded with its scene, which
            // sets this flag too.
            _applicationIsQuitting = true;
        }
    }
}
