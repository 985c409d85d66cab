// Stand-in for the Unity player loop, for the example host and the tests only: loads a scene
// from a folder of scene lists, runs frames (Awake/Start/Update, coroutines, Invoke, tweens,
// animation events, end-of-frame destroys), taps an object by name, sends an app pause and keeps
// the log of what the outside world was asked to do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> destroyQueue = new List<Object>();
        internal static List<Pending> invokes = new List<Pending>();
        internal static List<DG.Tweening.Tween> tweens = new List<DG.Tweening.Tween>();
        internal static Dictionary<string, int> prefs;
        internal static long created;
        internal static float time;
        static int frame;
        static int printed;

        public static readonly List<string> Log = new List<string>();
        public static float DeltaTime = 0.05f;
        public static string ResourcesFolder = FindFolder("Assets/Resources");
        public static string ScenesFolder = FindFolder("example/Scenes");
        /// <summary>Where PlayerPrefs are saved; null keeps them in memory only.</summary>
        public static string PrefsFile;
        public static RuntimePlatform Platform = RuntimePlatform.LinuxPlayer;
        public static SystemLanguage Language = SystemLanguage.English;
        public static string SceneName { get; private set; }

        /// <summary>Every object in the scene, in the order they were built.</summary>
        public static IEnumerable<GameObject> Objects { get { return objects.Where(o => !o.destroyed); } }

        static string FindFolder(string relative)
        {
            for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
                if (Directory.Exists(Path.Combine(dir.FullName, relative))) return Path.Combine(dir.FullName, relative);
            return relative;
        }

        internal static void Print(string line) { Log.Add(line); }

        /// <summary>The log lines added since the last call.</summary>
        public static List<string> NewLog()
        {
            List<string> lines = Log.Skip(printed).ToList();
            printed = Log.Count;
            return lines;
        }

        /// <summary>
        /// Starts over clean: no objects, prefs, tweens or log, and every static field of the game
        /// and the stand-ins back to its first value.
        /// </summary>
        public static void Reset()
        {
            // Components too, so a static still holding one from before (a closed generic's
            // field such as SingletonMono<T>.instance, which the loop below skips) reads as null.
            foreach (GameObject o in objects)
            {
                o.destroyed = true;
                foreach (Component c in o.components) c.destroyed = true;
            }
            string resources = ResourcesFolder, scenes = ScenesFolder, prefsFile = PrefsFile;
            RuntimePlatform platform = Platform;
            SystemLanguage language = Language;
            foreach (Type type in typeof(Engine).Assembly.GetTypes())
            {
                if (type == typeof(Engine) || type.ContainsGenericParameters) continue;
                foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
                if (type.TypeInitializer != null) RunTypeInitializer(type);
            }
            objects = new List<GameObject>();
            destroyQueue = new List<Object>();
            invokes = new List<Pending>();
            tweens = new List<DG.Tweening.Tween>();
            prefs = null;
            time = 0;
            frame = 0;
            printed = 0;
            Log.Clear();
            SceneName = null;
            ResourcesFolder = resources;
            ScenesFolder = scenes;
            PrefsFile = prefsFile;
            Platform = platform;
            Language = language;
        }

        /// <summary>Runs the type's static field initializers again (reflection alone won't).</summary>
        static void RunTypeInitializer(Type type)
        {
            DynamicMethod method = new DynamicMethod("Init" + type.Name, null, Type.EmptyTypes, type.Module, true);
            ILGenerator il = method.GetILGenerator();
            il.Emit(OpCodes.Call, type.TypeInitializer);
            il.Emit(OpCodes.Ret);
            method.Invoke(null, null);
        }

        internal static void LoadScene(string sceneName)
        {
            foreach (GameObject root in objects.Where(o => o.transform.parent == null && !o.keep && !o.destroyed).ToList())
                DestroyNow(root);
            SceneName = sceneName;
            Layout.Build(Layout.Read(Path.Combine(ScenesFolder, sceneName + ".txt")), null);
        }

        /// <summary>Runs frames for the given number of seconds.</summary>
        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds - 0.0001f; t += DeltaTime) Frame();
        }

        public static void Frame()
        {
            frame++;
            time += DeltaTime;
            List<MonoBehaviour> behaviours = Behaviours();
            // Awake runs on the next Frame after an object is built, not while it is created or
            // instantiated as in Unity, and OnEnable is never called.
            foreach (MonoBehaviour b in behaviours.Where(b => !b.awoken && Live(b)))
            {
                b.awoken = true;
                b.Call("Awake");
            }
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started && Live(b)))
            {
                b.started = true;
                if (b.Call("Start") is IEnumerator routine) b.StartCoroutine(routine);
            }
            foreach (MonoBehaviour b in behaviours.Where(b => b.started && Live(b)))
                b.Call("Update");
            // Unity stops every coroutine of an object when it is deactivated, but here a routine
            // stays in the list: it is only skipped while its object is inactive and resumes once
            // the object is active again.
            foreach (MonoBehaviour b in Behaviours())
                foreach (Routine r in b.routines.ToList())
                    if (Live(b) && r.frame != frame && r.waitUntil <= time) r.Step();
            foreach (Pending p in invokes.Where(p => p.at <= time + 0.0001f).ToList())
            {
                invokes.Remove(p);
                if (!p.owner.destroyed) p.owner.Call(p.method);
            }
            foreach (DG.Tweening.Tween tween in tweens.ToList())
                if (tween.Step(DeltaTime)) tweens.Remove(tween);
            foreach (Animator animator in objects.ToList().SelectMany(o => o.components.OfType<Animator>()).ToList())
                animator.Tick(DeltaTime);
            // Destroyed behaviours get no OnDestroy call here, unlike Unity.
            foreach (Object o in destroyQueue.ToList()) DestroyNow(o);
            destroyQueue.Clear();
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => !o.destroyed).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        /// <summary>Not destroyed, on an active object: the engine calls it.</summary>
        static bool Live(MonoBehaviour b)
        {
            return !b.destroyed && b.gameObject.activeInHierarchy;
        }

        static void DestroyNow(Object target)
        {
            if (target is Component component)
            {
                component.gameObject.components.Remove(component);
                component.destroyed = true;
                return;
            }
            GameObject go = (GameObject)target;
            go.transform.SetParent(null);
            MarkDestroyed(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.Children.ToList()) MarkDestroyed(child.gameObject);
        }

        /// <summary>Taps the topmost active object of that name (the one built last).</summary>
        public static bool Tap(string name)
        {
            GameObject target = objects.Where(o => o.name == name && o.activeInHierarchy).OrderBy(o => o.order).LastOrDefault();
            if (target == null) return false;
            foreach (UnityEngine.EventSystems.EventTrigger trigger in target.components.OfType<UnityEngine.EventSystems.EventTrigger>().ToList())
                foreach (UnityEngine.EventSystems.EventTrigger.Entry entry in trigger.triggers.ToList())
                    entry.callback.Invoke(new UnityEngine.EventSystems.BaseEventData());
            foreach (UnityEngine.UI.Button button in target.components.OfType<UnityEngine.UI.Button>().ToList())
                button.onClick.Invoke();
            return true;
        }

        /// <summary>Whether a tap on the object would reach a handler.</summary>
        public static bool IsTappable(GameObject o)
        {
            return o.components.Any(c => c is UnityEngine.UI.Button || c is UnityEngine.EventSystems.EventTrigger);
        }

        /// <summary>The app goes to the background and comes back.</summary>
        public static void Pause()
        {
            foreach (bool paused in new[] { true, false })
                foreach (MonoBehaviour b in Behaviours())
                    if (Live(b)) b.Call("OnApplicationPause", paused);
        }

        internal class Pending
        {
            internal readonly MonoBehaviour owner;
            internal readonly string method;
            internal readonly float at;

            internal Pending(MonoBehaviour owner, string method, float at)
            {
                this.owner = owner;
                this.method = method;
                this.at = at;
            }
        }

        internal class Routine
        {
            readonly MonoBehaviour owner;
            readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            internal float waitUntil;
            internal int frame;

            internal Routine(MonoBehaviour owner, IEnumerator routine)
            {
                this.owner = owner;
                stack.Push(routine);
            }

            internal void Step()
            {
                frame = Engine.frame;
                while (stack.Count > 0)
                {
                    IEnumerator top = stack.Peek();
                    if (!top.MoveNext())
                    {
                        stack.Pop();
                        continue;
                    }
                    if (top.Current is IEnumerator nested)
                    {
                        stack.Push(nested);
                        continue;
                    }
                    // Any other yielded value resumes on the next frame, a Coroutine from
                    // StartCoroutine included, whereas Unity waits for a yielded Coroutine to
                    // finish.
                    if (top.Current is WaitForSeconds wait) waitUntil = time + wait.seconds - 0.0001f;
                    return;
                }
                owner.routines.Remove(this);
            }
        }
    }
}
