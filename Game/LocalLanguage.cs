using UnityEngine;

/// <summary>
/// Each member's position sets its underlying integer value; append new languages.
/// </summary>
public enum LocalLanguage
{
	EN, //English
	CN, //Chinese Simplified
}
