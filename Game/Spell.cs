/*
 * A serializable spell record that is looked up by id. Its move string is the gesture drawn to
 * cast it, and levels holds the gold cost and effects for each level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Spell
{
    public enum Element {
        Fire,
        Ice,
        Thunder,
        Special,
        None,
    }

    public int id;
    public string name = string.Empty;
    public string nameKey = string.Empty;
    public Element element = Element.None;
    public string move = string.Empty;
    public bool passive = false;
    public bool resistable = true;
    public List<SpellLevel> levels;
    public GameObject icon;
}
