/*
 * Forces the screen into landscape-left orientation as soon as this object awakes.
 */
using System;
using UnityEngine;

[Serializable]
public class ScreenOrientationInitialization : MonoBehaviour
{
	public void Awake()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}
}
