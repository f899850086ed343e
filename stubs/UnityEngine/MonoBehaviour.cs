// Stand-in for the Unity engine (UnityEngine): MonoBehaviour, its messages found by name as the
// engine finds them, coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal bool awoken, started, live;

        internal static MethodInfo FindMethod(Type type, string name, int args)
        {
            string key = type.FullName + "." + name + "/" + args;
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == args && !m.IsGenericMethod) { found = m; break; }
                if (found != null) break;
            }
            methods[key] = found;
            return found;
        }

        internal void Call(string name, object arg = null)
        {
            MethodInfo m = FindMethod(GetType(), name, arg == null ? 0 : 1) ?? (arg == null ? null : FindMethod(GetType(), name, 0));
            if (m == null) return;
            object result;
            try
            {
                result = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                // Rethrowing here stops the caller's frame, while the engine logs the exception
                // and goes on to the next script.
                if (Host.throwExceptions) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                return;
            }
            // Any message here that returns an IEnumerator runs as a coroutine; the engine allows
            // this only for some messages, such as Start, and reports an error for Update.
            if (result is IEnumerator routine) StartCoroutine(routine);
        }

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
            if (enabledValue && !live && !destroyed && gameObject.activeInHierarchy)
            {
                live = true;
                Call("OnEnable");
            }
        }

        internal void Sleep(bool destroying)
        {
            if (live)
            {
                live = false;
                Call("OnDisable");
            }
            if (destroying)
            {
                StopAllCoroutines();
                CancelInvoke();
                if (awoken) Call("OnDestroy");
            }
        }

        internal void RunStart()
        {
            started = true;
            Call("Start");
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            return Host.StartRoutine(this, routine, routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null) routine.Stop();
        }

        public void StopAllCoroutines()
        {
            Host.StopRoutines(this, null);
        }

        public void Invoke(string methodName, float time)
        {
            Host.AddInvoke(this, methodName, time, -1);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.AddInvoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke()
        {
            Host.CancelInvokes(this, null);
        }

        public void CancelInvoke(string methodName)
        {
            Host.CancelInvokes(this, methodName);
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal object key;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitFor;
        internal float resumeAt;
        internal int frame;
        internal bool done;

        internal void Stop()
        {
            done = true;
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float until = -1;
        public float waitTime;

        public WaitForSecondsRealtime(float time)
        {
            waitTime = time;
        }

        public override bool keepWaiting
        {
            get
            {
                if (until < 0) until = Time.realtimeSinceStartup + waitTime;
                return Time.realtimeSinceStartup < until;
            }
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public void Reset()
        {
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// Ignored here: Finish completes the operation whatever this holds, while the engine holds
        /// a scene load at progress 0.9 until it is set to true.
        /// </summary>
        public bool allowSceneActivation = true;

        public virtual bool isDone { get; internal set; }
        public virtual float progress { get; internal set; }

        /// <summary>
        /// Unlike the engine, a handler added after Finish is not called at once.
        /// </summary>
        public event Action<AsyncOperation> completed;

        internal void Finish()
        {
            progress = 1;
            isDone = true;
            completed?.Invoke(this);
        }
    }
}
