using UnityEngine;

/// <summary>
/// An image with one state per language, named as LocalLanguage names them.
/// </summary>
[RequireComponent(typeof(UIStateToggleBtn))]
public class LocalImage : MonoBehaviour
{
}
