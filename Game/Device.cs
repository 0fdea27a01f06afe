/*
 * Reads the device identifier and system language from static methods of an Android Java class.
 * The class handle is created on first use and kept in a static field. The Java init call runs
 * before the first property read; after that, m_Inited stops the property getters from repeating
 * it.
 */
using UnityEngine;

public class Device
{
	static UnityEngine.AndroidJavaClass AndroidDeviceClass = null;
	
	static bool m_Inited = false;
	
	static void CheckInit()
	{
		if(!m_Inited) {
			Init();
		}
	}
	public static void CheckClass()
	{
		if(AndroidDeviceClass == null) {
			AndroidDeviceClass = new UnityEngine.AndroidJavaClass("com.quatanex.wow.AndroidDevice");
		}
	}
	
	public static void Init()
	{
		CheckClass();
		AndroidDeviceClass.CallStatic("init");
		m_Inited = true;
	}
	
	public static string udid {
		get {
			CheckClass();
			CheckInit();
			return AndroidDeviceClass.CallStatic<string>("getUDID");
		}
	}
	
	public static string systemLanguage {
		get {
			CheckClass();
			CheckInit();
			return AndroidDeviceClass.CallStatic<string>("getLanguage");
		}
	}
}
