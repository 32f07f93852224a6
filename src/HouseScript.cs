/*
 * Plain data for a house: cash value, reward text, alternate texture, and looted and survivor
 * flags.
 */
using System;
using UnityEngine;

[Serializable]
public class HouseScript : MonoBehaviour
{
	public Int32 cashValue = 0;
	public String reward;
	
	public Texture2D altTexture;
	
	public bool looted = false;
	public bool survivor = false;
}
