using System;
using UnityEngine;

[Serializable]
public class ZombieScript : MonoBehaviour
{
	
	private Transform myTransform;
	private Animation myAnimation;
	
	private Transform playerTransform;
	
	private Transform AITransform;
	
	private Renderer myRenderer;
	
	public Transform cameraTransform;
	
	public ZombieScript myScript;
	
	public float moveSpeed;
	public Int32 health;
	public float attackDelay;
	public Int32 attackPower;
	
	private Playercontrol playerScript;
	
	private AIcontrol AIScript;
	
	public Texture2D normalTexture;
	public Texture2D decapTexture;
	public Texture2D burnTexture;
	public Texture2D ashTexture;
	public Texture2D blueAshTexture;
	public Texture2D zapTexture;
	
	public Int32 cashValue;
	
	private float deathCounter;
	public float attackCooldown;
	public float despawnRange;
	
	private float airVelocity;
	private float airDirection;
	
	public bool underground = false;
	public float stunTimer;
	public float zapTimer;
	
	//ANIMATION STATES//
	
	private AnimationState walk;
	private AnimationState emerge;
	private AnimationState ping1;
	private AnimationState ping2;
	private AnimationState ping3;
	private AnimationState ping4;
	private AnimationState headshot;
	private AnimationState splatterDeath;
	private AnimationState decap;
	private AnimationState chainsawedAnim;
	private AnimationState burnAnim;
	private AnimationState zapAnim;
	private AnimationState ashAnim;
	private AnimationState attackAnim;
	private AnimationState victoryAnim;
	
	//ANIMATION STATES//
	
	public float playerDistance;
	public float AIDistance;
	
	public Int32 tempRandom;
	
	public void Awake()
	{
	}
	
	public void Update()
	{
	}
	
	public void dealDamage(Int32 damage, Int32 damagetype)
	{
	}
	
	public void textureInit()
	{
	}
}
