using System;
using UnityEngine;

[Serializable]
public class Wiper : MonoBehaviour
{
	public Int32 wipeType;
	
	public void Update()
	{
	}
}
