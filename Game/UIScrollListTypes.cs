/*
 * Scroll list delegates: an int comparison of two GameObjects for sorting, and a no-argument
 * completion callback.
 */
using UnityEngine;

public delegate int UIScrollListSortDelegate(GameObject o1, GameObject o2);
public delegate void UIScrollListCompleteStartDelegate();
