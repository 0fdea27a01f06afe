/*
 * Clones one of two assigned objects at start, choosing by the shared useLowRes flag, which
 * currently returns true.
 */
using UnityEngine;

[AddComponentMenu("Wizard World/Adaptable Image")]
public class AdaptableAsset : MonoBehaviour
{
	public GameObject lowRes;
	public GameObject highRes;

	public static bool useLowRes
	{
		get
		{
			return true;
		}
	}

	// Use this for initialization
	void Start ()
	{
		Instantiate(useLowRes ? lowRes : highRes);
	}
}
