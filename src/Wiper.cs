/*
 * While wipeType is nonzero, slides the object left at 960 units per second. It stops at x 0 for
 * type 1, or at minus the screen width for any other type.
 */
using System;
using UnityEngine;

[Serializable]
public class Wiper : MonoBehaviour
{
	public Int32 wipeType;
	
	public void Update()
	{
		if (wipeType == 0) return;
		transform.localPosition -= new Vector3(960 * Time.deltaTime, 0, 0);
		// Resetting wipeType to 0 halts movement until it is set nonzero again.
		if (transform.localPosition.x <= (wipeType == 1 ? 0 : -Screen.width)) wipeType = 0;
	}
}
