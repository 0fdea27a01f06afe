/*
 * Gives the game one static set of calls for notifications, badges, message boxes, URLs, device
 * facts and app lifecycle hooks, so callers need no platform checks; every method can be called at
 * any time, in any order.
 */
using UnityEngine;

/// <summary>
/// Stubs for Windows and the editor: only OpenUrl does anything, and the queries return fixed or
/// engine values.
/// </summary>
public class WWPlugin 
{
	public static void PostLocalNotification(string msg, string action, float time) {
	}

	public static void CancelAllNotification() {
	}

	public static void Init() { 
	}
	
	public static void Shutdown() {

	}

	public static void OpenUrl(string url) {
		Application.OpenURL(url);
	}

	/// <summary>
	/// Always 1 here.
	/// </summary>
	public static int scaleFactor { get { return 1; } }

	public static void SetBadgeNumber(int num) {

	}


	public static void ShowMsgBox(string title, string msg) {

	}

    /// <summary>
    /// A fixed string, so it reads the same on every platform that runs this class.
    /// </summary>
    public static string systemModel { get { return "Unity Editor"; } }
    /// <summary>
    /// The enum name of the running platform, such as WindowsEditor inside the editor.
    /// </summary>
    public static string systemName { get { return Application.platform.ToString(); } }
	/// <summary>
	/// This is the engine's version, not the operating system's.
	/// </summary>
	public static string systemVersion { get { return Application.unityVersion; } }

	//////////////////////////
	///	IOS messages
	//////////////////////////
	public static void AppDidFinishLaunching(string goName, string methodName)
	{
	}

	/// <summary>
	/// The lifecycle hooks keep neither name, so nothing is ever sent back to that object.
	/// </summary>
	public static void AppWillResignActive(string goName, string methodName)
	{
	}
	
	public static void AppDidBecomeActive(string goName, string methodName)
	{
	}
	
	public static void AppDidReceiveMemoryWarning(string goName, string methodName)
	{
	}
	
	public static void AppWillTerminate(string goName, string methodName)
	{
	}
	
	public static void AppDidReceiveRemoteNotification(string goName, string methodName)
	{
	}
	
	public static void AppDidReceiveLocalNotification(string goName, string methodName)
	{
	}
}
