/*
 * Declares a general callback that takes no arguments and returns nothing.
 */
using UnityEngine;

public delegate void VoidDelegate();
