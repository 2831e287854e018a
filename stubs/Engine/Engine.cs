// Stand-in for the Unity engine's player loop: the roots of the loaded scenes, waking, the frame loop
// (Start, Update, physics, coroutines, deferred Destroy, scene loads) and message delivery by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Each frame here lasts exactly this long, so time moves in fixed 1/60 s steps, while in
        /// Unity the frame time follows the real frame rate.
        /// </summary>
        public const float FrameTime = 1f / 60f;

        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static readonly HashSet<string> reported = new HashSet<string>();
        static int suspended;

        internal static double time;
        internal static int frameCount;

        /// <summary>Runs at the start of every frame; the network stand-in delivers its answers here.</summary>
        public static event Action BeforeFrame;

        /// <summary>Called by Application.Quit.</summary>
        public static Action OnQuit;

        /// <summary>Where Debug.Log lines go: standard output.</summary>
        internal static void Output(string line) { Console.WriteLine(line); }

        internal static bool Suspended { get { return suspended > 0; } }

        public static IEnumerable<GameObject> Roots
        {
            get { return roots.FindAll(r => !r.IsDestroyed); }
        }

        #region Hierarchy

        internal static void AddRoot(GameObject go)
        {
            if (!go.isAsset && !roots.Contains(go))
            {
                roots.Add(go);
            }
        }

        internal static void RemoveRoot(GameObject go) { roots.Remove(go); }

        internal static void MoveRoot(GameObject go, bool first)
        {
            if (roots.Remove(go))
            {
                roots.Insert(first ? 0 : roots.Count, go);
            }
        }

        /// <summary>The object and its descendants, depth first in sibling order.</summary>
        internal static IEnumerable<GameObject> Walk(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToArray())
            {
                foreach (GameObject g in Walk(child.gameObject))
                {
                    yield return g;
                }
            }
        }

        static List<Behaviour> AllBehaviours(bool activeOnly)
        {
            List<Behaviour> list = new List<Behaviour>();
            foreach (GameObject root in roots.ToArray())
            {
                foreach (GameObject go in Walk(root))
                {
                    if (!activeOnly || go.activeInHierarchy)
                    {
                        foreach (Component c in go.components)
                        {
                            if (c is Behaviour b)
                            {
                                list.Add(b);
                            }
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>A GameObject by a path of names from a root, "Root/Child/Item[1]" ([i]: the i-th of
        /// that name, from 0), active or not; null if there is none.</summary>
        public static GameObject Find(string path)
        {
            IEnumerable<GameObject> level = Roots;
            GameObject found = null;
            foreach (string part in path.Trim('/').Split('/'))
            {
                string name = part;
                int index = 0;
                int bracket = part.LastIndexOf('[');
                if (bracket > 0 && part.EndsWith("]") && int.TryParse(part.Substring(bracket + 1, part.Length - bracket - 2), out index))
                {
                    name = part.Substring(0, bracket);
                }
                found = null;
                foreach (GameObject go in level)
                {
                    if (go.name == name && !go.IsDestroyed && index-- == 0)
                    {
                        found = go;
                        break;
                    }
                }
                if (found == null)
                {
                    return null;
                }
                List<GameObject> next = new List<GameObject>();
                foreach (Transform t in found.transform.children)
                {
                    next.Add(t.gameObject);
                }
                level = next;
            }
            return found;
        }

        /// <summary>A prefab or other template object: never woken, never updated, not a root.</summary>
        public static GameObject NewPrefab(string name)
        {
            GameObject go = new GameObject(name);
            RemoveRoot(go);
            go.isAsset = true;
            return go;
        }

        #endregion

        #region Lifecycle

        /// <summary>While open, new objects and components are not woken; on Dispose every active object
        /// is woken, as after a scene file has been read.</summary>
        public static IDisposable Building()
        {
            suspended++;
            return new BuildScope();
        }

        sealed class BuildScope : IDisposable
        {
            bool disposed;

            public void Dispose()
            {
                if (disposed)
                {
                    return;
                }
                disposed = true;
                suspended--;
                if (suspended == 0)
                {
                    foreach (GameObject root in roots.ToArray())
                    {
                        Wake(root);
                    }
                }
            }
        }

        /// <summary>Awake, then OnEnable, for every component below go that is active and not yet awake.</summary>
        internal static void Wake(GameObject go)
        {
            if (Suspended || go.IsAssetObject)
            {
                return;
            }
            foreach (GameObject g in Walk(go))
            {
                if (!g.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in g.components.ToArray())
                {
                    WakeComponent(c);
                }
            }
        }

        internal static void WakeComponent(Component c)
        {
            if (!(c is Behaviour b) || b.IsDestroyed || Suspended || !b.gameObject.activeInHierarchy || b.gameObject.IsAssetObject)
            {
                return;
            }
            if (!b.awoken)
            {
                b.awoken = true;
                Invoke(b, "Awake");
            }
            if (b.enabled && !b.live && !b.IsDestroyed && b.gameObject.activeInHierarchy)
            {
                b.live = true;
                Invoke(b, "OnEnable");
            }
        }

        internal static void Disable(Behaviour b)
        {
            if (b.live)
            {
                b.live = false;
                Invoke(b, "OnDisable");
            }
        }

        /// <summary>OnDisable for the enabled behaviours below go; their coroutines stop.</summary>
        internal static void Deactivate(GameObject go)
        {
            foreach (GameObject g in Walk(go))
            {
                foreach (Component c in g.components.ToArray())
                {
                    if (c is Behaviour b && b.awoken)
                    {
                        if (b is MonoBehaviour m)
                        {
                            StopCoroutines(m);
                        }
                        Disable(b);
                    }
                }
            }
        }

        #endregion

        #region Messages

        static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            string key = type.FullName + ":" + name + ":" + argCount;
            if (methods.TryGetValue(key, out MethodInfo found))
            {
                return found;
            }
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length == argCount)
                    {
                        found = m;
                        break;
                    }
                }
            }
            methods[key] = found;
            return found;
        }

        /// <summary>Calls the named method on the behaviour if its type has one taking these arguments.</summary>
        public static bool Invoke(Behaviour b, string method, params object[] args)
        {
            MethodInfo m = FindMethod(b.GetType(), method, args.Length);
            if (m == null)
            {
                return false;
            }
            object[] converted = new object[args.Length];
            ParameterInfo[] ps = m.GetParameters();
            for (int i = 0; i < args.Length; i++)
            {
                converted[i] = Convert(args[i], ps[i].ParameterType);
            }
            try
            {
                m.Invoke(b, converted);
            }
            catch (TargetInvocationException e)
            {
                // Logged once per place, as Unity's console collapses repeats.
                string where = e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + b.GetType().Name + "." + method + ")";
                if (reported.Add(where))
                {
                    Output("log: " + where);
                }
            }
            return true;
        }

        internal static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
            {
                return value;
            }
            if (value is string s)
            {
                if (type == typeof(int)) return int.Parse(s);
                if (type == typeof(float)) return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
                if (type == typeof(bool)) return bool.Parse(s);
            }
            return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>Calls the method on every behaviour of every active object, in hierarchy order.</summary>
        public static void Broadcast(string method, params object[] args)
        {
            foreach (Behaviour b in AllBehaviours(true))
            {
                if (!b.IsDestroyed && b.gameObject.activeInHierarchy)
                {
                    Invoke(b, method, args);
                }
            }
        }

        #endregion

        #region Frame loop

        /// <summary>One frame of 1/60 s.</summary>
        public static void Step()
        {
            frameCount++;
            time = frameCount * (double)FrameTime;
            BeforeFrame?.Invoke();

            for (int pass = 0; pass < 10; pass++)
            {
                bool any = false;
                foreach (Behaviour b in AllBehaviours(true))
                {
                    if (!b.started && b.awoken && b.enabled && !b.IsDestroyed && b.gameObject.activeInHierarchy)
                    {
                        b.started = true;
                        any = true;
                        Invoke(b, "Start");
                    }
                }
                if (!any)
                {
                    break;
                }
            }

            // Update is the only per-frame message sent. FixedUpdate and LateUpdate, which Unity
            // also sends, are never called here.
            foreach (Behaviour b in AllBehaviours(true))
            {
                if (b.started && b.enabled && !b.IsDestroyed && b.gameObject.activeInHierarchy)
                {
                    Invoke(b, "Update");
                }
            }

            // Physics advances once per frame, after Update. Unity steps it at its own fixed rate,
            // ahead of Update.
            Physics.Simulate();
            RunCoroutines();
            Input.EndFrame();
            RunDestroys();
            SceneManagement.SceneManager.LoadPending();
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames; i++)
            {
                Step();
            }
        }

        internal static void Quit() { OnQuit?.Invoke(); }

        #endregion

        #region Coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in coroutines)
            {
                if (c.owner == (object)owner)
                {
                    c.done = true;
                }
            }
        }

        static void Advance(Coroutine c)
        {
            c.lastFrame = frameCount;
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Output("log: " + e.GetType().Name + ": " + e.Message + " (coroutine of " + c.owner.GetType().Name + ")");
                more = false;
            }
            if (!more)
            {
                c.done = true;
                return;
            }
            object current = c.routine.Current;
            c.resumeAt = 0;
            c.waitingFor = null;
            // Only these three yield types are told apart. Anything else, null or another yield
            // instruction, simply resumes on the next frame, while Unity gives instructions such
            // as WaitForEndOfFrame or WaitForFixedUpdate their own timing.
            if (current is WaitForSeconds w)
            {
                c.resumeAt = time + w.seconds - 1e-6;
            }
            else if (current is Coroutine inner)
            {
                c.waitingFor = inner;
            }
            else if (current is IEnumerator nested)
            {
                c.waitingFor = StartCoroutine(c.owner, nested);
            }
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done)
                {
                    continue;
                }
                if (c.owner.IsDestroyed || !c.owner.gameObject.activeInHierarchy)
                {
                    c.done = true;
                    continue;
                }
                if (c.lastFrame == frameCount || time < c.resumeAt || (c.waitingFor != null && !c.waitingFor.done))
                {
                    continue;
                }
                Advance(c);
            }
            coroutines.RemoveAll(c => c.done);
        }

        #endregion

        #region Destroy

        internal static void QueueDestroy(Object obj, float delay)
        {
            destroys.Add(new KeyValuePair<Object, double>(obj, time + delay - 1e-6));
        }

        static void RunDestroys()
        {
            foreach (KeyValuePair<Object, double> d in destroys.ToArray())
            {
                if (d.Value <= time)
                {
                    destroys.Remove(d);
                    DestroyNow(d.Key);
                }
            }
        }

        /// <summary>Destroys at once: OnDisable and OnDestroy, children with their parent.</summary>
        internal static void DestroyNow(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            // A Transform passed here is left alone without any message, while Unity refuses to
            // destroy a Transform and logs an error.
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy)
                {
                    Deactivate(go);
                }
                List<GameObject> all = new List<GameObject>(Walk(go));
                foreach (GameObject g in all)
                {
                    foreach (Component c in g.components.ToArray())
                    {
                        if (c is Behaviour b && b.awoken)
                        {
                            Invoke(b, "OnDestroy");
                        }
                    }
                }
                Transform parent = go.transform.parent;
                if (parent != null)
                {
                    parent.children.Remove(go.transform);
                }
                roots.Remove(go);
                foreach (GameObject g in all)
                {
                    foreach (Component c in g.components)
                    {
                        c.IsDestroyed = true;
                    }
                    g.components.Clear();
                    g.IsDestroyed = true;
                }
            }
            else if (obj is Component comp && !(obj is Transform))
            {
                if (comp is Behaviour b && b.awoken)
                {
                    if (b is MonoBehaviour m)
                    {
                        StopCoroutines(m);
                    }
                    Disable(b);
                    Invoke(b, "OnDestroy");
                }
                comp.gameObject.components.Remove(comp);
                comp.IsDestroyed = true;
            }
            else if (!(obj is Component))
            {
                obj.IsDestroyed = true;
            }
        }

        /// <summary>Destroys every root not kept by DontDestroyOnLoad (a scene load).</summary>
        internal static void DestroySceneRoots()
        {
            foreach (GameObject root in roots.ToArray())
            {
                if (!root.keepOnLoad)
                {
                    DestroyNow(root);
                }
            }
        }

        #endregion
    }
}
