/*
 * Uses the SafeInteger scheme for long values: Set stores the reversed decimal text and Get
 * reverses and parses it, so 9000000000 is kept as "0000000009".
 */
using UnityEngine;
using System;

public class SafeLong {
	private string m_Data = null;
	
	public SafeLong() {
		Set(0);
	}
	public void Set(long val) {
		char[] chars = val.ToString().ToCharArray();
		Reverse(chars);
		m_Data = new string(chars);;
	}
	public long Get() {
		char[] chars = m_Data.ToCharArray();
		Reverse(chars);
		String str = new string(chars);
		return Convert.ToInt64(str);
	}
	
	void Reverse(char[] bits) {
		for (int i = 0, j = bits.Length - 1; j > i; i++, j--)
		{
			char temp = bits[i];
			bits[i] = bits[j];
			bits[j] = temp;
		}
	}
}
