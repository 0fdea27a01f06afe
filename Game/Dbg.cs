using UnityEngine;

public static class Dbg
{
    // statement	
    // The conditional expression to evaluate. If the condition is true, 
    // a failure message is not sent to the listeners. 
    public static void Assert(bool statement, string message = "")
    {
        // Only logs an error; execution continues past a failed assert.
        if (statement == false)
        {
            Logger.Log(message, LogLevel.ERROR);
        }
    }

    static float m_ProfStartTime;
    
    public static void ProfilerStart()
    {
        m_ProfStartTime = Time.realtimeSinceStartup;
    }

    public static void ProfilerEnd(string name)
    {
        // Elapsed real time in seconds since the last ProfilerStart; one shared start time, so
        // nested timings are not supported.
        Logger.Log("[Profiler]" + name + ":" + (Time.realtimeSinceStartup - m_ProfStartTime));
    }
}
