// Stand-in for the game engine's script messaging: finds a script's method by name (Awake, Update,
// SendMessage...) and calls it, logging what it throws as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        static readonly Dictionary<KeyValuePair<Type, string>, List<MethodInfo>> s_Cache = new Dictionary<KeyValuePair<Type, string>, List<MethodInfo>>();

        static List<MethodInfo> Find(Type type, string name)
        {
            KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
            List<MethodInfo> found;
            if (!s_Cache.TryGetValue(key, out found)) {
                found = new List<MethodInfo>();
                for (Type t = type; t != typeof(MonoBehaviour) && t != null; t = t.BaseType) {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                        if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) found.Add(m);
                    }
                }
                s_Cache[key] = found;
            }
            return found;
        }

        internal static MethodInfo Pick(Type type, string name, object arg)
        {
            MethodInfo best = null;
            foreach (MethodInfo m in Find(type, name)) {
                ParameterInfo[] p = m.GetParameters();
                if (arg == null ? p.Length == 0 : p.Length == 1 && p[0].ParameterType.IsInstanceOfType(arg)) return m;
                if (best == null && (p.Length == 0 || arg == null)) best = m;
            }
            return best;
        }

        internal static bool Call(MonoBehaviour mb, string name, object arg = null)
        {
            MethodInfo m = Pick(mb.GetType(), name, arg);
            if (m == null) return false;
            ParameterInfo[] p = m.GetParameters();
            object[] args = p.Length == 0 ? null : new object[] { arg ?? (p[0].ParameterType.IsValueType ? Activator.CreateInstance(p[0].ParameterType) : null) };
            try {
                object result = m.Invoke(mb, args);
                if (result is IEnumerator) mb.StartCoroutine((IEnumerator)result);
            } catch (TargetInvocationException e) {
                Debug.LogException(e.InnerException);
            }
            return true;
        }

        internal static bool Send(GameObject go, string name, object arg)
        {
            bool received = false;
            foreach (Component c in go.m_Components.ToArray()) {
                if (c is MonoBehaviour && !c.m_Destroyed) received |= Call((MonoBehaviour)c, name, arg);
            }
            return received;
        }
    }
}
