// Stand-in for the game engine's Resources: what the host registered under a path, else a blank placeholder.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Resources
    {
        internal static readonly Dictionary<string, Object> s_Placeholders = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object found;
            if (EnginePlayer.s_Resources.TryGetValue(path, out found)) {
                if (systemTypeInstance.IsInstanceOfType(found)) return found;
                if (found is GameObject && typeof(Component).IsAssignableFrom(systemTypeInstance)) return ((GameObject)found).GetComponent(systemTypeInstance);
            }
            string key = path + "|" + systemTypeInstance.FullName;
            if (!s_Placeholders.TryGetValue(key, out found) || !Object.Alive(found)) {
                found = Placeholder(path.Substring(path.LastIndexOf('/') + 1), systemTypeInstance);
                s_Placeholders[key] = found;
            }
            return found;
        }

        static Object Placeholder(string name, Type type)
        {
            if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)) {
                GameObject go = new GameObject(name);
                go.m_IsAsset = true;
                return type == typeof(Object) || type == typeof(GameObject) ? (Object)go : go.AddComponent(type);
            }
            Object o = (Object)Activator.CreateInstance(type, true);
            o.name = name;
            return o;
        }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }
}
