using UnityEngine;

public class Device
{
	static UnityEngine.AndroidJavaClass AdroidDeviceClass = null;
	
	static bool m_Inited = false;
	
	/// <summary>
	/// Init runs the Java-side init once, before the first query.
	/// </summary>
	static void CheckInit()
	{
		if(!m_Inited) {
			Init();
		}
	}
	public static void CheckClass()
	{
		if(AdroidDeviceClass == null) {
			AdroidDeviceClass = new UnityEngine.AndroidJavaClass("com.quatanex.wow.AndroidDevice");
		}
	}
	
	public static void Init()
	{
		CheckClass();
		AdroidDeviceClass.CallStatic("init");
		m_Inited = true;
	}
	
	/// <summary>
	/// Each read calls into Java again, so results are not cached.
	/// </summary>
	public static string udid {
		get {
			CheckClass();
			CheckInit();
			return AdroidDeviceClass.CallStatic<string>("getUDID");
		}
	}
	
	public static string systemLanguage {
		get {
			CheckClass();
			CheckInit();
			return AdroidDeviceClass.CallStatic<string>("getLanguage");
		}
	}
}
