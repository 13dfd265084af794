// Stand-in for the Unity player loop: frames, Start and Update, Invoke, coroutines, Destroy, Instantiate and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60;
        public static string sceneName;
        public static TextWriter Out = Console.Out;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool loading;
        internal static float time;
        static int frame;
        static long order;
        static string nextScene;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<GameObject> doomed = new List<GameObject>();
        internal static readonly List<AsyncOperation> asyncLoads = new List<AsyncOperation>();
        static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();

        class Timer
        {
            public float due;
            public long order;
            public Component owner;
            public string name;
            public Action action;
        }

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wake;
            public int frame;
        }

        // Forgets every object, timer, setting and service state, as a new start of the player would.
        public static void Reset()
        {
            foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToArray())
            {
                DestroyNow(go);
            }
            objects.Clear();
            timers.Clear();
            routines.Clear();
            doomed.Clear();
            asyncLoads.Clear();
            scenes.Clear();
            nextScene = null;
            sceneName = null;
            time = 0;
            Time.deltaTime = FrameTime;
            PlayerPrefs.values.Clear();
            AudioListener.volume = 1;
            Advertisement.initialized = false;
            Vungle.Reset();
            Billing.paid = false;
        }

        public static void AddScene(string name, Action build) { scenes[name] = build; }

        public static void LoadScene(string name)
        {
            foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.dontDestroy).ToArray())
            {
                DestroyNow(go);
            }
            sceneName = name;
            loading = true;
            try
            {
                scenes[name]();
            }
            finally
            {
                loading = false;
            }
            foreach (Behaviour behaviour in Behaviours().Where(b => b.isActiveAndEnabled && !b.gameObject.dontDestroy))
            {
                behaviour.Activated(true);
            }
        }

        internal static void RequestLoad(string name) { nextScene = name; }

        // Takes an object out of the scene and keeps it as an asset for Instantiate.
        public static GameObject Prefab(GameObject go)
        {
            foreach (GameObject part in Tree(go))
            {
                objects.Remove(part);
            }
            return go;
        }

        public static void Frame()
        {
            frame++;
            time += FrameTime;
            // Here deltaTime is always FrameTime, while Unity's follows the real length of each
            // frame.
            Time.deltaTime = FrameTime;
            foreach (Behaviour behaviour in Behaviours())
            {
                if (!behaviour.started && behaviour.isActiveAndEnabled)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (Behaviour behaviour in Behaviours())
            {
                if (behaviour.started && behaviour.isActiveAndEnabled)
                {
                    // FixedUpdate runs exactly once a frame here, just before Update, while Unity
                    // runs it on its own fixed time step, so zero or several times in a frame.
                    Call(behaviour, "FixedUpdate");
                    behaviour.EngineUpdate();
                }
            }
            foreach (Behaviour behaviour in Behaviours())
            {
                if (behaviour.started && behaviour.isActiveAndEnabled)
                {
                    Call(behaviour, "Update");
                }
            }
            // LateUpdate is never sent in this stub, whereas Unity calls it after every Update.
            RunTimers();
            RunRoutines();
            foreach (AsyncOperation operation in asyncLoads.ToArray())
            {
                // Progress rises to 0.9, then the scene loads at the end of the frame.
                if (operation.progress >= 0.9f)
                {
                    asyncLoads.Remove(operation);
                    operation.isDone = true;
                    RequestLoad(operation.scene);
                }
                operation.progress = Math.Min(0.9f, operation.progress + 0.15f);
            }
            EndFrame();
        }

        static void EndFrame()
        {
            while (doomed.Count > 0)
            {
                GameObject[] now = doomed.ToArray();
                doomed.Clear();
                foreach (GameObject go in now)
                {
                    DestroyNow(go);
                }
            }
            if (nextScene != null)
            {
                string name = nextScene;
                nextScene = null;
                LoadScene(name);
            }
        }

        static Behaviour[] Behaviours()
        {
            return objects.ToArray().SelectMany(go => go.components.OfType<Behaviour>()).ToArray();
        }

        internal static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToArray())
            {
                foreach (GameObject part in Tree(child.gameObject))
                {
                    yield return part;
                }
            }
        }

        // Runs a change of active or enabled state and sends OnEnable or OnDisable where it changed.
        internal static void Activation(GameObject go, Action change)
        {
            if (loading)
            {
                change();
                return;
            }
            Behaviour[] affected = Tree(go).SelectMany(part => part.components.OfType<Behaviour>()).ToArray();
            bool[] before = affected.Select(b => b.isActiveAndEnabled).ToArray();
            change();
            for (int i = 0; i < affected.Length; i++)
            {
                if (affected[i].isActiveAndEnabled != before[i])
                {
                    affected[i].Activated(!before[i]);
                }
            }
        }

        // Finds the method by name whatever its access, and calls it with the argument when it takes one.
        internal static bool Call(Component target, string methodName, object argument = null)
        {
            string key = target.GetType().FullName + "." + methodName;
            MethodInfo[] found;
            if (!methods.TryGetValue(key, out found))
            {
                List<MethodInfo> list = new List<MethodInfo>();
                for (Type type = target.GetType(); type != null && type != typeof(Component); type = type.BaseType)
                {
                    list.AddRange(type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == methodName && m.GetParameters().Length <= 1));
                }
                found = list.ToArray();
                methods[key] = found;
            }
            MethodInfo method = found.FirstOrDefault(m => m.GetParameters().Length == (argument == null ? 0 : 1)) ?? found.FirstOrDefault();
            if (method == null)
            {
                return false;
            }
            object[] arguments = method.GetParameters().Length == 0 ? null : new object[] { argument };
            Run(() => method.Invoke(target, arguments));
            return true;
        }

        // An exception in a script is logged and the frame goes on, as in Unity.
        static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                string where = inner.TargetSite == null ? "" : " (in " + inner.TargetSite.DeclaringType.Name + "." + inner.TargetSite.Name + ")";
                Debug.LogError(inner.GetType().Name + ": " + inner.Message + where);
            }
        }

        internal static void After(Component owner, string name, float delay, Action action)
        {
            timers.Add(new Timer { due = time + delay, order = order++, owner = owner, name = name, action = action });
        }

        internal static void CancelInvoke(Component owner)
        {
            timers.RemoveAll(t => t.owner == owner && t.name != null);
        }

        static void RunTimers()
        {
            Timer[] due = timers.Where(t => t.due <= time + 1e-4f).OrderBy(t => t.due).ThenBy(t => t.order).ToArray();
            foreach (Timer timer in due)
            {
                // A timer whose owner is destroyed or whose Invoke was cancelled is gone from the list.
                if (timers.Remove(timer))
                {
                    Run(timer.action);
                }
            }
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            Step(new Routine { owner = owner, body = body });
        }

        static void Step(Routine routine)
        {
            bool more = false;
            Run(() => more = routine.body.MoveNext());
            routines.Remove(routine);
            if (more)
            {
                WaitForSeconds wait = routine.body.Current as WaitForSeconds;
                // Any other yielded value waits one frame here, including a Coroutine from
                // StartCoroutine, whereas Unity waits until that nested coroutine finishes.
                routine.wake = wait == null ? 0 : time + wait.seconds;
                routine.frame = frame;
                routines.Add(routine);
            }
        }

        // A coroutine waits a frame at `yield return null` or 0; deactivating its object stops it.
        static void RunRoutines()
        {
            foreach (Routine routine in routines.ToArray())
            {
                if (routine.owner == null || !routine.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(routine);
                }
                else if (routine.frame < frame && time >= routine.wake - 1e-4f)
                {
                    Step(routine);
                }
            }
        }

        internal static void Destroy(Object target)
        {
            GameObject go = target as GameObject;
            if ((object)go == null)
            {
                Debug.LogError("Destroy takes a GameObject here");
            }
            else if (!doomed.Contains(go))
            {
                doomed.Add(go);
            }
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed)
            {
                return;
            }
            GameObject[] parts = Tree(go).ToArray();
            // Only OnDisable is sent here, while Unity also calls OnDestroy on each destroyed
            // MonoBehaviour, which never happens in this stub.
            foreach (Behaviour behaviour in parts.SelectMany(p => p.components.OfType<Behaviour>()).Where(b => b.isActiveAndEnabled).ToArray())
            {
                behaviour.Activated(false);
            }
            go.transform.parent = null;
            foreach (GameObject part in parts)
            {
                part.destroyed = true;
                objects.Remove(part);
            }
            timers.RemoveAll(t => (object)t.owner != null && t.owner.IsDestroyed);
            routines.RemoveAll(r => r.owner.IsDestroyed);
        }

        // Copies an object with its children and its components' field values; references inside the copy point into the copy.
        internal static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToArray())
            {
                for (Type type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    // Every instance field is copied, private or not, and a collection gets only a
                    // shallow copy. Unity's Instantiate copies serialized fields only, copies
                    // serializable values deeply, and leaves other fields at their initial values.
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.Name != "started")
                        {
                            field.SetValue(pair.Value, CopyValue(field.GetValue(pair.Key), map));
                        }
                    }
                }
            }
            // Awake is not sent to the copy here, while Unity calls Awake and then OnEnable during
            // Instantiate.
            foreach (Behaviour behaviour in Tree(copy).SelectMany(p => p.components.OfType<Behaviour>()).Where(b => b.isActiveAndEnabled).ToArray())
            {
                behaviour.Activated(true);
            }
            return copy;
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.active = source.active;
            copy.transform.position = source.transform.position;
            copy.transform.rotation = source.transform.rotation;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component component in source.components.Where(c => !(c is Transform)))
            {
                Component made = (Component)Activator.CreateInstance(component.GetType(), true);
                made.gameObject = copy;
                copy.components.Add(made);
                map[component] = made;
            }
            foreach (Transform child in source.transform.children)
            {
                CloneTree(child.gameObject, map).transform.parent = copy.transform;
            }
            return copy;
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            Object reference = value as Object;
            Object mapped;
            if ((object)reference != null && map.TryGetValue(reference, out mapped))
            {
                return mapped;
            }
            Array array = value as Array;
            if (array != null)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(CopyValue(copy.GetValue(i), map), i);
                }
                return copy;
            }
            if (value is ICollection)
            {
                return Activator.CreateInstance(value.GetType(), value);
            }
            return value;
        }
    }
}
