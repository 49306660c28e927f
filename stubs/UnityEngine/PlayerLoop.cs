// Stand-in for Unity's player loop: stepped frame by frame by the host (or a test). Each frame:
// time advances, pending Start, Update, Invoke/InvokeRepeating, coroutines, LateUpdate, the late
// systems (LeanTween), delayed destroys, then end-of-frame coroutines. An exception in one message
// is logged and the frame goes on, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();

        /// <summary>Systems that run after coroutines each frame (LeanTween's tweens).</summary>
        public static event Action lateSystems;

        class InvokeEntry { public MonoBehaviour owner; public string method; public float next; public float repeat; }

        public static void Step(float dt = 1f / 60f)
        {
            SceneManagement.SceneManager.ProcessPending();
            Time.Advance(dt);
            Input.BeginFrame();
            var snapshot = behaviours.ToArray();
            foreach (var mb in snapshot)
            {
                if (mb.started || !mb.awoken || mb.destroyed || !mb.enabled || !mb.go.Live) continue;
                mb.started = true;
                Messages.Call(mb, "Start");
            }
            foreach (var mb in snapshot)
                if (mb.started && !mb.destroyed && mb.enabled && mb.go.Live) Messages.Call(mb, "Update");
            RunInvokes();
            foreach (var co in coroutines.ToArray())
                if (!co.endOfFrame && co.Ready()) co.Advance();
            foreach (var mb in snapshot)
                if (mb.started && !mb.destroyed && mb.enabled && mb.go.Live) Messages.Call(mb, "LateUpdate");
            try { lateSystems?.Invoke(); }
            catch (Exception ex) { Debug.LogException(ex); }
            RunDestroys();
            foreach (var co in coroutines.ToArray())
                if (co.endOfFrame && co.Alive()) { co.endOfFrame = false; co.Advance(); }
            coroutines.RemoveAll(c => c.done);
            Input.EndFrame();
        }

        /// <summary>Steps frames until that much game time has passed.</summary>
        public static void Run(float seconds, float dt = 1f / 60f)
        {
            for (float t = 0; t < seconds - 1e-5f; t += dt) Step(dt);
        }

        /// <summary>Destroys every object and clears time, scenes and timers (for tests).</summary>
        public static void Reset()
        {
            foreach (var go in GameObject.all.ToArray()) go.dontDestroy = false;
            Lifecycle.DestroyAll();
            LeanTween.cancelAll();
            behaviours.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            Time.Reset();
            Resources.Clear();
            SceneManagement.SceneManager.Reset();
            Application.quitRequested = false;
        }

        internal static void ScheduleDestroy(Object obj, float time) => destroys.Add((obj, time));

        static void RunDestroys()
        {
            var due = destroys.Where(d => d.time <= Time.time + 1e-6f).ToList();
            destroys.RemoveAll(d => d.time <= Time.time + 1e-6f);
            foreach (var d in due) Lifecycle.DestroyNow(d.obj);
        }

        static void RunInvokes()
        {
            foreach (var inv in invokes.ToArray())
            {
                if (inv.owner.destroyed) { invokes.Remove(inv); continue; }
                if (Time.time + 1e-6f < inv.next || !inv.owner.go.activeInHierarchy) continue;
                if (inv.repeat < 0) invokes.Remove(inv);
                else inv.next += Math.Max(inv.repeat, Time.deltaTime);
                var m = Messages.Find(inv.owner.GetType(), inv.method);
                if (m == null) { Debug.LogError($"Trying to Invoke method: {inv.owner.GetType().Name}.{inv.method} couldn't be called."); continue; }
                Messages.Call(inv.owner, inv.method);
            }
        }

        internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat) =>
            invokes.Add(new InvokeEntry { owner = mb, method = method, next = Time.time + time, repeat = repeat });

        internal static void CancelInvoke(MonoBehaviour mb, string method) =>
            invokes.RemoveAll(i => i.owner == mb && (method == null || i.method == method));

        internal static bool IsInvoking(MonoBehaviour mb, string method) => invokes.Any(i => i.owner == mb && i.method == method);

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            var co = new Coroutine(owner, routine);
            coroutines.Add(co);
            co.Advance();
            return co;
        }

        internal static void StopCoroutine(Coroutine co)
        {
            if (co != null) co.done = true;
        }

        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (var co in coroutines)
                if (co.owner == owner && co.Root == routine) co.done = true;
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (var co in coroutines)
                if (co.owner == owner) co.done = true;
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done, endOfFrame;
        object waitingFor;
        float resumeTime;
        int lastFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
            Root = routine;
        }

        internal IEnumerator Root { get; }

        internal bool Alive()
        {
            if (!done && (owner == null || !owner.go.activeInHierarchy)) done = true;
            return !done;
        }

        internal bool Ready()
        {
            if (!Alive()) return false;
            switch (waitingFor)
            {
                case null: return lastFrame < Time.frameCount;
                case WaitForSeconds _: return Time.time + 1e-6f >= resumeTime;
                case Coroutine c: return c.done;
                case AsyncOperation op: return op.isDone;
                default: return lastFrame < Time.frameCount;
            }
        }

        internal void Advance()
        {
            lastFrame = Time.frameCount;
            waitingFor = null;
            while (!done)
            {
                var top = stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception ex)
                {
                    Debug.LogException(ex);
                    done = true;
                    return;
                }
                if (!moved)
                {
                    stack.Pop();
                    if (stack.Count == 0) done = true;
                    continue;
                }
                var current = top.Current;
                if (current is IEnumerator nested) { stack.Push(nested); continue; }
                waitingFor = current;
                if (current is WaitForSeconds ws) resumeTime = Time.time + ws.seconds;
                else if (current is WaitForEndOfFrame) { endOfFrame = true; waitingFor = null; }
                return;
            }
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    /// <summary>Runs Awake/OnEnable/OnDisable/OnDestroy as objects are added, (de)activated and destroyed.</summary>
    internal static class Lifecycle
    {
        internal static int suspended;

        internal static void Added(Component c)
        {
            if (!(c is MonoBehaviour mb)) return;
            PlayerLoop.behaviours.Add(mb);
            if (suspended == 0 && c.go.Live) Awaken(mb);
        }

        static void Awaken(MonoBehaviour mb)
        {
            if (mb.awoken || mb.destroyed) return;
            mb.awoken = true;
            Messages.Call(mb, "Awake");
            if (mb.enabled && !mb.destroyed && mb.go.activeInHierarchy) Messages.Call(mb, "OnEnable");
        }

        /// <summary>Wakes every behaviour of an active tree that has not had Awake yet (after a clone or a scene build).</summary>
        internal static void ActivateTree(GameObject root)
        {
            if (suspended > 0 || !root.Live) return;
            foreach (var mb in Walk(root).ToArray()) if (mb.go.activeInHierarchy) Awaken(mb);
        }

        static IEnumerable<MonoBehaviour> Walk(GameObject go)
        {
            if (!go.selfActive) yield break;
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour mb) yield return mb;
            foreach (var child in go.transform.children.ToArray())
                foreach (var mb in Walk(child.gameObject)) yield return mb;
        }

        internal static void ActiveChanged(GameObject go, bool now)
        {
            if (suspended > 0 || go.IsAsset || go.destroyed) return;
            foreach (var mb in WalkAll(go).ToArray())
            {
                if (mb.destroyed || !mb.go.selfActive) continue;
                if (now)
                {
                    if (!mb.go.activeInHierarchy) continue;
                    if (!mb.awoken) Awaken(mb);
                    else if (mb.enabled) Messages.Call(mb, "OnEnable");
                }
                else if (mb.awoken && mb.enabled) Messages.Call(mb, "OnDisable");
            }
        }

        static IEnumerable<MonoBehaviour> WalkAll(GameObject go)
        {
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour mb) yield return mb;
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.selfActive)
                    foreach (var mb in WalkAll(child.gameObject)) yield return mb;
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            if (obj is GameObject go)
            {
                bool live = go.Live;
                var tree = new List<GameObject>();
                Gather(go, tree);
                foreach (var g in tree)
                    foreach (var c in g.components.ToArray())
                        if (c is MonoBehaviour mb && mb.awoken && live && mb.enabled && g.activeInHierarchy) Messages.Call(mb, "OnDisable");
                foreach (var g in tree)
                    foreach (var c in g.components.ToArray())
                        if (c is MonoBehaviour mb && mb.awoken) Messages.Call(mb, "OnDestroy");
                go.transform.parentTransform?.children.Remove(go.transform);
                foreach (var g in tree)
                {
                    g.destroyed = true;
                    foreach (var c in g.components) { c.destroyed = true; if (c is MonoBehaviour mb) PlayerLoop.behaviours.Remove(mb); }
                    GameObject.all.Remove(g);
                }
            }
            else if (obj is Component comp)
            {
                if (comp is Transform) { DestroyNow(comp.gameObject); return; }
                if (comp is MonoBehaviour mb && mb.awoken)
                {
                    if (mb.enabled && mb.go.Live) Messages.Call(mb, "OnDisable");
                    Messages.Call(mb, "OnDestroy");
                }
                comp.destroyed = true;
                comp.go?.components.Remove(comp);
                if (comp is MonoBehaviour b) PlayerLoop.behaviours.Remove(b);
            }
            else obj.destroyed = true;
        }

        static void Gather(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (var child in go.transform.children.ToArray()) Gather(child.gameObject, into);
        }

        /// <summary>Destroys every root object not kept by DontDestroyOnLoad (a scene change).</summary>
        internal static void DestroyAll()
        {
            foreach (var go in GameObject.all.ToArray())
                if (!go.destroyed && go.transform.parentTransform == null && !go.dontDestroy) DestroyNow(go);
        }
    }
}
