/*
 * Places a native Android text box over the screen rectangle between this transform and
 * rightBottom, and reads its text back by id. Start measures the rectangle once and creates the
 * box. OnDisable destroys the box, and OnEnable recreates it with a new id. Ids come from a static
 * counter shared by every instance, and each Java call is given the id so that it picks the right
 * box.
 */
using UnityEngine;

public class NativeTextField : MonoBehaviour
{
	public Transform rightBottom;
	
	// for android
	string m_Text = string.Empty;
	Rect m_Rect;
	bool m_Created = false;
	int m_FontSize = 0;
	int m_ControlId = 0;
	static int m_IntGenerator = 0;
	
	UnityEngine.AndroidJavaClass EditTextClass = null;

	// Use this for initialization
	// 0,0 screen left top; camera 0,0 left bottom
	void Start () 
	{
		Vector3 leftTop = Camera.main.WorldToScreenPoint(transform.position);
		Vector3 rightBottom_ = Camera.main.WorldToScreenPoint(rightBottom.position);
		m_Rect.x = leftTop.x;
		// Flips y because the camera counts from the bottom while the native box counts from the
		// top; for example, leftTop.y 900 on a 1080-high screen gives y 180.
		m_Rect.y = Screen.height - leftTop.y;
		m_Rect.width = rightBottom_.x - leftTop.x;
		m_Rect.height = leftTop.y - rightBottom_.y;
		
		m_Created = false;
		CreateControl();
	}
	
	void OnEnable()
	{
		// Start creates the first control; a field enabled again gets back the one OnDisable
		// destroyed.
		if(m_ControlId != 0 && !m_Created) {
			CreateControl();
		}
	}
	
	void OnDisable()
	{
		if(m_Created) {
			DestroyControl();
		}
	}
	
	UnityEngine.AndroidJavaClass editTextClass {
		get {
			if(EditTextClass == null) {
				EditTextClass = new UnityEngine.AndroidJavaClass("com.quatanex.wow.AndroidEditText");
			}
			return EditTextClass;
		}
	}

    void CreateControl() 
	{
		// Every creation draws a fresh id, so a box recreated after OnDisable never reuses the
		// destroyed box's id.
		m_ControlId = m_IntGenerator = m_IntGenerator + 1;
		editTextClass.CallStatic("createEditText", m_ControlId, (int)m_Rect.x, (int)m_Rect.y, (int)m_Rect.width, (int)m_Rect.height);
		m_Created = true;
	}
	
	public void DestroyControl() 
	{
		editTextClass.CallStatic("destroyEditText", m_ControlId);
		m_Created = false;
	}
	
	public string text {
		get {
			return editTextClass.CallStatic<string>("textOfEditText", m_ControlId);
		}
	}
}
