// Stand-in for the game engine's GameObject: components, RequireComponent, activation, Find, messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_IsAsset;
        internal bool m_DontDestroy;
        readonly Transform m_Transform;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            m_Transform = new Transform();
            Attach(m_Transform);
            EnginePlayer.s_GameObjects.Add(this);
            foreach (Type t in components) AddComponent(t);
        }

        public Transform transform { get { return m_Transform; } }
        /// <summary>
        /// Any string can be set as the tag here; Unity throws when the tag is not defined in the
        /// project.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Any int is kept as the layer here, while Unity rejects layers outside 0 to 31.
        /// </summary>
        public int layer { get; set; }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }

        /// <summary>A registered resource or part of one: outside the scene.</summary>
        internal bool isAsset {
            get {
                for (Transform t = m_Transform; t != null; t = t.m_Parent) {
                    if (t.gameObject.m_IsAsset) return true;
                }
                return false;
            }
        }

        internal void Attach(Component c)
        {
            c.m_GameObject = this;
            m_Components.Add(c);
            if (c is MonoBehaviour) EnginePlayer.s_Behaviours.Add((MonoBehaviour)c);
        }

        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true)) {
                foreach (Type t in new Type[] { r.m_Type0, r.m_Type1, r.m_Type2 }) {
                    if (t != null && GetComponent(t) == null) AddComponent(t);
                }
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            Attach(c);
            if (c is MonoBehaviour && activeInHierarchy) ((MonoBehaviour)c).Activate();
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components) {
                if (type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component[] GetComponents(Type type) { return Collect<Component>(type, false, false); }
        public T[] GetComponents<T>() { return Collect<T>(typeof(T), false, false); }

        public Component GetComponentInChildren(Type type)
        {
            Component[] found = Collect<Component>(type, true, false);
            return found.Length > 0 ? found[0] : null;
        }

        public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return Collect<Component>(type, true, includeInactive); }
        public T[] GetComponentsInChildren<T>() { return Collect<T>(typeof(T), true, false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return Collect<T>(typeof(T), true, includeInactive); }

        T[] Collect<T>(Type type, bool children, bool includeInactive)
        {
            List<T> found = new List<T>();
            foreach (GameObject go in children ? Hierarchy() : new List<GameObject> { this }) {
                if (!children || includeInactive || go.activeInHierarchy) {
                    foreach (Component c in go.m_Components) {
                        if (type.IsInstanceOfType(c)) found.Add((T)(object)c);
                    }
                }
            }
            return found.ToArray();
        }

        internal List<GameObject> Hierarchy()
        {
            List<GameObject> all = new List<GameObject> { this };
            for (int i = 0; i < all.Count; i++) {
                foreach (Transform t in all[i].transform.m_Children) all.Add(t.gameObject);
            }
            return all;
        }

        public bool activeSelf { get { return m_ActiveSelf; } }

        public bool activeInHierarchy {
            get { return m_ActiveSelf && (m_Transform.m_Parent == null || m_Transform.m_Parent.gameObject.activeInHierarchy); }
        }

        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value) { ChangeActive(delegate { m_ActiveSelf = value; }); }

        public void SetActiveRecursively(bool state)
        {
            ChangeActive(delegate { foreach (GameObject go in Hierarchy()) go.m_ActiveSelf = state; });
        }

        internal void ChangeActive(Action change)
        {
            List<GameObject> all = Hierarchy();
            bool[] was = all.ConvertAll(go => go.activeInHierarchy).ToArray();
            change();
            for (int i = 0; i < all.Count; i++) {
                if (was[i] == all[i].activeInHierarchy) continue;
                foreach (Component c in all[i].m_Components.ToArray()) {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb == null) continue;
                    if (was[i]) mb.Deactivate(); else mb.Activate();
                }
            }
        }

        public static GameObject Find(string name)
        {
            // The leading '/' is only trimmed, so "/A" matches any object named A. In Unity, "/A"
            // matches only a root object.
            string[] path = name.TrimStart('/').Split(new char[] { '/' }, 2);
            foreach (GameObject go in EnginePlayer.s_GameObjects.ToArray()) {
                if (!Alive(go) || go.isAsset || go.name != path[0]) continue;
                Transform t = path.Length > 1 ? go.transform.Find(path[1]) : go.transform;
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = activeInHierarchy && Messages.Send(this, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (GameObject go in Hierarchy()) {
                if (go.activeInHierarchy) received |= Messages.Send(go, methodName, parameter);
            }
            if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }

        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            for (Transform t = m_Transform; t != null; t = t.m_Parent) {
                if (t.gameObject.activeInHierarchy) received |= Messages.Send(t.gameObject, methodName, value);
            }
            if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessageUpwards " + methodName + " has no receiver!");
        }

        internal override void DestroyNow()
        {
            List<GameObject> all = Hierarchy();
            List<MonoBehaviour> mbs = new List<MonoBehaviour>();
            foreach (GameObject go in all) {
                foreach (Component c in go.m_Components) {
                    if (c is MonoBehaviour) mbs.Add((MonoBehaviour)c);
                }
            }
            foreach (MonoBehaviour mb in mbs) mb.Deactivate();
            foreach (MonoBehaviour mb in mbs) mb.CallOnDestroy();
            foreach (GameObject go in all) {
                go.m_Destroyed = true;
                foreach (Component c in go.m_Components) c.m_Destroyed = true;
            }
            m_Transform.Unlink();
        }
    }

    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
}
