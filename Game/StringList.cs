/*
 * A Unity asset type that holds only an editable list of strings.
 */
using UnityEngine;
using System.Collections.Generic;

public class StringList : ScriptableObject
{
    public List<string> content;
}
