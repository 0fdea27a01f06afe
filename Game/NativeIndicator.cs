/*
 * Show and Hide have empty bodies; activityIndicator creates its Java class handle on first access
 * and returns that same handle afterwards.
 */
using UnityEngine;

public class NativeIndicator
{
	static UnityEngine.AndroidJavaObject ms_ActivityIndicator = null;
	
	static UnityEngine.AndroidJavaObject activityIndicator {
		get {
			if(ms_ActivityIndicator == null) {
				ms_ActivityIndicator = new UnityEngine.AndroidJavaClass("com.quatanex.wow.ActivityIndicator");
			}
			return ms_ActivityIndicator;
		}
	}
	public static void Show(string message) 
	{
	}
	
	public static void Hide() 
	{
	}
}
