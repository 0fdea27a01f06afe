/*
 * Extends ProbObject with a serializable used flag; MapItem builds on it.
 */
using System;

[Serializable]
public class MapUnit : ProbObject
{
    public bool used;
}
