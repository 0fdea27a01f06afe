/*
 * Signatures for loading a Unity asset by path and type, and for mapping one path string to
 * another.
 */
using UnityEngine;
using System;

public delegate UnityEngine.Object LoadAssetDelegate(string path, Type type);

public delegate string PathFromGUIDDelegate(string path);
