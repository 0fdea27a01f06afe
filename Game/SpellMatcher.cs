/*
 * Declares the callback that reports a matched spell as a result string and a float rating.
 */
using UnityEngine;
using System.Security.Cryptography;

public delegate void SpellMatcher(string result, float rating);
