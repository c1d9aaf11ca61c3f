// Stand-in for the Unity player: the driver of ../shared/ENGINE.md (scenes, frames, reset),
// which Unity itself does not expose, and the life cycle it runs on the scripts by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float due, rate;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static string activeScene = "", pendingScene;
        internal static int frameCount;
        internal static bool quit;
        static bool building, inFrame, endOfFrame;
        static GameObject hovered;

        /// <summary>What a scene file holds: build creates the scene's objects and sets their fields.</summary>
        public static void AddScene(string name, Action build)
        {
            scenes[name] = build;
        }

        /// <summary>Loads the first scene, as the player does at launch.</summary>
        public static void Play(string name)
        {
            quit = false;
            Swap(name);
        }

        /// <summary>Frames for that many seconds, or until Application.Quit.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Time.deltaTime) && !quit; i++)
                Frame();
        }

        public static void Frame()
        {
            frameCount++;
            Time.time += Time.deltaTime;
            inFrame = true;
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.live && !b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            // FixedUpdate runs exactly once per frame in this stub, whatever the time step, while
            // Unity runs it zero or more times per frame on its fixed timestep.
            Each("FixedUpdate");
            CheckMouse();
            Each("Update");
            foreach (Invocation i in invokes.ToArray())
                if (i.due <= Time.time + 0.0001f)
                {
                    Call(i.owner, i.method);
                    i.due += i.rate;
                }
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && c.endOfFrame < 0 && frameCount > c.frame && (c.until == null || c.until()))
                    Resume(c);
            GUI.labels.Clear();
            // OnGUI runs once per frame here, while Unity calls it once or more per frame, once
            // for each GUI event such as layout and repaint.
            Each("OnGUI");
            endOfFrame = true;
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && c.endOfFrame >= 0 && c.endOfFrame <= frameCount)
                    Resume(c);
            endOfFrame = false;
            // Each load gains 0.3 progress a frame and stops at 0.9 until activation is allowed,
            // so it can finish within three frames; in Unity progress follows the real loading
            // work.
            List<AsyncOperation> activated = loads.FindAll(op => (op.progress = Math.Min(0.9f, op.progress + 0.3f)) >= 0.9f && op.allowSceneActivation);
            if (activated.Count > 0)
                pendingScene = activated[activated.Count - 1].scene;
            if (pendingScene != null)
                Swap(pendingScene);
            foreach (AsyncOperation op in activated)
            {
                loads.Remove(op);
                op.progress = 1;
                op.isDone = true;
            }
            Input.EndFrame();
            inFrame = false;
        }

        /// <summary>As loading an empty scene; scenes, input, pending calls and time are cleared too.</summary>
        public static void Reset()
        {
            DestroyScene();
            scenes.Clear();
            foreach (Coroutine c in coroutines)
                c.done = true;
            coroutines.Clear();
            invokes.Clear();
            loads.Clear();
            pendingScene = null;
            activeScene = "";
            hovered = null;
            Input.Clear();
            GUI.labels.Clear();
            Time.time = 0;
            frameCount = 0;
            quit = false;
        }

        static void DestroyScene()
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.keep)
                    Destroy(go);
        }

        static void Swap(string name)
        {
            if (!scenes.TryGetValue(name, out Action build))
                throw new ArgumentException("Scene '" + name + "' was not added with Engine.AddScene.");
            pendingScene = null;
            DestroyScene();
            activeScene = name;
            building = true;
            try
            {
                build();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null)
                    Refresh(go);
        }

        /// <summary>
        /// Only OnMouseEnter and OnMouseExit are sent in this stub, while Unity also sends
        /// OnMouseOver, OnMouseDown, OnMouseUp, OnMouseDrag and OnMouseUpAsButton.
        /// </summary>
        static void CheckMouse()
        {
            Camera cam = Camera.main;
            GameObject hit = null;
            if (cam != null && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out RaycastHit h))
                hit = h.transform.gameObject;
            if (ReferenceEquals(hit, hovered))
                return;
            if (hovered)
                Message(hovered, "OnMouseExit");
            hovered = hit;
            if (hit != null)
                Message(hit, "OnMouseEnter");
        }

        static void Message(GameObject go, string method)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour b && b.live)
                    Call(b, method);
        }

        static void Each(string method)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.live && b.started)
                    Call(b, method);
        }

        /// <summary>Calls a script's method by name, private ones and those of base classes included.</summary>
        internal static void Call(MonoBehaviour b, string name, params object[] args)
        {
            Type type = b.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo m))
            {
                for (Type t = type; m == null && t != null; t = t.BaseType)
                    m = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
                        x => x.Name == name && x.GetParameters().Length <= args.Length);
                methods[(type, name)] = m;
            }
            if (m != null)
                m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
        }

        /// <summary>Awake, OnEnable and OnDisable as the object and its children turn active or not.</summary>
        internal static void Refresh(GameObject go)
        {
            if (building || go.destroyed)
                return;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour b) || b.destroyed)
                    continue;
                if (go.activeInHierarchy && !b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
                bool live = go.activeInHierarchy && b.enabled && b.awoken;
                if (live && !b.live)
                {
                    b.live = true;
                    Call(b, "OnEnable");
                }
                else if (!live && b.live)
                {
                    b.live = false;
                    Call(b, "OnDisable");
                }
                if (!go.activeInHierarchy)
                    StopCoroutines(b);
            }
            foreach (Transform child in go.transform.children.ToArray())
                Refresh(child.gameObject);
        }

        /// <summary>
        /// Destruction happens at once in this stub, with OnDisable and OnDestroy called inside the
        /// Destroy call, while Unity's Destroy defers it to the end of the current frame.
        /// </summary>
        internal static void Destroy(Object obj)
        {
            if (!obj)
                return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray())
                    Destroy(child.gameObject);
                foreach (Component c in go.components.ToArray())
                    Destroy(c);
                if (go.transform.parent != null)
                    go.transform.parent.children.Remove(go.transform);
                objects.Remove(go);
            }
            else if (obj is MonoBehaviour b)
            {
                if (b.live)
                {
                    b.live = false;
                    Call(b, "OnDisable");
                }
                StopCoroutines(b);
                if (b.awoken)
                    Call(b, "OnDestroy");
                behaviours.Remove(b);
                invokes.RemoveAll(i => i.owner == b);
                b.gameObject.components.Remove(b);
            }
            obj.destroyed = true;
        }

        internal static void StopCoroutines(MonoBehaviour b)
        {
            foreach (Coroutine c in coroutines.FindAll(c => c.owner == b))
                c.done = true;
            coroutines.RemoveAll(c => c.owner == b);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            coroutines.Add(c);
            Resume(c);
            return c;
        }

        /// <summary>Runs a coroutine to its next yield and notes what it waits for.</summary>
        static void Resume(Coroutine c)
        {
            c.until = null;
            c.endOfFrame = -1;
            c.frame = frameCount;
            while (c.stack.Count > 0 && !c.done)
            {
                IEnumerator top = c.stack.Peek();
                if (!top.MoveNext())
                {
                    c.stack.Pop();
                    continue;
                }
                object y = top.Current;
                float until = Time.time;
                if (y is IEnumerator inner)
                {
                    c.stack.Push(inner);
                    continue;
                }
                if (y is WaitForSeconds wait)
                    c.until = () => Time.time >= until + wait.seconds - 0.0001f;
                else if (y is WaitForEndOfFrame)
                    c.endOfFrame = inFrame && !endOfFrame ? frameCount : frameCount + 1;
                else if (y is Coroutine other)
                    c.until = () => other.done;
                else if (y is AsyncOperation op)
                    c.until = () => op.isDone;
                else if (y is WWW www)
                    c.until = () => www.isDone;
                return;
            }
            c.done = true;
            coroutines.Remove(c);
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time, float repeatRate)
        {
            invokes.Add(new Invocation { owner = owner, method = method, due = Time.time + time, rate = repeatRate });
        }
    }
}
