// Stand-in for Unity's MonoBehaviour and coroutines: messages found by reflection at any access
// level, StartCoroutine/StopCoroutine, and the yields WaitForSeconds, WaitForEndOfFrame and
// AsyncOperation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> m_Routines = new Stack<IEnumerator>();
        internal MonoBehaviour m_Owner;
        internal string m_Method;
        internal bool m_Done;
        // what it waits for: resume frame, resume time, end of frame, an operation or another coroutine
        internal int m_ResumeFrame;
        internal float m_ResumeTime;
        internal bool m_EndOfFrame;
        internal AsyncOperation m_Operation;
        internal Coroutine m_Inner;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken, m_Started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }

        public Coroutine StartCoroutine(string methodName)
        {
            var m = Engine.FindMethod(GetType(), methodName, 0);
            return Engine.StartCoroutine(this, (IEnumerator)m.Invoke(this, null), methodName);
        }

        public void StopCoroutine(string methodName)
        {
            foreach (var c in Engine.s_Coroutines)
                if (c.m_Owner == this && c.m_Method == methodName) c.m_Done = true;
        }

        public void StopAllCoroutines()
        {
            foreach (var c in Engine.s_Coroutines)
                if (c.m_Owner == this) c.m_Done = true;
        }
    }
}
