// Stand-in for the game engine's UnityEngine.Object: name, identity, null once destroyed,
// Instantiate, Destroy, DontDestroyOnLoad and FindObjectsOfType.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int s_NextID;
        internal readonly int m_InstanceID = ++s_NextID;
        internal bool m_Destroyed;
        string m_Name = string.Empty;

        /// <summary>
        /// A destroyed object still returns its name here, while Unity throws
        /// MissingReferenceException.
        /// </summary>
        public string name { get { return GetName(); } set { SetName(value); } }
        internal virtual string GetName() { return m_Name; }
        internal virtual void SetName(string value) { m_Name = value; }

        public int GetInstanceID() { return m_InstanceID; }

        internal static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.m_Destroyed; }

        public static bool operator ==(Object x, Object y)
        {
            if (ReferenceEquals(y, null)) return !Alive(x);
            if (ReferenceEquals(x, null)) return !Alive(y);
            return ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) { return !(x == y); }
        public static implicit operator bool(Object exists) { return Alive(exists); }
        public override bool Equals(object other) { return other is Object ? this == (Object)other : other == null && !Alive(this); }
        public override int GetHashCode() { return m_InstanceID; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static Object Instantiate(Object original)
        {
            if (!Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            return Cloner.Clone(original, null);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            if (!Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            return Cloner.Clone(original, new Transform.Pose(position, rotation));
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (Alive(obj)) EnginePlayer.s_Destroys.Add(new KeyValuePair<Object, double>(obj, Time.s_Time + t));
        }

        public static void DestroyImmediate(Object obj)
        {
            // Assets are not checked here. Unity refuses to destroy an asset through
            // DestroyImmediate unless allowDestroyingAssets is passed.
            if (Alive(obj)) obj.DestroyNow();
        }

        internal virtual void DestroyNow() { m_Destroyed = true; }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
            if (go != null) go.transform.root.gameObject.m_DontDestroy = true;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in EnginePlayer.s_GameObjects) {
                if (!Alive(go) || go.isAsset || !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (Component c in go.m_Components) {
                    if (type.IsInstanceOfType(c)) found.Add(c);
                }
            }
            return found.ToArray();
        }

        public static Object FindObjectOfType(Type type)
        {
            Object[] found = FindObjectsOfType(type);
            return found.Length > 0 ? found[0] : null;
        }
    }
}
