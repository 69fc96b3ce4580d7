// Stand-in for the Unity engine: MonoBehaviour with Invoke and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool started;
        [NonSerialized] internal bool enableDelivered;

        public static void print(object message)
        {
            Debug.Log(message);
        }

        public void Invoke(string methodName, float time)
        {
            EngineLoop.invokes.Add(new Invocation(this, methodName, Time.time + time, -1f));
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            // This stub queues any repeatRate without a check, unlike Unity, which throws for a
            // repeat rate of 0.00001 or less.
            EngineLoop.invokes.Add(new Invocation(this, methodName, Time.time + time, repeatRate));
        }

        public void CancelInvoke()
        {
            CancelInvoke(null);
        }

        public void CancelInvoke(string methodName)
        {
            foreach (Invocation invocation in EngineLoop.invokes)
            {
                if (invocation.owner == this && (methodName == null || invocation.methodName == methodName))
                {
                    invocation.cancelled = true;
                }
            }
        }

        public bool IsInvoking()
        {
            return IsInvoking(null);
        }

        public bool IsInvoking(string methodName)
        {
            foreach (Invocation invocation in EngineLoop.invokes)
            {
                if (invocation.owner == this && !invocation.cancelled && (methodName == null || invocation.methodName == methodName))
                {
                    return true;
                }
            }
            return false;
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return StartCoroutine(routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            IEnumerator routine = Messages.CallForRoutine(this, methodName, value);
            if (routine == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started on " + GetType().Name);
                return null;
            }
            return StartCoroutine(routine, methodName);
        }

        Coroutine StartCoroutine(IEnumerator routine, string methodName)
        {
            if (!owner.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine coroutine = new Coroutine(this, routine, methodName);
            EngineLoop.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine coroutine in EngineLoop.coroutines)
            {
                if (coroutine.owner == this && coroutine.routine == routine)
                {
                    coroutine.done = true;
                }
            }
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine coroutine in EngineLoop.coroutines)
            {
                if (coroutine.owner == this && coroutine.methodName == methodName)
                {
                    coroutine.done = true;
                }
            }
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && routine.owner == this)
            {
                routine.done = true;
            }
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine coroutine in EngineLoop.coroutines)
            {
                if (coroutine.owner == this)
                {
                    coroutine.done = true;
                }
            }
        }
    }

    internal class Invocation
    {
        public MonoBehaviour owner;
        public string methodName;
        public float due;
        public float repeatRate;
        public bool cancelled;

        public Invocation(MonoBehaviour owner, string methodName, float due, float repeatRate)
        {
            this.owner = owner;
            this.methodName = methodName;
            this.due = due;
            this.repeatRate = repeatRate;
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // A yielded null or number waits one frame; WaitForSeconds its time; a Coroutine,
    // WWW or AsyncOperation until it is done.
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool done;
        object waitFor;
        float resumeTime;
        int resumeFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            this.routine = routine;
            this.methodName = methodName;
        }

        internal bool Ready
        {
            get
            {
                if (waitFor is WaitForSeconds)
                {
                    return Time.time + 0.0001f >= resumeTime;
                }
                if (waitFor is Coroutine)
                {
                    return ((Coroutine)waitFor).done;
                }
                if (waitFor is WWW)
                {
                    return ((WWW)waitFor).isDone;
                }
                if (waitFor is AsyncOperation)
                {
                    return ((AsyncOperation)waitFor).isDone;
                }
                return Time.frameCount >= resumeFrame;
            }
        }

        internal void Step()
        {
            bool more;
            try
            {
                more = routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more || done)
            {
                done = true;
                return;
            }
            waitFor = routine.Current;
            resumeFrame = Time.frameCount + 1;
            if (waitFor is WaitForSeconds)
            {
                resumeTime = Time.time + ((WaitForSeconds)waitFor).seconds;
            }
        }
    }
}
