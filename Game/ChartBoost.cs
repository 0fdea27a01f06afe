/*
 * Static hooks whose bodies do nothing; HasCache always returns false.
 */
using UnityEngine;

public class ChartBoost
{
	public static void Init() {
	}

	public static bool HasCache()
	{
		return false;
	}

	public static void Cache()
	{
	}

	public static void Show()
	{
	}
}
