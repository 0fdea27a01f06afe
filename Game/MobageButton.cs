/*
 * Pins the attached button to a screen corner of the GUI camera at start-up, and opens the social
 * service's community screen when the button is tapped.
 */
using UnityEngine;

[RequireComponent(typeof(UIButton))]
public class MobageButton : MonoBehaviour
{
	public Camera guiCamera;
	
	// Use this for initialization
	void Start()
	{
		// RequireComponent keeps a UIButton on this object, so this lookup finds one.
		UIButton btn = GetComponent<UIButton>();
		btn.SetValueChangedDelegate(OnTapButton);
		
		// Corners are converted at the camera's near clip distance. An anchor other than the four
		// corners below leaves x and y at zero.
		float nearClipPlaneDistance = guiCamera.nearClipPlane;
		Vector3 pos = new Vector3(0, 0, nearClipPlaneDistance);
		if(btn.anchor == SpriteRoot.ANCHOR_METHOD.UPPER_LEFT)
		{
			// Screen y grows upward, so (0, Screen.height) is the top-left corner.
			pos = guiCamera.ScreenToWorldPoint(new Vector3(0, Screen.height, nearClipPlaneDistance));
		}
		if(btn.anchor == SpriteRoot.ANCHOR_METHOD.BOTTOM_LEFT)
		{
			pos = guiCamera.ScreenToWorldPoint(new Vector3(0, 0, nearClipPlaneDistance));
		}
		if(btn.anchor == SpriteRoot.ANCHOR_METHOD.UPPER_RIGHT)
		{
			pos = guiCamera.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, nearClipPlaneDistance));
		}
		if(btn.anchor == SpriteRoot.ANCHOR_METHOD.BOTTOM_RIGHT)
		{
			pos = guiCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0, nearClipPlaneDistance));
		}
		
		// Scale is reset, and only x and y move, so the object keeps its own z depth.
		transform.localScale = Vector3.one;
		transform.position = new Vector3(pos.x, pos.y, transform.position.z);
	}
	
	void OnTapButton(IUIObject uo)
	{
		Mobage.SocialService.showCommunityUI();
	}
}
