/*
 * Lets the player type through the on-screen keyboard. A tap on the button opens the keyboard, and
 * a coroutine copies its text into the label every 0.2 seconds until it closes. While the keyboard
 * is open, further taps are ignored.
 */
using UnityEngine;
using System.Collections;

public class SysInputField : MonoBehaviour
{
	public UIButton tapButton;
	public SysFontLabel textLabel;
	
	string m_Text = string.Empty;

	UnityEngine.TouchScreenKeyboard m_Keyboard;
	bool m_Created = false;

	void Start () 
	{
		tapButton.SetInputDelegate(OnTapMe);
		textLabel.SetText(m_Text);
	}
	void OnTapMe(ref POINTER_INFO ptr) 
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && !m_Created) {
			
			CreateControl();
		}
	}
	
	void CreateControl() 
	{
		// Stops any earlier polling loop, so only one copies text at a time.
		StopCoroutine("KeyboardInputHook");
		m_Created = true;
		m_Keyboard = UnityEngine.TouchScreenKeyboard.Open(text, UnityEngine.TouchScreenKeyboardType.Default, false, false, false, false);
		StartCoroutine("KeyboardInputHook");
	}
	public void DestroyControl() 
	{
		m_Created = false;
		if(m_Keyboard != null) {
			m_Keyboard.active = false;
		}
	}
	
	public string text {
		get {
			return m_Text;
		}
	}
	
	System.Collections.IEnumerator KeyboardInputHook()
	{
		while(m_Keyboard.active) {
			m_Text = m_Keyboard.text;
			textLabel.SetText(m_Text);
			yield return new WaitForSeconds(0.2f);
		}
		DestroyControl();
	}
	
}
