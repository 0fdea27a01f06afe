/*
 * Bundles the options for opening a Unity touch screen keyboard into one value-type struct.
 */
using UnityEngine;

public struct KEYBOARD_INFO
{
	public TouchScreenKeyboardType type;
	public bool autoCorrect;
	public bool multiline;
	public bool secure;
	public bool alert;
	public bool hideInput;
	public int insert;
}
