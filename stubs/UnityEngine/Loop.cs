// Stand-in for the Unity engine (frame loop, life cycle, coroutines): not the engine, just enough for the game's scripts to run.
// One frame (Host.Step): Start, FixedUpdate, 2D triggers, Start, Update, Invoke, coroutines, LateUpdate,
// WaitForEndOfFrame coroutines, then the objects destroyed during the frame go.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done, endOfFrame, realtime;
        internal int frame;
        internal float until;
        internal Coroutine inner, waiter;
    }

    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>(); // every live object, prefabs too, in creation order
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static int frame;

        internal static void Step(float deltaTime)
        {
            frame++;
            Time.unscaledDeltaTime = deltaTime;
            Time.unscaledTime += deltaTime;
            // No cap is put on deltaTime here, unlike Unity, which limits it to
            // Time.maximumDeltaTime.
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.BeginFrame();
            RunStarts();
            if (Time.deltaTime > 0f) // no fixed step, and so no physics, while time stands still
            {
                // FixedUpdate and one physics step run exactly once per frame over the whole
                // deltaTime here, unlike Unity, which runs as many steps of Time.fixedDeltaTime as
                // the elapsed time calls for, which may be none or several in one frame.
                Broadcast(LiveBehaviours(), "FixedUpdate");
                RunStarts();
                Physics2D.Simulate();
                RunStarts();
            }
            var live = LiveBehaviours();
            Broadcast(live, "Update");
            var due = invokes.FindAll(i => i.time <= Time.time);
            invokes.RemoveAll(i => i.time <= Time.time);
            foreach (var i in due)
                if (i.owner) Send(i.owner, i.method);
            RunCoroutines(false);
            Broadcast(live, "LateUpdate");
            RunCoroutines(true);
            while (destroyQueue.Count > 0)
            {
                var o = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                DestroyNow(o);
            }
            Input.EndFrame();
        }

        static List<MonoBehaviour> LiveBehaviours()
        {
            var live = new List<MonoBehaviour>();
            foreach (var go in objects)
                if (go.IsLive)
                    foreach (var c in go.components)
                        if (c is MonoBehaviour m) live.Add(m);
            return live;
        }

        // Every live behaviour gets Start before the next message, those that a Start brings to life too.
        static void RunStarts()
        {
            for (bool any = true; any;)
            {
                any = false;
                foreach (var m in LiveBehaviours())
                    if (m.enabledCalled && !m.started && !m.destroyed)
                    {
                        any = m.started = true;
                        if (Send(m, "Start") is IEnumerator routine) m.StartCoroutine(routine);
                    }
            }
        }

        // To those live, enabled and started; one made during the frame waits for the next.
        static void Broadcast(List<MonoBehaviour> live, string message)
        {
            foreach (var m in live)
                if (m.enabledCalled && m.started) Send(m, message);
        }

        // Calls a message method (any visibility, base classes too); an exception is logged, as the engine does.
        internal static object Send(Object target, string message, params object[] args)
        {
            var key = (target.GetType(), message);
            if (!methods.TryGetValue(key, out MethodInfo method)) methods[key] = method = FindMethod(key.Item1, message, args.Length);
            if (method == null) return null;
            try
            {
                return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return null;
            }
        }

        static MethodInfo FindMethod(Type type, string name, int argumentCount)
        {
            for (var t = type; t != null; t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == argumentCount) return m;
            return null;
        }

        // Brings the life cycle of an object and its children in line with their state: Awake once when first live,
        // OnEnable/OnDisable on real changes; coroutines stop when the object is no longer live.
        internal static void Refresh(GameObject go)
        {
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour m) Reconcile(m);
            foreach (var child in go.transform.children.ToArray()) Refresh(child.gameObject);
        }

        internal static void Reconcile(MonoBehaviour m)
        {
            if (m.destroyed) return;
            if (!m.awoken && m.gameObject.IsLive)
            {
                m.awoken = true;
                Send(m, "Awake");
            }
            bool on = m.gameObject.IsLive && m.enabled && !m.destroyed;
            if (on != m.enabledCalled)
            {
                m.enabledCalled = on;
                Send(m, on ? "OnEnable" : "OnDisable");
            }
            if (!m.gameObject.IsLive) StopAll(m);
        }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed || o is Transform) return; // the engine refuses a Transform too
            var go = o as GameObject;
            bool whole = go is object;
            var all = whole ? go.GetComponentsInChildren<Component>(true) : o is Component one ? new[] { one } : new Component[0];
            foreach (var c in all)
                if (c is MonoBehaviour m && m.enabledCalled)
                {
                    m.enabledCalled = false;
                    Send(m, "OnDisable");
                }
            foreach (var c in all)
                if (c is MonoBehaviour m)
                {
                    if (m.awoken) Send(m, "OnDestroy");
                    StopAll(m);
                }
            foreach (var c in all)
            {
                c.destroyed = true;
                if (whole) c.gameObject.destroyed = true;
                else c.gameObject.components.Remove(c);
            }
            o.destroyed = true;
            if (!whole) return;
            go.transform.Attach(null);
            objects.RemoveAll(g => g.destroyed);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.IsLive)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void Stop(Coroutine c)
        {
            if (c != null) c.done = true;
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (var c in coroutines)
                if (ReferenceEquals(c.owner, owner)) c.done = true;
        }

        // Runs a coroutine to its next yield and notes what it waits for.
        static void Advance(Coroutine c)
        {
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more) c.done = true;
            if (c.done)
            {
                if (c.waiter != null && !c.waiter.done) Advance(c.waiter); // the one waiting on it goes on at once
                return;
            }
            object yielded = c.routine.Current;
            c.frame = frame + 1;
            c.until = -1f;
            c.endOfFrame = yielded is WaitForEndOfFrame;
            c.realtime = yielded is WaitForSecondsRealtime;
            c.inner = yielded as Coroutine;
            if (yielded is WaitForSeconds seconds) c.until = Time.time + seconds.seconds;
            else if (yielded is WaitForSecondsRealtime realtime) c.until = Time.unscaledTime + realtime.seconds;
            else if (yielded is IEnumerator nested) c.inner = StartCoroutine(c.owner, nested);
            if (c.inner != null) c.inner.waiter = c;
        }

        static bool Ready(Coroutine c) => c.inner != null
            ? c.inner.done
            : frame >= c.frame && (c.until < 0f || (c.realtime ? Time.unscaledTime : Time.time) >= c.until);

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var c in coroutines.ToArray())
                if (!c.done && c.endOfFrame == endOfFrame && (endOfFrame || Ready(c))) Advance(c);
            coroutines.RemoveAll(c => c.done);
        }

        internal static void Reset()
        {
            foreach (var go in objects.ToArray())
                if (go.transform.parent == null) DestroyNow(go);
            objects.Clear();
            destroyQueue.Clear();
            invokes.Clear();
            coroutines.Clear();
            frame = 0;
        }
    }
}
