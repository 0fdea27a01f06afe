/*
 * Finds the single scene instance of a Unity object type and caches it by type, so later lookups
 * skip the scene search.
 */
using UnityEngine;
using System.Collections.Generic;

public class GO : MonoBehaviour 
{	
    static Dictionary<System.Type, Object> m_ObjectCache = new Dictionary<System.Type, Object>();

    public void Start()
    {
        DontDestroyOnLoad(gameObject);
    }	

	public static T Get<T>() where T : Object
	{
        System.Type objectType = typeof(T);

		T obj = null;
        // A destroyed cached object compares equal to null under Unity's Object equality, so it is
        // searched for again.
        if (m_ObjectCache.ContainsKey(objectType) && m_ObjectCache[objectType] != null) 
        {
            obj = m_ObjectCache[objectType] as T;
        }
		else 
        {
			Object[] objs = GameObject.FindObjectsOfType(objectType);
			// When no instance exists, null is returned and nothing is cached, so the next call
			// searches again.
			if (objs.Length > 0)
            {
				obj = objs[0] as T;
				m_ObjectCache[objectType] = objs[0];
				
				if (objs.Length > 1) 
                {
					Logger.Log("More than one " + objectType.ToString() + " instance", LogLevel.ERROR);
				}
			}
		}

		return obj;
	}
}
