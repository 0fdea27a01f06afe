/*
 * At start, loads a GameObject from Resources by the path string chosen through useLowRes, then
 * clones the loaded asset into the scene.
 */
using UnityEngine;

[AddComponentMenu("Wizard World/Adaptable2 Image")]
public class AdaptableAsset2 : MonoBehaviour
{
	public string lowRes = string.Empty;
	public string highRes = string.Empty;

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
		Instantiate(Resources.Load(useLowRes ? lowRes : highRes, typeof(GameObject)));
	}
}
