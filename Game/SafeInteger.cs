/*
 * Stores an int as its decimal text reversed, so 120 is kept as "021" and -45 as "54-". Get
 * reverses the text back and parses it, and a new instance holds 0.
 */
using UnityEngine;
using System;

public class SafeInteger {
	private string m_Data = null;
	
	public SafeInteger() {
		Set(0);
	}
	public void Set(int val) {
		char[] chars = val.ToString().ToCharArray();
		Reverse(chars);
		m_Data = new string(chars);;
	}
	public int Get() {
		char[] chars = m_Data.ToCharArray();
		Reverse(chars);
		String str = new string(chars);
		return Convert.ToInt32(str);
	}
	
	void Reverse(char[] bits)
	{
		for (int i = 0, j = bits.Length - 1; j > i; i++, j--)
		{
			char temp = bits[i];
			bits[i] = bits[j];
			bits[j] = temp;
		}
	}
}
