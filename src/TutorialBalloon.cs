using System;
using UnityEngine;

[Serializable]
public class TutorialBalloon : MonoBehaviour
{
	public void Update()
	{
	}
}
