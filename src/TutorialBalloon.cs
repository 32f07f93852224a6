using System;
using UnityEngine;

[Serializable]
public class TutorialBalloon : MonoBehaviour
{
	public void Update()
	{
		transform.localPosition += new Vector3(0, (float)Math.Sin(Time.time * 4) * 0.5f, 0);
	}
}
