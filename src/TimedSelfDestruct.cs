/*
 * Destroys its GameObject once timer, three seconds by default, counts down to zero.
 */
using System;
using UnityEngine;

[Serializable]
public class TimedSelfDestruct : MonoBehaviour
{
	public float timer = 3.0f;
	
	public void Update()
	{
		if ((timer -= Time.deltaTime) <= 0) Destroy(gameObject);
	}
}
