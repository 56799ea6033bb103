// Stand-in for the Unity engine's player loop: scenes, lifecycle messages, coroutines, invokes,
// destruction, instantiation and the clock. The host program (the example or a test) drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Engine
    {
        sealed class Scene { public string name; public Action build; }
        sealed class Invocation { public MonoBehaviour owner; public string method; public float at; public float repeat; }

        static readonly List<Scene> scenes = new List<Scene>();
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        static List<GameObject> objects = new List<GameObject>();
        static List<Component> components = new List<Component>();
        static List<Coroutine> coroutines = new List<Coroutine>();
        static List<Invocation> invocations = new List<Invocation>();
        static List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static readonly Dictionary<Component, Func<string>> changedTexts = new Dictionary<Component, Func<string>>();
        static readonly Dictionary<Component, string> printedTexts = new Dictionary<Component, string>();
        static int building;
        static int pendingLevel = -1;
        static AsyncOperation pendingAsync;

        /// <summary>Called with a scene's index once it has loaded, for the host's part that follows.</summary>
        public static Action<int> LevelLoaded;

        /// <summary>Where everything the player sees and hears goes, a line each.</summary>
        public static Action<string> Output = Console.WriteLine;

        internal static int frameCount { get; private set; }

        public static bool quit { get; internal set; }

        internal static int loadedLevel { get; private set; } = -1;

        public static void Print(string line) { Output?.Invoke(line); }

        /// <summary>An object's place in the hierarchy, as "Parent/Child".</summary>
        public static string PathOf(GameObject go)
        {
            return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;
        }

        /// <summary>Forgets every scene, object and asset, and resets the clock and the input.</summary>
        public static void Reset()
        {
            foreach (Component c in components) c.destroyed = true;
            foreach (GameObject go in objects) go.destroyed = true;
            foreach (Object asset in assets.Values) asset.destroyed = true;
            scenes.Clear();
            assets.Clear();
            LevelLoaded = null;
            objects = new List<GameObject>();
            components = new List<Component>();
            coroutines = new List<Coroutine>();
            invocations = new List<Invocation>();
            doomed = new List<KeyValuePair<Object, float>>();
            changedTexts.Clear();
            printedTexts.Clear();
            building = 0;
            pendingLevel = -1;
            pendingAsync = null;
            loadedLevel = -1;
            frameCount = 0;
            quit = false;
            Application.loadedLevelName = "";
            Time.Reset();
            Input.Reset();
            Physics.Reset();
            AudioListener.volume = 1f;
        }

        /// <summary>Adds a scene to the build list; its index is its place in the list.</summary>
        public static void AddScene(string name, Action build)
        {
            scenes.Add(new Scene { name = name, build = build });
        }

        /// <summary>Builds an asset (a prefab): its objects are never woken, found or unloaded.</summary>
        public static T Asset<T>(string path, Func<T> build) where T : Object
        {
            building++;
            int first = components.Count;
            T made = build();
            building--;
            foreach (Component c in components.Skip(first).ToList()) MarkAsset(c.gameObject);
            if (path != null) assets[path] = made;
            return made;
        }

        static void MarkAsset(GameObject go)
        {
            go.isAsset = true;
            objects.Remove(go);
        }

        internal static Object LoadAsset(string path)
        {
            Object found;
            return assets.TryGetValue(path, out found) ? found : null;
        }

        /// <summary>Loads a scene at once, as the player does with the first scene of the build list.</summary>
        public static void LoadLevel(int index)
        {
            Scene scene = scenes[index];
            bool first = loadedLevel < 0;
            foreach (GameObject go in objects.ToList())
                if (!go.destroyed && !go.transform.root.gameObject.persistent) DestroyNow(go);
            loadedLevel = index;
            Application.loadedLevelName = scene.name;
            Time.levelLoadTime = Time.time;
            building++;
            int firstNew = components.Count;
            scene.build();
            building--;
            foreach (Component c in components.Skip(firstNew).ToList()) WakeIfReady(c);
            if (!first)
                foreach (Component c in components.ToList())
                    if (c is MonoBehaviour && c.awoken && !c.destroyed && c.gameObject.activeInHierarchy && !c.gameObject.isAsset)
                        Send(c, "OnLevelWasLoaded", index);
            LevelLoaded?.Invoke(index);
        }

        internal static int SceneIndex(string name)
        {
            int index = scenes.FindIndex(s => s.name == name);
            if (index < 0) throw new ArgumentException("Scene '" + name + "' is not in the build list");
            return index;
        }

        internal static void RequestLevel(int index) { pendingLevel = index; }

        internal static AsyncOperation RequestLevelAsync(int index)
        {
            pendingAsync = new AsyncOperation { level = index };
            return pendingAsync;
        }

        /// <summary>Runs frames for the given simulated time.</summary>
        public static void Run(float seconds)
        {
            // Time is simulated, not real: 1 second at the default 0.02 step runs 50 frames, and
            // any span shorter than one step still runs one frame.
            int frames = Mathf.Max(1, Mathf.RoundToInt(seconds / Time.fixedDeltaTime));
            for (int i = 0; i < frames && !quit; i++) Frame();
        }

        /// <summary>One frame of the player loop.</summary>
        public static void Frame()
        {
            frameCount++;
            Time.Advance();
            Starts();
            // FixedUpdate runs exactly once per frame, just before the physics step; in Unity it
            // runs once for each fixed step that fits in the frame, which can be zero or several
            // times.
            ForEachBehaviour("FixedUpdate");
            Physics.Step();
            Starts();
            ForEachBehaviour("Update");
            RunInvocations();
            RunCoroutines();
            ForEachBehaviour("LateUpdate");
            EndOfFrame();
            Input.EndFrame();
        }

        /// <summary>The application gains or loses focus.</summary>
        public static void Focus(bool focus)
        {
            // Sent only when the host calls Focus; Unity sends it when the real window gains or
            // loses focus.
            foreach (Component c in LiveBehaviours()) Send(c, "OnApplicationFocus", focus);
        }

        static IEnumerable<MonoBehaviour> LiveBehaviours()
        {
            return components.OfType<MonoBehaviour>()
                .Where(b => b.awoken && !b.destroyed && !b.gameObject.isAsset && b.gameObject.activeInHierarchy)
                .ToList();
        }

        static void Starts()
        {
            foreach (MonoBehaviour b in LiveBehaviours())
                if (!b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Send(b, "Start");
                }
        }

        static void ForEachBehaviour(string message)
        {
            foreach (MonoBehaviour b in LiveBehaviours())
                if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Send(b, message);
        }

        internal static void TextChanged(Component text, Func<string> read) { changedTexts[text] = read; }

        /// <summary>Prints each text that changed since it was last printed, while its object is shown.</summary>
        static void PrintTexts()
        {
            foreach (var entry in changedTexts.ToList())
            {
                Component c = entry.Key;
                if (c.destroyed || c.gameObject.isAsset || !c.gameObject.activeInHierarchy) continue;
                changedTexts.Remove(c);
                string text = entry.Value(), printed;
                if (printedTexts.TryGetValue(c, out printed) && printed == text) continue;
                printedTexts[c] = text;
                Print("Text " + PathOf(c.gameObject) + ": \"" + text + "\"");
            }
        }

        static void EndOfFrame()
        {
            PrintTexts();
            foreach (var entry in doomed.Where(d => d.Value <= Time.time).ToList())
            {
                doomed.Remove(entry);
                DestroyNow(entry.Key);
            }
            if (pendingLevel >= 0)
            {
                int level = pendingLevel;
                pendingLevel = -1;
                LoadLevel(level);
            }
            else if (pendingAsync != null && pendingAsync.allowSceneActivation)
            {
                // An asynchronous load completes in one step at the end of the first frame that
                // allows activation, and a LoadLevel request made in the same frame is handled
                // before it; Unity loads in the background over several frames.
                AsyncOperation op = pendingAsync;
                pendingAsync = null;
                LoadLevel(op.level);
                op.isDone = true;
            }
        }

        // ---- objects and components ----

        internal static void Register(GameObject go) { objects.Add(go); }

        internal static void Register(Component c) { components.Add(c); }

        internal static IEnumerable<GameObject> LiveObjects()
        {
            return objects.Where(g => !g.destroyed && !g.isAsset).ToList();
        }

        /// <summary>The live components of a type: those of active objects, or with inactive ones and prefabs too.</summary>
        internal static IEnumerable<Object> FindObjects(Type type, bool includeInactive)
        {
            return components.Where(c => !c.destroyed && type.IsInstanceOfType(c)
                    && (includeInactive || !c.gameObject.isAsset && c.gameObject.activeInHierarchy))
                .Cast<Object>().ToList();
        }

        internal static GameObject FindGameObject(string path)
        {
            string[] parts = path.Trim('/').Split('/');
            foreach (GameObject go in LiveObjects())
            {
                if (!go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
                Transform t = go.transform;
                bool match = true;
                for (int i = parts.Length - 2; i >= 0 && match; i--)
                {
                    t = t.parent;
                    match = t != null && t.name == parts[i];
                }
                if (match && (!path.StartsWith("/") || t.parent == null)) return go;
            }
            return null;
        }

        internal static Component CreateComponent(Type type)
        {
            Component c;
            ConstructorInfo constructor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (constructor != null)
            {
                // An exception in the script's constructor or field initializers is logged and the
                // object is kept with the fields set so far, as the engine does.
                c = (Component)RuntimeHelpers.GetUninitializedObject(type);
                bool outer = constructing;
                constructing = true;
                try { constructor.Invoke(c, null); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
                finally { constructing = outer; }
            }
            else
            {
                // No parameterless constructor: the object is made bare and its nearest base
                // constructor that takes none runs on it, as the engine's serializer does.
                c = (Component)RuntimeHelpers.GetUninitializedObject(type);
                Type baseType = type.BaseType;
                while (baseType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null)
                    baseType = baseType.BaseType;
                baseType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(c, null);
            }
            if (!IsEngineType(type)) Serializer.InitFields(c, 0);
            return c;
        }

        /// <summary>True while a script's constructor runs, where the engine's API may not be called.</summary>
        internal static bool constructing;

        internal static bool IsEngineType(Type type) { return type.Assembly == typeof(Engine).Assembly; }

        /// <summary>Wakes a component that was added outside a scene load, once its object is active.</summary>
        internal static void WakeIfReady(Component c)
        {
            if (building > 0 || c.awoken || c.destroyed || c.gameObject.isAsset || !c.gameObject.activeInHierarchy) return;
            c.awoken = true;
            Send(c, "Awake");
            if (c is Behaviour b && b.enabled && !c.destroyed && c.gameObject.activeInHierarchy) Send(c, "OnEnable");
        }

        internal static void ActivationChanged(GameObject go, bool wasActive)
        {
            bool nowActive = go.activeInHierarchy;
            if (wasActive == nowActive || building > 0 || go.isAsset) return;
            var hierarchy = go.GetComponentsInChildren<Component>(true).Where(c => c.gameObject.activeInHierarchy == nowActive);
            foreach (Component c in hierarchy.ToList())
            {
                if (c.destroyed) continue;
                if (nowActive)
                {
                    if (!c.awoken) WakeIfReady(c);
                    else if (c is Behaviour b && b.enabled) Send(c, "OnEnable");
                }
                else if (c.awoken)
                {
                    if (c is MonoBehaviour m) StopCoroutines(m);
                    if (c is Behaviour b && b.enabled) Send(c, "OnDisable");
                }
            }
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (obj == null) return;
            doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.Children.ToList()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToList()) DestroyNow(c);
                if (go.transform.parent != null) go.transform.parent.RemoveChild(go.transform);
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Component c)
            {
                bool live = c.awoken && !c.gameObject.isAsset && c.gameObject.activeInHierarchy;
                if (c is MonoBehaviour m)
                {
                    StopCoroutines(m);
                    CancelInvoke(m, null);
                }
                if (live && c is Behaviour b && b.enabled) Send(c, "OnDisable");
                if (c.awoken) Send(c, "OnDestroy");
                c.destroyed = true;
                components.Remove(c);
            }
            else obj.destroyed = true;
        }

        // ---- messages ----

        static MethodInfo FindMessage(Type type, string name)
        {
            MethodInfo method;
            if (messages.TryGetValue((type, name), out method)) return method;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name);
                if (method != null) break;
            }
            messages[(type, name)] = method;
            return method;
        }

        /// <summary>Calls a message by name on a script, as the engine does; false when it has none.</summary>
        internal static bool Send(Component target, string name, params object[] args)
        {
            MethodInfo method = FindMessage(target.GetType(), name);
            if (method == null) return false;
            ParameterInfo[] parameters = method.GetParameters();
            object[] values = parameters.Length == 0 ? null : parameters.Select((p, i) => i < args.Length ? args[i] : p.DefaultValue).ToArray();
            try
            {
                object result = method.Invoke(target, values);
                if (result is IEnumerator routine && target is MonoBehaviour mb) StartCoroutine(mb, routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return true;
        }

        // ---- coroutines and invokes ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more || co.done)
            {
                co.done = true;
                coroutines.Remove(co);
                return;
            }
            object wait = co.routine.Current;
            co.yieldFrame = frameCount;
            if (wait is WaitForSeconds seconds) co.resumeAt = Time.time + seconds.seconds;
            if (wait is IEnumerator nested) wait = StartCoroutine(co.owner, nested);
            co.waitFor = wait;
        }

        static bool Ready(Coroutine co)
        {
            if (co.yieldFrame >= frameCount) return false;
            switch (co.waitFor)
            {
                // The small allowance absorbs float drift in summed steps, so a one-second wait
                // still ends after fifty 0.02 steps even if their sum falls a hair short of 1.
                case WaitForSeconds _: return Time.time >= co.resumeAt - 0.0001f;
                case Coroutine inner: return inner.done;
                case AsyncOperation op: return op.isDone;
                default: return true;
            }
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToList())
                if (!co.done && Ready(co)) Step(co);
        }

        internal static void StopCoroutine(MonoBehaviour owner, Coroutine co)
        {
            if (co == null) return;
            co.done = true;
            coroutines.Remove(co);
        }

        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine co in coroutines.Where(c => c.owner == owner && c.routine == routine).ToList())
                StopCoroutine(owner, co);
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in coroutines.Where(c => ReferenceEquals(c.owner, owner)).ToList())
                StopCoroutine(owner, co);
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay, float repeat)
        {
            invocations.Add(new Invocation { owner = owner, method = method, at = Time.time + delay, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invocations.RemoveAll(i => ReferenceEquals(i.owner, owner) && (method == null || i.method == method));
        }

        static void RunInvocations()
        {
            foreach (Invocation inv in invocations.ToList())
            {
                if (inv.at > Time.time + 0.0001f || !invocations.Contains(inv)) continue;
                if (inv.repeat >= 0) inv.at += Mathf.Max(inv.repeat, Time.fixedDeltaTime);
                else invocations.Remove(inv);
                if (!inv.owner.destroyed && inv.owner.gameObject.activeInHierarchy) Send(inv.owner, inv.method);
            }
        }

        // ---- instantiation ----

        internal static Object Instantiate(Object original)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>();
            building++;
            GameObject copy = CloneHierarchy(source, null, map);
            foreach (var pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform)) Serializer.CopyFields(from, (Component)pair.Value, map);
            building--;
            copy.name = source.name + "(Clone)";
            foreach (Component c in copy.GetComponentsInChildren<Component>(true)) WakeIfReady(c);
            return (Object)map[original];
        }

        static GameObject CloneHierarchy(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            if (!source.activeSelf) copy.SetActive(false);
            map[source] = copy;
            map[source.transform] = copy.transform;
            if (parent != null) copy.transform.SetParent(parent, false);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
                if (!(c is Transform) && !c.destroyed) map[c] = copy.AddComponentQuiet(c.GetType());
            foreach (Transform child in source.transform.Children) CloneHierarchy(child.gameObject, copy.transform, map);
            return copy;
        }
    }
}
