// Stand-in for Unity's runtime services: Input, Time, Screen, Application, SystemInfo, Debug,
// GUI, cameras, colliders and raycasts, canvases, yield instructions, WWW and asset bundles.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
        public Vector2 position { get; set; }
    }

    public static class Input
    {
        static Touch[] touches = new Touch[0];
        static readonly Dictionary<int, int> pressed = new Dictionary<int, int>();

        public static Vector3 mousePosition { get; set; }

        public static int touchCount { get { return touches.Length; } }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        /// <summary>Sets the touches until the next call; the first one also moves mousePosition.</summary>
        public static void SetTouches(params Touch[] newTouches)
        {
            touches = newTouches;
            if (newTouches.Length > 0)
                mousePosition = newTouches[0].position;
        }

        /// <summary>GetMouseButtonDown(button) is true until the end of the next frame.</summary>
        public static void PressMouseButton(int button)
        {
            pressed[button] = Engine.frameCount + 1;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return pressed.ContainsKey(button);
        }

        internal static void EndFrame()
        {
            foreach (int button in new List<int>(pressed.Keys))
                if (pressed[button] <= Engine.frameCount)
                    pressed.Remove(button);
        }

        internal static void Clear()
        {
            pressed.Clear();
            touches = new Touch[0];
            mousePosition = Vector3.zero;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 s for every frame, so one second of engine time is 50 frames. In Unity it
        /// is the measured length of the last frame.
        /// </summary>
        public static float deltaTime { get { return 0.02f; } }
        public static float time { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1600;
        public static int height { get; private set; } = 900;
        public static bool fullScreen { get; set; }

        public static void SetResolution(int w, int h, bool full)
        {
            width = w;
            height = h;
            fullScreen = full;
        }
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>The player's package, a zip, as on Android.</summary>
        public static string dataPath { get { return Path.Combine(AppContext.BaseDirectory, "base.apk"); } }

        public static void Quit()
        {
            Engine.quit = true;
        }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get { return File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName; }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public int fontSize;
    }

    public static class GUI
    {
        /// <summary>What Label drew in the last OnGUI pass.</summary>
        public static readonly List<string> labels = new List<string>();

        public static void Label(Rect position, string text, GUIStyle style)
        {
            labels.Add(text);
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class HideInInspector : Attribute
    {
    }

    /// <summary>Orthographic along +z, one world unit a pixel, its position at the screen's centre.</summary>
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                GameObject go = Engine.objects.Find(o => o.activeInHierarchy && o.tag == "MainCamera" && o.GetComponent<Camera>() != null && o.GetComponent<Camera>().enabled);
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        public Ray ScreenPointToRay(Vector3 pos)
        {
            return new Ray(transform.position + new Vector3(pos.x - Screen.width / 2f, pos.y - Screen.height / 2f, 0), new Vector3(0, 0, 1));
        }
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public static class Physics
    {
        /// <summary>The nearest box that the ray enters, on an active object.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            foreach (GameObject go in Engine.objects)
            {
                BoxCollider box = go.GetComponent<BoxCollider>();
                if (box == null || !go.activeInHierarchy)
                    continue;
                // Boxes are axis-aligned about the object's position and rotation is ignored. In
                // Unity a BoxCollider turns with its transform and can be offset by its center.
                Vector3 c = go.transform.position, s = Vector3.Scale(box.size, go.transform.lossyScale);
                // enter starts at 0, so a ray whose origin lies inside a box hits it at distance
                // 0. Unity's Raycast does not report colliders that contain the origin.
                float enter = 0, exit = float.MaxValue;
                for (int i = 0; i < 3; i++)
                {
                    float o = ray.origin[i], d = ray.direction[i], lo = c[i] - Math.Abs(s[i]) / 2, hi = c[i] + Math.Abs(s[i]) / 2;
                    if (d == 0)
                    {
                        if (o < lo || o > hi)
                            exit = -1;
                        continue;
                    }
                    enter = Math.Max(enter, Math.Min((lo - o) / d, (hi - o) / d));
                    exit = Math.Min(exit, Math.Max((lo - o) / d, (hi - o) / d));
                }
                if (enter <= exit && enter < nearest)
                {
                    nearest = enter;
                    hitInfo = new RaycastHit { transform = go.transform };
                }
            }
            return hitInfo.transform != null;
        }
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder;
        public Camera worldCamera;
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal Func<bool> until;
        internal int frame, endOfFrame = -1;
        internal bool done;
    }

    public class AsyncOperation : YieldInstruction
    {
        internal string scene;
        public bool allowSceneActivation = true;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public class AssetBundle : Object
    {
        /// <summary>Nothing is loaded from a bundle here, so there is nothing else to free.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            destroyed = true;
        }
    }

    /// <summary>Reads a file:// or jar:file://ZIP!/ENTRY address at once.</summary>
    public class WWW
    {
        public WWW(string url)
        {
            try
            {
                Read(url);
                // Any readable file gives an AssetBundle named after it, unlike Unity, where data
                // that is not a bundle leaves assetBundle null.
                assetBundle = new AssetBundle { name = Path.GetFileName(url) };
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        public string error { get; }
        public AssetBundle assetBundle { get; }
        public bool isDone { get { return true; } }

        /// <summary>The bytes read are not kept here, so there is nothing to free.</summary>
        public void Dispose()
        {
        }

        public static WWW LoadFromCacheOrDownload(string url, int version)
        {
            // The version is ignored and nothing is cached, so each call reads the file again.
            return new WWW(url);
        }

        static byte[] Read(string url)
        {
            if (url.StartsWith("file://"))
                return File.ReadAllBytes(url.Substring(7));
            int bang = url.IndexOf("!/");
            if (!url.StartsWith("jar:file://") || bang < 0)
                throw new NotSupportedException("Only file:// and jar:file:// addresses are read here: " + url);
            using (ZipArchive zip = ZipFile.OpenRead(url.Substring(11, bang - 11)))
            {
                ZipArchiveEntry entry = zip.GetEntry(url.Substring(bang + 2)) ?? throw new FileNotFoundException("No entry in the package", url);
                using (Stream s = entry.Open())
                using (MemoryStream copy = new MemoryStream())
                {
                    s.CopyTo(copy);
                    return copy.ToArray();
                }
            }
        }
    }
}
