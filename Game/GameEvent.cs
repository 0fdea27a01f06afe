/*
 * Wraps an event type with parameters given as alternating key and value arguments, so ("player",
 * true) gives param["player"] = true.
 */
using System.Collections;
using UnityEngine;

public class GameEvent
{
	public GameEventType type;
	public Hashtable param;
	
	public GameEvent(GameEventType type, params object[] args)
	{
        Dbg.Assert(args.Length % 2 == 0);

        this.type = type;
        param = new Hashtable();
        // With an odd count, the assert logs an error and the last argument is skipped.
        for (int i = 0; i < args.Length / 2; ++i)
        {
            param.Add(args[i * 2], args[i * 2 + 1]);
        }
	}
}
