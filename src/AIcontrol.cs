/*
 * Stores the inspector-set tuning, references, animation names and state for the AI-controlled
 * character. ZombieScript reads its transform and health to decide whether to target it, and
 * subtracts attack damage from health directly.
 */
using System;
using UnityEngine;

[Serializable]
public class AIcontrol : MonoBehaviour
{
	public Transform shellReference;
	
	public float minimumDistance = 3;
	
	public float minMoveWait = 1;
	public float maxMoveWait = 5;
	
	public float minDesiredDistance = 20.0f;
	public float maxDesiredDistance = 40.0f;
	public float runSpeed;
	
	
	
	public float shootingRange = 20;
	public float maxShootDelay = 2;
	
	public float speedMod;
	
	private int movementTarget = 0;
	
	public Playercontrol playerScript;
	public Transform playerTransform;
	
	/// <summary>
	/// ZombieScript stops targeting this character once health is zero or below, or once its
	/// GameObject is inactive.
	/// </summary>
	public int health = 100;
	
	
	
	public Transform myTransform;
	public Animation myAnimation;
	public Renderer myRenderer;
	
	public Renderer clownHair;
	public Renderer bandana;
	public Renderer goredana;
	
	public int animset;
	
	public int soundToggler2 = 0;
	
	public String runString;
	public String idleString;
	public String fireString;
	public String runningfireString;
	
	public int AIState = 1;
	
	public AnimationState pingAnim;
	
	public Texture2D aliveTexture;
	public Texture2D deadTexture;
	
	private float playerDistance;
	
	public float moveDelay;
	public float shootDelay;
	
	
	
	private ZombieScript victimScript;
	private Transform tempParticleTransform;
	
	private Int32 randomRoll;
	private Int32 randomGun;
	
	private Transform temp;
	
	public void Awake()
	{
	}

	public void Update()
	{
	}
	
	public void AI()
	{
	}

	public void generateAI()
	{
	}
	
	public void initAnim()
	{
	}
}
