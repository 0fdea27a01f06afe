/*
 * Lets an object be given a Unity Camera, with or without an argument, and read or replace it
 * through RenderCamera.
 */
using UnityEngine;

public interface IUseCamera
{
	void SetCamera();
	void SetCamera(Camera c);
	Camera RenderCamera {get; set;}
}
