/*
 * Counts timer down by frame time and destroys its GameObject once it reaches zero.
 */
using System;
using UnityEngine;

[Serializable]
public class SelfDestruct : MonoBehaviour
{
	public float timer;
	
	public void Update()
	{
		if ((timer -= Time.deltaTime) <= 0) Destroy(gameObject);
	}
}
