/*
 * Declares a global delegate type for callbacks taking no arguments and returning nothing.
 */
using UnityEngine;

public delegate void CountdownDelegate();
