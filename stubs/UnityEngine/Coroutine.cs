// Stand-in for the game engine's coroutine types: YieldInstruction, WaitForSeconds, Coroutine, AsyncOperation.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, where both follow the running operation, isDone is always true and progress is
    /// always 1 in this stub.
    /// </summary>
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get { return true; } }
        public float progress { get { return 1f; } }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        internal readonly string m_Method;
        internal bool m_Done;
        readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        int m_WakeFrame;
        double m_WakeTime;
        Coroutine m_WaitFor;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            m_Owner = owner;
            m_Routine = routine;
            m_Method = method;
            m_Stack.Push(routine);
        }

        internal bool ready {
            get {
                return !m_Done && Time.frameCount >= m_WakeFrame && Time.s_Time + EnginePlayer.kEpsilon >= m_WakeTime
                    && (m_WaitFor == null || m_WaitFor.m_Done);
            }
        }

        internal void Advance()
        {
            while (!m_Done) {
                if (m_Stack.Count == 0) {
                    m_Done = true;
                    return;
                }
                IEnumerator e = m_Stack.Peek();
                bool more;
                try {
                    more = e.MoveNext();
                } catch (Exception ex) {
                    Debug.LogException(ex);
                    m_Done = true;
                    return;
                }
                if (!more) {
                    m_Stack.Pop();
                    continue;
                }
                object y = e.Current;
                if (y is IEnumerator) {
                    m_Stack.Push((IEnumerator)y);
                    continue;
                }
                m_WakeFrame = Time.frameCount + 1;
                m_WakeTime = y is WaitForSeconds ? Time.s_Time + ((WaitForSeconds)y).m_Seconds : 0;
                m_WaitFor = y as Coroutine;
                return;
            }
        }
    }
}
