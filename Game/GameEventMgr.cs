/*
 * Queues game events and delivers them in one batch per Update to every registered handler, in
 * registration order. Events fired while handlers run go to the pending list and are delivered on
 * the next frame.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class GameEventMgr : MonoBehaviour 
{	
	static List<EventHandler> m_EventHandlers = new List<EventHandler>();	
	static List<GameEvent> m_PendingEvents = new List<GameEvent>();
	static List<GameEvent> m_CurrentEvents = new List<GameEvent>();	

	public static void RegisterHandler(EventHandler handler)
	{
		m_EventHandlers.Add(handler);
	}

	public static void RemoveHandler(EventHandler handler)
	{
        m_EventHandlers.Remove(handler);
	}

	public static void Fire(GameEvent evt)
	{
        m_PendingEvents.Add(evt);
	}

    public static void Fire(GameEventType type, params object[] args)
    {
        Fire(new GameEvent(type, args));
    }	

	void Update()
	{
        // Moving the queue out before dispatch lets handlers call Fire without changing the list
        // being iterated.
        m_CurrentEvents.AddRange(m_PendingEvents);
        m_PendingEvents.Clear();
		
		foreach (GameEvent evt in m_CurrentEvents)
		{
			foreach (EventHandler handler in m_EventHandlers)
			{
				// A handler returning false keeps later handlers from seeing this event.
				if (!handler(evt))
				{
					break;
				}
			}
		}
		
		m_CurrentEvents.Clear();
	}

    private static System.IO.StreamWriter ms_LogFile;
	public static void ErrorLog(string log)
	{
	}

}
