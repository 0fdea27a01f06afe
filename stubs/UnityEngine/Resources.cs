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
            // An unregistered path yields a reused blank placeholder here, where Unity returns
            // null.
            bool component = typeof(Component).IsAssignableFrom(systemTypeInstance);
            bool gameObject = component || systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(GameObject);
            string key = gameObject ? path : path + "|" + systemTypeInstance.FullName;
            if (!s_Placeholders.TryGetValue(key, out found) || !Object.Alive(found)) {
                string name = path.Substring(path.LastIndexOf('/') + 1);
                if (gameObject) {
                    found = new GameObject(name) { m_IsAsset = true };
                } else {
                    found = (Object)Activator.CreateInstance(systemTypeInstance, true);
                    found.name = name;
                }
                s_Placeholders[key] = found;
            }
            if (!component) return found;
            GameObject go = (GameObject)found;
            return go.GetComponent(systemTypeInstance) ?? go.AddComponent(systemTypeInstance);
        }

        /// <summary>
        /// Frees nothing in this stub, unlike Unity, which unloads unused assets.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }
}
