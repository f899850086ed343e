// Stand-in for the Unity engine (UnityEngine): the frame loop that the engine runs, driven here by
// the host (tests, the example): Time, Start/Update/LateUpdate/FixedUpdate, coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Unlike the engine, where these are read-only properties, these are plain writable
        /// fields, and realtimeSinceStartup grows by the step passed to Step, not by wall-clock
        /// time.
        /// </summary>
        public static float time, deltaTime, unscaledTime, unscaledDeltaTime, realtimeSinceStartup, timeSinceLevelLoad;
        public static float timeScale = 1, fixedDeltaTime = 0.02f, fixedTime;
        public static int frameCount;
    }

    public static class Host
    {
        class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public Action action;
            public float due, rate;
        }

        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<Timer> timers = new List<Timer>();
        static float fixedAccumulator;
        internal static readonly List<Action> pending = new List<Action>();

        public static bool throwExceptions = true;
        internal static bool inFrame;

        public static void Step(float dt = 0.02f)
        {
            inFrame = true;
            Time.frameCount++;
            Time.unscaledDeltaTime = dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.unscaledTime += dt;
            Time.realtimeSinceStartup += dt;
            Time.time += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;

            MonoBehaviour[] live = LiveBehaviours();
            foreach (MonoBehaviour mb in live)
                if (!mb.started && mb.live) mb.RunStart();
            fixedAccumulator += Time.deltaTime;
            // The engine caps the time fed to this loop by Time.maximumDeltaTime and reports
            // fixedDeltaTime as deltaTime inside FixedUpdate; neither is done here, so
            // Time.deltaTime during FixedUpdate is the frame's scaled step and a long step runs as
            // many fixed steps as fit.
            while (fixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.fixedTime += Time.fixedDeltaTime;
                foreach (MonoBehaviour mb in live)
                    if (mb.live) mb.Call("FixedUpdate");
            }
            foreach (MonoBehaviour mb in live)
                if (mb.live) mb.Call("Update");
            RunRoutines(false);
            RunTimers();
            foreach (MonoBehaviour mb in live)
                if (mb.live) mb.Call("LateUpdate");
            RunRoutines(true);
            inFrame = false;
            Action[] actions = pending.ToArray();
            pending.Clear();
            foreach (Action a in actions) a();
        }

        public static void Run(float seconds, float dt = 0.02f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += dt) Step(dt);
        }

        public static bool RunUntil(Func<bool> condition, float maxSeconds = 30, float dt = 0.02f)
        {
            for (float t = 0; t < maxSeconds; t += dt)
            {
                if (condition()) return true;
                Step(dt);
            }
            return condition();
        }

        public static void Reset()
        {
            inFrame = true;
            // An object made while the others are destroyed (a singleton asked for in OnDisable) goes too.
            for (int pass = 0; pass < 3 && GameObject.all.Count > 0; pass++)
                foreach (GameObject go in GameObject.all.ToArray())
                    if (go.transform.parent == null) Object.DestroyImmediate(go);
            inFrame = false;
            GameObject.all.Clear();
            routines.Clear();
            timers.Clear();
            pending.Clear();
            fixedAccumulator = 0;
            Time.time = Time.deltaTime = Time.unscaledTime = Time.unscaledDeltaTime = Time.realtimeSinceStartup = Time.timeSinceLevelLoad = Time.fixedTime = 0;
            Time.timeScale = 1;
            Time.frameCount = 0;
        }

        static MonoBehaviour[] LiveBehaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in GameObject.all.ToArray())
                foreach (Component c in go.components)
                    if (c is MonoBehaviour mb && mb.live) list.Add(mb);
            return list.ToArray();
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, object key)
        {
            var c = new Coroutine { owner = owner, key = key, frame = Time.frameCount };
            c.stack.Push(routine);
            routines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopRoutines(MonoBehaviour owner, object key)
        {
            foreach (Coroutine c in routines)
            {
                if (c.owner != owner && !ReferenceEquals(c.owner, owner)) continue;
                if (key == null || Equals(c.key, key) || (key is string s && c.key is IEnumerator e && e.GetType().Name.Contains("<" + s + ">")))
                    c.done = true;
            }
        }

        static bool Ready(Coroutine c, bool endOfFrame)
        {
            object w = c.waitFor;
            if (w is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame || c.frame == Time.frameCount) return false;
            if (w is WaitForSeconds) return Time.time >= c.resumeAt;
            if (w is Coroutine other) return other.done;
            if (w is AsyncOperation op) return op.isDone;
            if (w is CustomYieldInstruction custom) return !custom.keepWaiting;
            return true;
        }

        static void RunRoutines(bool endOfFrame)
        {
            foreach (Coroutine c in routines.ToArray())
            {
                if (c.done || ReferenceEquals(c.owner, null)) continue;
                if (c.owner.destroyed) { c.done = true; continue; }
                if (Ready(c, endOfFrame)) Advance(c);
            }
            routines.RemoveAll(c => c.done);
        }

        static void Advance(Coroutine c)
        {
            c.frame = Time.frameCount;
            while (!c.done && c.stack.Count > 0)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    c.done = true;
                    Debug.LogException(e);
                    // With throwExceptions set, the exception leaves Step and ends the frame
                    // there; the engine only logs it, stops that coroutine and carries on with the
                    // frame.
                    if (throwExceptions) throw;
                    return;
                }
                if (c.done) return;
                if (!more)
                {
                    c.stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested && !(current is CustomYieldInstruction))
                {
                    c.stack.Push(nested);
                    continue;
                }
                c.waitFor = current;
                if (current is WaitForSeconds wait) c.resumeAt = Time.time + wait.seconds;
                return;
            }
            c.done = true;
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float rate)
        {
            timers.Add(new Timer { owner = owner, method = method, due = Time.time + delay, rate = rate });
        }

        internal static void CancelInvokes(MonoBehaviour owner, string method)
        {
            timers.RemoveAll(t => ReferenceEquals(t.owner, owner) && (method == null || t.method == method));
        }

        static void RunTimers()
        {
            foreach (Timer t in timers.ToArray())
            {
                if (!timers.Contains(t) || Time.time < t.due) continue;
                if (t.rate > 0) t.due += t.rate;
                else timers.Remove(t);
                if (t.action != null) t.action();
                else if (t.owner.destroyed) timers.Remove(t);
                else t.owner.Call(t.method);
            }
        }

        /// Fills a component's unset public or [SerializeField] object fields with fresh blank objects, as a
        /// scene would hold them: children named after the fields, arrays of the given length.
        public static T Wire<T>(T component, int arrayLength = 3) where T : Component
        {
            foreach (FieldInfo f in Object.SerializedFields(component.GetType()))
            {
                if (f.GetValue(component) is object current && !(current is Array a && a.Length == 0)) continue;
                Type type = f.FieldType;
                if (type.IsArray && typeof(Object).IsAssignableFrom(type.GetElementType()))
                {
                    Array arr = Array.CreateInstance(type.GetElementType(), arrayLength);
                    for (int i = 0; i < arrayLength; i++) arr.SetValue(Blank(component, type.GetElementType(), f.Name + i), i);
                    f.SetValue(component, arr);
                }
                else if (typeof(Object).IsAssignableFrom(type))
                    f.SetValue(component, Blank(component, type, f.Name));
            }
            return component;
        }

        static object Blank(Component owner, Type type, string name)
        {
            if (type.IsAbstract) return null;
            if (typeof(GameObject) == type || typeof(Component).IsAssignableFrom(type))
            {
                var go = new GameObject(name);
                go.transform.SetParent(owner.transform, false);
                if (type == typeof(GameObject)) return go;
                if (type == typeof(Transform)) return go.transform;
                return go.AddComponent(type);
            }
            var o = (Object)Activator.CreateInstance(type);
            o.name = name;
            return o;
        }
    }
}
