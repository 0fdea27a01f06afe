/*
 * Base for entries picked by weight; probability is the entry's share, such as 0.4.
 */
using UnityEngine;

[System.Serializable]
public class ProbObject
{
    public float probability;
}
