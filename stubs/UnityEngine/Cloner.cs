// Stand-in for the game engine's Instantiate: copies a whole GameObject hierarchy with its components and
// their serialized fields, pointing references inside the copied hierarchy at the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

#pragma warning disable SYSLIB0050 // the engine serializes by these very marks

namespace UnityEngine
{
    internal static class Cloner
    {
        static readonly Assembly kEngine = typeof(Object).Assembly;
        const BindingFlags kFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static Object Clone(Object original, Transform.Pose? pose)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject source = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
            if (source == null) {
                Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, map, 0);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            List<Component> pairs = new List<Component>();
            GameObject root = CloneTree(source, null, map, pairs);
            for (int i = 0; i < pairs.Count; i += 2) CopyFields(pairs[i], pairs[i + 1], map, 0);
            root.name = source.name + "(Clone)";
            root.transform.m_LocalPosition = pose.HasValue ? pose.Value.position : source.transform.position;
            root.transform.m_LocalRotation = pose.HasValue ? pose.Value.rotation : source.transform.rotation;
            foreach (GameObject go in root.Hierarchy()) {
                foreach (Component c in go.m_Components.ToArray()) {
                    if (c is MonoBehaviour) ((MonoBehaviour)c).Activate();
                    else if (c is AudioSource && ((AudioSource)c).playOnAwake && go.activeInHierarchy) ((AudioSource)c).Play();
                }
            }
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<Component> pairs)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.m_ActiveSelf = source.m_ActiveSelf;
            Transform t = copy.transform, st = source.transform;
            map[source] = copy;
            map[st] = t;
            t.m_Parent = parent;
            if (parent != null) parent.m_Children.Add(t);
            t.m_LocalPosition = st.m_LocalPosition;
            t.m_LocalRotation = st.m_LocalRotation;
            t.m_LocalScale = st.m_LocalScale;
            foreach (Component c in source.m_Components) {
                if (c is Transform) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                if (c is Behaviour) ((Behaviour)n).m_Enabled = ((Behaviour)c).m_Enabled;
                copy.Attach(n);
                map[c] = n;
                pairs.Add(c);
                pairs.Add(n);
            }
            foreach (Transform child in st.m_Children) CloneTree(child.gameObject, t, map, pairs);
            return copy;
        }

        static void CopyFields(object source, object copy, Dictionary<Object, Object> map, int depth)
        {
            for (Type t = source.GetType(); t != null && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType) {
                foreach (FieldInfo f in t.GetFields(kFields)) {
                    if (t.Assembly == kEngine) {
                        f.SetValue(copy, Copy(f.GetValue(source), map, -1));
                    } else if (!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Serializable(f.FieldType, false)) {
                        f.SetValue(copy, Copy(f.GetValue(source), map, depth));
                    }
                }
            }
        }

        static bool Serializable(Type t, bool element)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.Assembly == kEngine) return true;
            if (t.IsArray) return !element && t.GetArrayRank() == 1 && Serializable(t.GetElementType(), true);
            if (t.IsGenericType) return !element && t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0], true);
            if (t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t) || t.Assembly == typeof(object).Assembly) return false;
            return (t.Attributes & TypeAttributes.Serializable) != 0;
        }

        /// <summary>Copies a serialized value; depth -1 copies engine state shallowly, only remapping objects.</summary>
        static object Copy(object value, Dictionary<Object, Object> map, int depth)
        {
            Object o = value as Object;
            if (!ReferenceEquals(o, null)) {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            // A null field of a serializable class stays null in the copy, whereas Unity's
            // serializer gives such a field a new default instance when it clones.
            if (value == null || depth < 0 || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum || value.GetType().Assembly == kEngine) return value;
            // Anything nested deeper than depth 7 becomes null, a tighter cut than Unity's
            // serialization depth limit of 10 levels.
            if (depth > 7) return null;
            Type t = value.GetType();
            if (value is Array) {
                Array a = (Array)value, c = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) c.SetValue(Copy(a.GetValue(i), map, depth + 1), i);
                return c;
            }
            if (value is IList) {
                IList l = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)value) l.Add(Copy(e, map, depth + 1));
                return l;
            }
            object copy = t.IsValueType || t.GetConstructor(kFields & ~BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) == null
                ? RuntimeHelpers.GetUninitializedObject(t) : Activator.CreateInstance(t, true);
            CopyFields(value, copy, map, depth + 1);
            return copy;
        }
    }
}
