using System;
using UnityEngine;

[Serializable]
public class Fadein : MonoBehaviour
{
	public float timer;
	public String fadeType;
	
	public void Update()
	{
	}
	
	public void reboot()
	{
	}
}
