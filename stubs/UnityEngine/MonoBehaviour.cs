// Stand-in for the game engine's MonoBehaviour: the script lifecycle, Invoke and coroutines.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken;
        internal bool m_Live;
        internal bool m_Started;

        internal void Activate()
        {
            if (EnginePlayer.s_Loading || m_Destroyed || m_GameObject.isAsset || !m_GameObject.activeInHierarchy) return;
            if (!m_Awoken) {
                m_Awoken = true;
                Messages.Call(this, "Awake");
            }
            if (m_Enabled && !m_Live && !m_Destroyed && m_GameObject.activeInHierarchy) {
                m_Live = true;
                Messages.Call(this, "OnEnable");
            }
        }

        internal void Deactivate()
        {
            if (m_Live) {
                m_Live = false;
                Messages.Call(this, "OnDisable");
            }
            StopAllCoroutines();
        }

        internal override void OnEnabledChanged()
        {
            if (m_Enabled) {
                Activate();
            } else if (m_Live) {
                m_Live = false;
                Messages.Call(this, "OnDisable");
            }
        }

        internal void CallOnDestroy()
        {
            if (m_Awoken) Messages.Call(this, "OnDestroy");
        }

        internal override void DestroyNow()
        {
            Deactivate();
            CallOnDestroy();
            base.DestroyNow();
        }

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            EnginePlayer.s_Invokes.Add(new EnginePlayer.Invocation { owner = this, method = methodName, due = Time.s_Time + time, rate = repeatRate });
        }

        public void CancelInvoke() { EnginePlayer.s_Invokes.RemoveAll(i => i.owner == this); }

        public void CancelInvoke(string methodName)
        {
            EnginePlayer.s_Invokes.RemoveAll(i => i.owner == this && i.method == methodName);
        }

        public bool IsInvoking() { return EnginePlayer.s_Invokes.Exists(i => i.owner == this); }

        public bool IsInvoking(string methodName)
        {
            return EnginePlayer.s_Invokes.Exists(i => i.owner == this && i.method == methodName);
        }

        public Coroutine StartCoroutine(IEnumerator routine) { return Begin(routine, null); }

        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            System.Reflection.MethodInfo m = Messages.Pick(GetType(), methodName, value);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return Begin((IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[] { value }), methodName);
        }

        Coroutine Begin(IEnumerator routine, string methodName)
        {
            if (!m_GameObject.activeInHierarchy) {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine, methodName);
            EnginePlayer.s_Coroutines.Add(c);
            c.Advance();
            return c;
        }

        public void StopCoroutine(string methodName) { Stop(c => c.m_Method == methodName); }
        public void StopCoroutine(IEnumerator routine) { Stop(c => c.m_Routine == routine); }
        public void StopCoroutine(Coroutine routine) { Stop(c => c == routine); }
        public void StopAllCoroutines() { Stop(c => true); }

        void Stop(System.Predicate<Coroutine> match)
        {
            foreach (Coroutine c in EnginePlayer.s_Coroutines) {
                if (c.m_Owner == this && match(c)) c.m_Done = true;
            }
        }
    }
}
