/*
 * Bobs the object up and down: a vertical speed of 2·cos(4t) per second adds up to a small sine
 * wave around its start height.
 */
using System;
using UnityEngine;

[Serializable]
public class TutorialBalloon : MonoBehaviour
{
	public void Update()
	{
		transform.localPosition += new Vector3(0, MathF.Cos(Time.time * 4) * 2 * Time.deltaTime, 0);
	}
}
