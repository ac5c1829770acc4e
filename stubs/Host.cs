// Stand-in for the engine's player loop and scene loading. Its public members are the host's part,
// played by the example and the tests: scene builders by name, one frame, reset and relaunch, the
// exceptions that script callbacks threw, and the next frame's touches and keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<string> levels = new List<string>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        /// <summary>Waits end this much early, so one summed from frames of a fixed length ends on the frame it is due.</summary>
        const float Epsilon = 1e-4f;
        internal static bool inFrame, pastEndOfFrame;
        internal static int frame;
        static bool loading;
        static int quiet;
        static string pendingLoad;
        static AsyncOperation pendingOperation;

        /// <summary>What script callbacks threw, in order; each was also printed.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        /// <summary>The touches of the next frame.</summary>
        public static readonly List<Touch> Touches = new List<Touch>();
        /// <summary>The keys pressed down in the next frame, by name ("escape", "z").</summary>
        public static readonly List<string> Keys = new List<string>();

        /// <summary>Registers a scene's builder under each name the scripts load it by.</summary>
        public static void Register(Action build, params string[] sceneNames)
        {
            foreach (string name in sceneNames) builders[name] = build;
        }

        /// <summary>Runs one frame of the given length in seconds.</summary>
        public static void Frame(float seconds)
        {
            inFrame = true;
            pastEndOfFrame = false;
            frame++;
            Time.Advance(seconds);
            Input.Begin(Touches, Keys);
            Touches.Clear();
            Keys.Clear();
            foreach (MonoBehaviour mb in Live())
                if (!mb.started && mb.isActiveAndEnabled && !mb.destroyed)
                {
                    mb.started = true;
                    // A Start that returns IEnumerator is only invoked here, and its enumerator is
                    // dropped unrun, unlike Unity, which runs such a Start as a coroutine.
                    Call(mb, "Start");
                }
            // FixedUpdate runs once per frame here, whenever time runs, whatever the frame's
            // length, while Unity runs it zero or more times per frame at its fixed timestep.
            if (Time.timeScale > 0) Send("FixedUpdate");
            Send("Update");
            RunRoutines(false);
            RunInvokes();
            LeanTween.Advance(Time.deltaTime);
            Send("LateUpdate");
            RunRoutines(true);
            pastEndOfFrame = true;
            DestroyQueued();
            if (pendingLoad != null) Load(pendingLoad);
            Input.Begin(null, null);
            inFrame = false;
        }

        /// <summary>Ends everything, kept objects too, and starts afresh: time, input, PlayerPrefs, a new data folder.</summary>
        public static void Reset()
        {
            Relaunch();
            PlayerPrefs.Clear();
            Application.NewDataFolder();
            Errors.Clear();
        }

        /// <summary>Ends every object, as quitting and starting the game again does; PlayerPrefs and the data folder stay.</summary>
        public static void Relaunch()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            objects.Clear();
            destroyQueue.Clear();
            invokes.Clear();
            routines.Clear();
            levels.Clear();
            LeanTween.Clear();
            pendingLoad = null;
            pendingOperation = null;
            Application.loadedLevelName = "";
            Time.Reset();
            Input.Begin(null, null);
            Touches.Clear();
            Keys.Clear();
        }

        /// <summary>
        /// Indices follow the order in which names were first loaded or asked for, not the build
        /// settings order that Unity's level indices come from.
        /// </summary>
        internal static int LevelIndex(string name)
        {
            if (!levels.Contains(name)) levels.Add(name);
            return levels.IndexOf(name);
        }

        internal static string LevelName(int index) { return levels[index]; }

        internal static void RequestLoad(string name, AsyncOperation operation)
        {
            if (inFrame)
            {
                pendingLoad = name;
                pendingOperation = operation;
            }
            else
            {
                pendingOperation = operation;
                Load(name);
            }
        }

        static void Load(string name)
        {
            pendingLoad = null;
            foreach (GameObject go in objects.ToArray())
                if ((object)go.transform.parent == null && !go.kept) DestroyNow(go);
            Application.loadedLevelName = name;
            LevelIndex(name);
            Action build;
            if (builders.TryGetValue(name, out build))
            {
                loading = true;
                try { build(); }
                catch (Exception e) { Report(e); }
                finally { loading = false; }
            }
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy) Wake(go, false, false);
            if (pendingOperation != null) pendingOperation.Complete();
            pendingOperation = null;
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour mb && mb.woke) yield return mb;
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour mb in Live())
                if (mb.started && mb.isActiveAndEnabled && !mb.destroyed) Call(mb, message);
        }

        internal static void WakeIfLive(GameObject go, bool activated = false)
        {
            if (!loading && quiet == 0 && go.activeInHierarchy) Wake(go, activated, true);
        }

        /// <summary>Awake then OnEnable for scripts that never woke; OnEnable again for the others when the object was activated.</summary>
        static void Wake(GameObject go, bool activated, bool children)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || c.destroyed || !go.activeInHierarchy) continue;
                if (!mb.woke)
                {
                    mb.woke = true;
                    Call(mb, "Awake");
                    if (mb.isActiveAndEnabled) Call(mb, "OnEnable");
                }
                else if (activated && mb.isActiveAndEnabled) Call(mb, "OnEnable");
            }
            if (children)
                foreach (Transform child in go.transform.children.ToArray())
                    if (child.gameObject.activeInHierarchy) Wake(child.gameObject, activated, true);
        }

        /// <summary>The object left the hierarchy's active part: OnDisable, and its coroutines stop.</summary>
        internal static void Disable(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb)) continue;
                foreach (Coroutine r in routines)
                    if (r.owner == (object)mb) r.done = true;
                if (mb.woke && mb.enabled && !mb.destroyed) Call(mb, "OnDisable");
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Disable(child.gameObject);
        }

        static void DestroyQueued()
        {
            Object[] queued = destroyQueue.ToArray();
            destroyQueue.Clear();
            foreach (Object o in queued) DestroyNow(o);
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                if (go.activeInHierarchy) Disable(go);
                End(go);
                if ((object)go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            }
            else if (o is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour mb && mb.woke && mb.isActiveAndEnabled) Call(mb, "OnDisable");
                if (c is MonoBehaviour && c.woke) Call(c, "OnDestroy");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
            invokes.RemoveAll(i => i.owner.destroyed);
        }

        static void End(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour && c.woke) Call(c, "OnDestroy");
                c.destroyed = true;
            }
            foreach (Transform child in go.transform.children.ToArray()) End(child.gameObject);
            foreach (Coroutine r in routines)
                if (r.owner.gameObject == (object)go) r.done = true;
            go.destroyed = true;
            objects.Remove(go);
        }

        /// <summary>Calls a script's method by name, whatever its access; what it throws is printed and kept.</summary>
        internal static object Call(Component target, string name, object arg = null)
        {
            MethodInfo method = Find(target.GetType(), name);
            if (method == null) return null;
            try
            {
                return method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
                return null;
            }
        }

        static MethodInfo Find(Type type, string name)
        {
            MethodInfo found;
            if (methods.TryGetValue((type, name), out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.ContainsGenericParameters)
                    .OrderBy(m => m.GetParameters().Length).FirstOrDefault();
            methods[(type, name)] = found;
            return found;
        }

        internal static void Report(Exception e)
        {
            Errors.Add(e);
            Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        internal sealed class Invocation
        {
            internal readonly MonoBehaviour owner;
            internal readonly string method;
            internal readonly float repeat;
            internal float due;

            internal Invocation(MonoBehaviour owner, string method, float delay, float repeat)
            {
                this.owner = owner;
                this.method = method;
                this.repeat = repeat;
                due = Time.time + delay - Epsilon;
            }
        }

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToArray())
            {
                if (!invokes.Contains(i)) continue;
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (i.repeat > 0) i.due += i.repeat;
                else invokes.Remove(i);
                Call(i.owner, i.method);
            }
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = owner, routine = routine, name = name };
            routines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Report(e); more = false; }
            if (!more || c.done) { c.done = true; return; }
            object wait = c.routine.Current;
            c.after = frame;
            // Any yielded value other than WaitForSeconds and WaitForEndOfFrame, a nested
            // Coroutine included, waits just one frame here, whereas Unity waits for a yielded
            // Coroutine to finish.
            c.until = wait is WaitForSeconds w ? Time.time + w.seconds - Epsilon : float.MinValue;
            c.endOfFrame = wait is WaitForEndOfFrame;
            if (c.endOfFrame && inFrame && !pastEndOfFrame) c.after = frame - 1;
        }

        static void RunRoutines(bool endOfFrame)
        {
            foreach (Coroutine c in routines.ToArray())
            {
                if (c.done || c.endOfFrame != endOfFrame || frame <= c.after || Time.time < c.until) continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
                Step(c);
            }
            routines.RemoveAll(c => c.done);
        }

        /// <summary>Instantiate: copies the object with its children and scripts' fields; references inside the copy point at the copies.</summary>
        internal static T Copy<T>(T original, Vector3? position = null, Quaternion? rotation = null) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<Component> sources = new List<Component>();
            GameObject copy;
            quiet++;
            try
            {
                copy = Clone(source, null, map, sources);
                foreach (Component c in sources) CopyFields(c, (Component)map[c], map);
            }
            finally { quiet--; }
            copy.name = source.name + "(Clone)";
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            WakeIfLive(copy);
            return (T)map[original];
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map, List<Component> sources)
        {
            GameObject copy = source.transform is RectTransform ? new GameObject(source.name, typeof(RectTransform)) : new GameObject(source.name);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.active = source.active;
            map[source] = copy;
            map[source.transform] = copy.transform;
            sources.Add(source.transform);
            foreach (Component c in source.components)
                if (!(c is Transform) && !c.destroyed)
                {
                    map[c] = copy.AddComponent(c.GetType());
                    sources.Add(c);
                }
            if ((object)parent != null) copy.transform.Attach(parent);
            foreach (Transform child in source.transform.children) Clone(child.gameObject, copy.transform, map, sources);
            return copy;
        }

        static void CopyFields(Component source, Component target, Dictionary<Object, Object> map)
        {
            for (Type t = source.GetType(); t != typeof(Object); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // A script's private fields are skipped even when marked SerializeField, which
                    // Unity's Instantiate copies into the clone.
                    if (f.IsNotSerialized || f.IsInitOnly || (!engine && !f.IsPublic)) continue;
                    f.SetValue(target, CloneValue(f.GetValue(source), map));
                }
            }
        }

        static object CloneValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                if (array.Rank == 1)
                    for (int i = 0; i < array.Length; i++) copy.SetValue(CloneValue(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(CloneValue(item, map));
                return copy;
            }
            // Unity does not serialize dictionaries, so its Instantiate leaves them as the clone's
            // initializers make them; here each is copied with its entries.
            if (value is IDictionary dictionary)
            {
                IDictionary copy = (IDictionary)Activator.CreateInstance(value.GetType());
                foreach (DictionaryEntry e in dictionary) copy[e.Key] = e.Value;
                return copy;
            }
            // The copy gets a fresh, empty event, without the persistent listeners Unity's
            // Instantiate carries over to the clone.
            if (value is Events.UnityEvent) return Activator.CreateInstance(value.GetType());
            return value;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string name;
        internal bool done, endOfFrame;
        internal int after;
        internal float until;
    }
}
