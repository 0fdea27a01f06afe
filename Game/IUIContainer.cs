using UnityEngine;

/// <summary>
/// A UI object that also takes part in drag and drop, and can add or remove GameObjects as children
/// or as subjects.
/// </summary>
public interface IUIContainer : IEZDragDrop, IUIObject
{
	void AddChild (GameObject go);
	void RemoveChild (GameObject go);
	void AddSubject (GameObject go);
	void RemoveSubject (GameObject go);
}
