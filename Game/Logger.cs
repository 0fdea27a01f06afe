/*
 * Sends messages to Unity's console at the chosen level. Each message is prefixed with its level
 * and, when saveToFile is set, with the calling file's name and line.
 */
using UnityEngine;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

public class Logger
{
    public static bool saveToFile = false;
    public static void Log(string log)
    {
        LogInternal(log, LogLevel.MESSAGE);
    }

    public static void Log(string log, LogLevel level)
    {
        LogInternal(log, level);
    }


    private static void LogInternal(string log, LogLevel level)
    {
        // Only MESSAGE, WARNNING and ERROR reach the console; any other level logs nothing.
        switch (level)
        {
            case LogLevel.MESSAGE:
                Debug.Log(Prefix(level) + log);
                break;

            case LogLevel.WARNNING:
                Debug.LogWarning(Prefix(level) + log);
                break;

            case LogLevel.ERROR:
                Debug.LogError(Prefix(level) + log);
                break;
        }

    }

    private static string Prefix(LogLevel level)
    {
        if (saveToFile)
        {
            // Frame 0 is Prefix, 1 is LogInternal, 2 is the public Log, so frame 3 is the code
            // that called Log.
            StackFrame frame = new StackFrame(3, true);
            string className = frame.GetFileName();
            // Keeps the text after the last slash and drops the last three characters, so
            // ".../Game/BattleManager.cs" becomes "BattleManager".
            className = className.Substring(className.LastIndexOf('/') + 1);
            className = className.Substring(0, className.Length - 3);
            return string.Format("(Class:{0} Line:{1})[{2}]", className, frame.GetFileLineNumber(),level.ToString());
        }
        else
        {
            return string.Format("[{0}]", level.ToString());
        }
    }
}
