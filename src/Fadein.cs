/*
 * Fades the renderer's material alpha by deltaTime/timer each frame, down toward 0 when fadeType
 * is "in" and up toward 1 otherwise. reboot resets alpha to that fade's starting end.
 */
using System;
using UnityEngine;

[Serializable]
public class Fadein : MonoBehaviour
{
	public float timer;
	public String fadeType;
	
	public void Update()
	{
		var m = GetComponent<Renderer>().material;
		// With timer 2, alpha moves 0.5 per second, so a full fade takes 2 seconds. Clamp keeps
		// alpha within 0 to 1.
		m.color = new Color(m.color.r, m.color.g, m.color.b, Math.Clamp(m.color.a + (fadeType == "in" ? -1 : 1) * Time.deltaTime / timer, 0, 1));
	}
	
	public void reboot()
	{
		var m = GetComponent<Renderer>().material;
		m.color = new Color(m.color.r, m.color.g, m.color.b, fadeType == "in" ? 1 : 0);
	}
}
