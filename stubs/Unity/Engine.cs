// Stand-in for the Unity engine (no registry serves it): the player loop on simulated time.
// It sends MonoBehaviour messages in Unity's order, runs coroutines and Destroy, and
// loads the scenes that the start registers. It draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal sealed class SceneData
    {
        public string name;
        public bool unloaded;
        public readonly List<GameObject> roots = new List<GameObject>();
    }

    /// <summary>
    /// Stand-in only: the loop that Unity's player runs. The start and the tests drive it.
    /// </summary>
    public static class Engine
    {
        /// <summary>
        /// Every frame advances time by this fixed amount. Unity's deltaTime instead follows real
        /// elapsed time and changes from frame to frame.
        /// </summary>
        public static float FrameTime = 1f / 30f;
        internal static SceneData dontDestroyScene = new SceneData { name = "DontDestroyOnLoad" };
        internal static SceneData ActiveSceneData;
        internal static SceneData buildingScene;
        internal static int deferDepth;
        internal static bool Deferring => deferDepth > 0;
        internal static SceneData SceneForNewObjects => buildingScene ?? ActiveSceneData ?? dontDestroyScene;

        static readonly List<Component> components = new List<Component>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float at)> destroyQueue = new List<(Object, float)>();
        static readonly List<Behaviour> startQueue = new List<Behaviour>();
        static int? pendingLoad;
        internal static readonly List<(string name, Action build)> buildScenes = new List<(string, Action)>();

        /// <summary>Errors logged since the last Reset: what Unity's console shows in red.</summary>
        public static readonly List<string> Errors = new List<string>();
        /// <summary>Where Debug writes: the console.</summary>
        internal static Action<string> LogSink = s => Console.WriteLine(s);

        /// <summary>Adds a scene to the build, in build index order; build makes its objects.</summary>
        public static void AddScene(string name, Action build) => buildScenes.Add((name, build));

        /// <summary>Makes a root object a prefab asset: in no scene, never woken; Instantiate copies it.</summary>
        public static T Asset<T>(T obj) where T : Object
        {
            var go = obj is Component c ? c.gameObject : (GameObject)(Object)obj;
            go.sceneData?.roots.Remove(go);
            go.SetSceneRecursive(null);
            return obj;
        }

        /// <summary>Forgets every object, scene and pending work; the scene list stays.</summary>
        public static void Reset()
        {
            foreach (var s in SceneManager_All().ToList()) foreach (var r in s.roots.ToList()) DestroyNow(r, false);
            dontDestroyScene = new SceneData { name = "DontDestroyOnLoad" };
            ActiveSceneData = null; buildingScene = null; deferDepth = 0;
            components.Clear(); coroutines.Clear(); destroyQueue.Clear(); startQueue.Clear();
            pendingLoad = null; Errors.Clear();
            DG.Tweening.DOTween.KillAll();
            Time.Reset(); Input.Reset(); Physics2D.Reset();
        }

        /// <summary>
        /// Only the active scene and the DontDestroyOnLoad scene are ever loaded. DoLoad replaces
        /// the active scene, whereas Unity can also load scenes additively and keep several open at
        /// once.
        /// </summary>
        internal static IEnumerable<SceneData> SceneManager_All()
        {
            if (ActiveSceneData != null) yield return ActiveSceneData;
            yield return dontDestroyScene;
        }

        // ---------------------------------------------------------------- frames

        /// <summary>Runs one frame: physics, Start, Update, coroutines, tweens, LateUpdate, end of frame.</summary>
        public static void Frame()
        {
            Time.Advance(FrameTime);
            Physics2D.Step();
            EventSystems.EventSystem.DispatchPending();
            RunStarts();
            foreach (var c in Snapshot())
            {
                if (c is Behaviour b) { if (b.isActiveAndEnabled && b.started) { Send(b, "Update"); b.EngineUpdate(); } }
                else if (!c.destroyed && c.go.activeInHierarchy) c.EngineUpdate();
            }
            RunCoroutines(false);
            DG.Tweening.DOTween.Step(Time.deltaTime);
            foreach (var c in Snapshot()) if (c is Behaviour b && b.isActiveAndEnabled && b.started) Send(b, "LateUpdate");
            RunCoroutines(true);
            RunDestroys();
            Input.EndFrame();
            if (pendingLoad is int p) { pendingLoad = null; DoLoad(p); }
        }

        /// <summary>Runs frames for the given simulated seconds.</summary>
        public static void Run(float seconds)
        {
            int n = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < n; i++) Frame();
        }

        /// <summary>Runs frames until the condition holds, at most the given simulated seconds.</summary>
        public static bool RunUntil(Func<bool> condition, float maxSeconds = 30f)
        {
            float end = Time.time + maxSeconds;
            while (!condition())
            {
                if (Time.time >= end) return false;
                Frame();
            }
            return true;
        }

        static List<Component> Snapshot() => components.ToList();

        static void RunStarts()
        {
            var list = startQueue.ToList();
            startQueue.Clear();
            foreach (var b in list)
            {
                if (b.destroyed || b.started) continue;
                if (!b.isActiveAndEnabled) continue;
                b.started = true;
                var r = Send(b, "Start");
                if (r is IEnumerator e && b is MonoBehaviour mb) StartCoroutine(mb, e);
            }
        }

        // ---------------------------------------------------------------- messages

        static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();

        internal static MethodInfo FindMethod(Type t, string name, int args)
        {
            var key = (t, name, args);
            if (methodCache.TryGetValue(key, out var m)) return m;
            for (var k = t; k != null && k != typeof(MonoBehaviour) && k != typeof(Component); k = k.BaseType)
            {
                m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
                if (m != null) break;
            }
            methodCache[key] = m;
            return m;
        }

        /// <summary>Calls a message on a behaviour; an exception is logged, as Unity does, and the frame goes on.</summary>
        internal static object Send(Component c, string message, params object[] args)
        {
            if (!(c is MonoBehaviour)) return null;
            var m = FindMethod(c.GetType(), message, args.Length);
            if (m == null) return null;
            try { return m.Invoke(c, args.Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
        }

        /// <summary>Sends a message to every enabled behaviour of an active object.</summary>
        internal static void SendToObject(GameObject go, string message, params object[] args)
        {
            if (go == null || !go.activeInHierarchy) return;
            foreach (var c in go.components.ToList())
                if (c is Behaviour b && b.isActiveAndEnabled) Send(b, message, args);
        }

        internal static void Register(Component c) => components.Add(c);

        /// <summary>Awake and OnEnable of everything in an object that has just become active.</summary>
        internal static void Activate(GameObject go)
        {
            if (Deferring) return;
            foreach (var t in go.transform.SelfAndDescendants(false).ToList())
                foreach (var c in t.go.components.ToList()) Activate(c);
        }

        internal static void Activate(Component c)
        {
            if (Deferring || c.destroyed || !c.go.activeInHierarchy) return;
            if (c is Behaviour b)
            {
                if (!b.awoken)
                {
                    b.awoken = true;
                    b.EngineAwake();
                    Send(b, "Awake");
                    if (c.destroyed || !c.go.activeInHierarchy) return;
                }
                if (b.enabledFlag && !b.enableSent)
                {
                    b.enableSent = true;
                    b.EngineEnable();
                    Send(b, "OnEnable");
                    if (!b.started && !startQueue.Contains(b)) startQueue.Add(b);
                }
            }
            else if (!(c is Transform)) c.EngineAwake();
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (var t in Descendants(go.transform).ToList())
                foreach (var c in t.go.components.ToList())
                    if (c is Behaviour b) SendDisable(b);
        }

        static IEnumerable<Transform> Descendants(Transform t)
        {
            yield return t;
            foreach (var c in t.children.ToList()) foreach (var d in Descendants(c)) yield return d;
        }

        internal static void SendDisable(Behaviour b)
        {
            if (!b.enableSent) return;
            b.enableSent = false;
            b.EngineDisable();
            Send(b, "OnDisable");
            if (b is MonoBehaviour mb && !mb.go.activeInHierarchy) StopAllCoroutines(mb);
        }

        // ---------------------------------------------------------------- scenes

        internal static void QueueLoad(int index) => pendingLoad = index;

        /// <summary>Loads a scene of the build now, as at the end of a frame.</summary>
        public static void LoadNow(string name) => DoLoad(buildScenes.FindIndex(s => s.name == name));

        static void DoLoad(int index)
        {
            if (index < 0 || index >= buildScenes.Count)
            {
                Debug.LogError("Scene " + index + " is not in the build");
                return;
            }
            if (ActiveSceneData != null)
            {
                foreach (var r in ActiveSceneData.roots.ToList()) DestroyNow(r, true);
                ActiveSceneData.unloaded = true;
                coroutines.RemoveAll(c => c.owner.destroyed);
                DG.Tweening.DOTween.KillDead();
            }
            var scene = new SceneData { name = buildScenes[index].name };
            ActiveSceneData = scene;
            buildingScene = scene;
            deferDepth++;
            try { buildScenes[index].build(); }
            catch (Exception e) { Debug.LogException(e); }
            finally { deferDepth--; buildingScene = null; }
            foreach (var r in scene.roots.ToList()) if (r.activeInHierarchy) Activate(r);
        }

        // ---------------------------------------------------------------- find

        internal static IEnumerable<GameObject> AllGameObjects(bool includeInactive)
        {
            foreach (var s in SceneManager_All().ToList())
                foreach (var r in s.roots.ToList())
                    foreach (var t in r.transform.SelfAndDescendants(includeInactive))
                        yield return t.go;
        }

        internal static IEnumerable<T> AllSceneObjects<T>(bool includeInactive) where T : Object
        {
            if (typeof(T) == typeof(GameObject)) return AllGameObjects(includeInactive).Cast<T>();
            return AllGameObjects(includeInactive).SelectMany(g => g.components)
                .Where(c => c is T && !c.destroyed && (includeInactive || !(c is Behaviour b) || b.enabled)).Cast<T>();
        }

        // ---------------------------------------------------------------- destroy

        internal static void ScheduleDestroy(Object o, float t) => destroyQueue.Add((o, Time.time + t));

        static void RunDestroys()
        {
            var due = destroyQueue.Where(d => d.at <= Time.time + 1e-5f).ToList();
            destroyQueue.RemoveAll(d => d.at <= Time.time + 1e-5f);
            foreach (var d in due) if (d.obj) DestroyNow(d.obj);
        }

        /// <summary>
        /// A Transform passed here is only flagged as destroyed, with no message. Unity refuses to
        /// destroy a Transform and logs an error instead.
        /// </summary>
        internal static void DestroyNow(Object o, bool sendMessages = true)
        {
            if (o is GameObject go)
            {
                if (sendMessages && go.activeInHierarchy) Deactivate(go);
                foreach (var t in Descendants(go.transform).Reverse().ToList())
                {
                    foreach (var c in t.go.components.ToList())
                    {
                        if (sendMessages && c is Behaviour b && b.awoken) Send(b, "OnDestroy");
                        c.destroyed = true;
                        components.Remove(c);
                    }
                    t.go.destroyed = true;
                }
                if (go.transform.parentRef != null) go.transform.parentRef.children.Remove(go.transform);
                else go.sceneData?.roots.Remove(go);
                coroutines.RemoveAll(c => c.owner.destroyed);
            }
            else if (o is Component c && !(c is Transform))
            {
                if (c is Behaviour b) { if (sendMessages) SendDisable(b); if (sendMessages && b.awoken) Send(b, "OnDestroy"); }
                c.destroyed = true;
                c.go.components.Remove(c);
                components.Remove(c);
                coroutines.RemoveAll(k => k.owner == null || k.owner.destroyed);
            }
            else o.destroyed = true;
        }

        // ---------------------------------------------------------------- coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine not started: '" + owner.name + "' is inactive");
                return null;
            }
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopAllCoroutines(MonoBehaviour owner)
        {
            foreach (var c in coroutines.Where(c => c.owner == owner).ToList()) Finish(c);
        }

        internal static void StopCoroutine(Coroutine c) { if (c != null) Finish(c); }

        static void Finish(Coroutine c) { c.done = true; coroutines.Remove(c); }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var co in coroutines.ToList())
            {
                if (co.done) continue;
                if (co.owner.destroyed || !co.owner.go.activeInHierarchy) { Finish(co); continue; }
                if (endOfFrame != co.wait is WaitForEndOfFrame) continue;
                if (!Ready(co)) continue;
                Step(co);
            }
        }

        static bool Ready(Coroutine co)
        {
            switch (co.wait)
            {
                case null: return co.resumeFrame <= Time.frameCount;
                case WaitForSeconds _: return Time.time + 1e-5f >= co.resumeAt;
                case Coroutine c: return c.done;
                case AsyncOperation op: return op.isDone;
                // A yielded object of any other type makes the coroutine ready at the next run of
                // its phase, without checking resumeFrame. A coroutine that yields such a value
                // from Start can therefore resume in the same frame. Unity instead waits for the
                // next frame.
                default: return true;
            }
        }

        static void Step(Coroutine co)
        {
            co.wait = null;
            while (co.stack.Count > 0)
            {
                var top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Finish(co); return; }
                if (co.done) return;
                if (!more) { co.stack.Pop(); continue; }
                var y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.wait = y;
                co.resumeFrame = Time.frameCount + 1;
                if (y is WaitForSeconds ws) co.resumeAt = Time.time + ws.seconds;
                return;
            }
            Finish(co);
        }

    }

    // ---------------------------------------------------------------- yield instructions

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal float resumeAt;
        internal int resumeFrame;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }


    /// <summary>
    /// Only isDone is modelled here. Unity's AsyncOperation also reports progress,
    /// allowSceneActivation and a completed event.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }
}
