/*
 * Drives one zombie. Awake caches its components, the player script and the AI character, and
 * binds the animation fields. Each Update then runs in order: airborne motion, despawn to the pen,
 * death or stun waiting, and finally chasing and attacking whichever of player and AI character is
 * nearer. dealDamage applies hits and, on a kill, uses the damage type to pick the death
 * animation, texture and gore effect, and to pay the kill reward.
 */
using System;
using System.Linq;
using System.Reflection;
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
		myTransform = transform;
		myAnimation = GetComponent<Animation>();
		myRenderer = GetComponent<Renderer>();
		myScript = this;
		playerScript = FindObjectOfType<Playercontrol>();
		playerTransform = playerScript.transform;
		AIScript = playerScript.AIScript;
		AITransform = AIScript.transform;
		// Every private AnimationState field is filled from the Animation clip whose name equals
		// the field name. Renaming such a field therefore also needs a clip renamed to match.
		foreach (var f in GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(f => f.FieldType == typeof(AnimationState))) f.SetValue(this, myAnimation[f.Name]);
	}
	
	public void Update()
	{
		// While above ground or still rising, the zombie flies along an arc: sideways at 150 times
		// airDirection and upward at airVelocity, which drops by 600 per second. All other logic
		// waits until it lands.
		if (myTransform.position.y > 0 || airVelocity > 0)
		{
			myTransform.position += new Vector3(airDirection * 150, airVelocity, 0) * Time.deltaTime;
			airVelocity -= 600 * Time.deltaTime;
			return;
		}
		if (health <= 0) deathCounter += Time.deltaTime;
		playerDistance = Math.Abs(playerTransform.position.x - myTransform.position.x);
		// A zombie dead for over three seconds, or farther than despawnRange from the player, is
		// deactivated. It is then parked at the pen slot matching its index in
		// playerScript.zombieScripts.
		if (health <= 0 && deathCounter > 3 || playerDistance > despawnRange)
		{
			gameObject.active = false;
			myTransform.position = playerScript.zombiePen[Array.IndexOf(playerScript.zombieScripts, myScript)].position;
			return;
		}
		// Short-circuiting means zapTimer only counts down after stunTimer has run out. While dead
		// or stunned or zapped, the zombie only plays emerge, and only if it is still underground.
		if (health <= 0 || (stunTimer -= Time.deltaTime) > 0 || (zapTimer -= Time.deltaTime) > 0)
		{
			if (underground) myAnimation.Play(emerge.name);
			return;
		}
		underground = false;
		// If the AI character is inactive or dead, AIDistance equals playerDistance. Because the
		// comparison is strict, the player is then the target.
		AIDistance = AIScript.gameObject.active && AIScript.health > 0 ? Math.Abs(AITransform.position.x - myTransform.position.x) : playerDistance;
		var target = AIDistance < playerDistance ? AITransform : playerTransform;
		// Facing is kept in localScale.x as -1 or 1, and the walk step below reuses it as the
		// direction of motion.
		myTransform.localScale = new Vector3(target.position.x < myTransform.position.x ? -1 : 1, 1, 1);
		if (playerScript.health <= 0) myAnimation.CrossFade(victoryAnim.name);
		else if (Math.Min(AIDistance, playerDistance) > 20)
		{
			// Reached only while the nearer of the two targets is more than 20 units away.
			myTransform.position += new Vector3(myTransform.localScale.x * moveSpeed * Time.deltaTime, 0, 0);
			myAnimation.CrossFade(walk.name);
		}
		else if ((attackCooldown -= Time.deltaTime) <= 0)
		{
			// attackCooldown only counts down while in range. At zero it resets to attackDelay and
			// one hit lands on the chosen target.
			attackCooldown = attackDelay;
			myAnimation.Play(attackAnim.name);
			if (target == playerTransform) playerScript.takeDamage(attackPower);
			else AIScript.health -= attackPower;
		}
	}
	
	public void dealDamage(Int32 damage, Int32 damagetype)
	{
		// Dead zombies ignore further hits, so the kill reward and death effects happen once.
		if (health <= 0) return;
		myAnimation.Play(new[]{ping1, ping2, ping3, ping4}[UnityEngine.Random.Range(0, 4)].name);
		health -= damage;
		// Type 5 zaps for 0.3 s and type 6 stuns for 0.5 s. Any other hit clears both timers.
		zapTimer = damagetype == 5 ? 0.3f : 0;
		stunTimer = damagetype == 6 ? 0.5f : 0;
		if (health > 0) return;
		deathCounter = 0;
		// The body is knocked away from the player, leftward (-1) when the zombie is left of them.
		airDirection = myTransform.position.x < playerTransform.position.x ? -1 : 1;
		// Only type 3 launches the body, with upward speed 300 that Update spends as an arc.
		airVelocity = damagetype == 3 ? 300 : 0;
		// damagetype indexes these seven-entry tables starting from 1. For example, type 4 plays
		// burnAnim and sets ashTexture, and spawns no effect because its action slot is null.
		// Values outside 1 to 7 raise an index exception.
		myAnimation.Play(new[]{headshot, splatterDeath, splatterDeath, burnAnim, zapAnim, decap, chainsawedAnim}[damagetype - 1].name);
		myRenderer.material.mainTexture = new[]{decapTexture, normalTexture, normalTexture, ashTexture, blueAshTexture, decapTexture, normalTexture}[damagetype - 1];
		new Action<Vector3, float>[]{playerScript.zombieHeadshot, playerScript.zombieGutshot, playerScript.goreBomb, null, null, playerScript.meleeSplat, playerScript.chainsawDeath}[damagetype - 1]?.Invoke(myTransform.position, airDirection);
		// For example, cashValue 10 with bonusCash 0.5 pays 15. The int cast drops any fraction.
		playerScript.cash += (int)(cashValue * (1 + playerScript.bonusCash));
		playerScript.zombiesKilled++;
		(UnityEngine.Random.Range(0, 2) == 0 ? playerScript.zombieDeath1Sound : playerScript.zombieDeath2Sound).Play();
	}
	
	public void textureInit()
	{
		// Restores the normal skin, replacing any death texture that dealDamage applied.
		myRenderer.material.mainTexture = normalTexture;
	}
}
