/*
 * Runs the player side of a touch-controlled side-scrolling zombie game. Each frame, Update reads
 * on-screen buttons from touches, moves and faces the player, fires or swings, spawns zombies from
 * a pool built once in Awake, and redraws the camera, debris particles and digit displays. Weapon
 * state lives in Int32 and Texture2D fields whose names join a weaponNames entry with "Tier",
 * "Ammo", "Texture" or "Price", reached by reflection through get, set and current. A run goes
 * gameStart, restartLevel, play, then exitSequence 1 (auto-run) and 2 (store and save), then
 * generateLevel and restartLevel again. Death restarts the level or, with no lives left, returns
 * to the menu.
 */
using System;
using System.Linq;
using UnityEngine;
using Array = UnityScript.Lang.Array;
using Random = UnityEngine.Random;

[Serializable]
public class Playercontrol : MonoBehaviour
{
	/// <summary>
	/// Counts down in annoyScreen. While it is positive the overlay renderer shows, and when it
	/// crosses zero returnToMenu runs. A level clear sets it to 5 only in demoMode.
	/// </summary>
	public float annoyScreenTimer;
	public Renderer annoyScreenRenderer;
	
	public bool spawnSurvivor = false;
	
	public Transform[] masterHouseList;
	
	public Int32 vehicleSpawnChance;
	
	public bool driving = false;
	public float gas = 20;
	public Transform vehicleFront;
	public Transform vehicleBack;
	
	public bool helicopter = false;
	
	public AIcontrol AIScript;
	public Transform AITransform;
	
	/// <summary>
	/// A melee press sets this to 0.2. Update keeps meleeing true while it is positive and lands
	/// the hit on the frame it drops to zero or below, so each press strikes once.
	/// </summary>
	public float meleeStrikeDelay = 0;
	
	public Int32 bonusMeleeDamage = 0;
	
	public Int32 critMod = 0;
	
	public float bonusBulletDamage = 0;
	public float bonusExplosiveDamage = 0;
	public float bonusChainsawDamage = 0;
	public float bonusSustainedDamage = 0;
	
	/// <summary>
	/// Multiplies incoming damage in takeDamage. switchSkin sets it to 0.5 for skin 5 and to 1
	/// otherwise, and gameStart calls switchSkin before play begins.
	/// </summary>
	public float damageIntake = 0;
	
	public Int32 bonusAmmoChance = 0;
	
	public float bonusCash = 0;
	
	private ZombieScript zombieBrainScript;
	
	private bool paused = false;
	
	private Int32 pauseButton;
	
	/// <summary>
	/// Copied from the "controls" preference, which toggles between 1 and 2. With 1, gameStart
	/// keeps the left movement button left of the red button; any other value swaps the two pairs.
	/// </summary>
	public Int32 controlScheme;
	
	public Renderer meleeWeaponRenderer;
	public Texture2D meleeWeapons1;
	public Texture2D meleeWeapons2;
	public AnimationState meleeAnim;
	
	public Int32 meleeButton;
	
	public bool meleeing = false;
	
	public Int32 difficulty;
	
	public Int32 startingLives;
	public Int32 lives;
	public Renderer livesRenderer;
	public Transform livesDisplay;
	
	private Int32 silentMode;
	
	public Transform pauseText;
	public Transform pauseFader;
	
	public bool godMode = false;
	
	public GameObject menuCamera;
	public GameObject menuFader;
	public TitleScreenManager menuScript;
	
	public bool demoMode = false;
	
	/// <summary>
	/// Also indexes fastZombieTable and slowZombieTable, so both need at least level + 1 entries.
	/// It is one of the saved fields.
	/// </summary>
	public Int32 level;
	public Int32 zombiesKilled;

	/// <summary>
	/// Chance from 0 to 1 that spawnZombies places a zombie at the right screen edge instead of the
	/// left.
	/// </summary>
	public float rightLeftBias;
	
	public float hidingBonus;
	
	/// <summary>
	/// Percent chance, compared with Random.Range(0, 100), that a spawnZombies2 tick produces an
	/// underground zombie.
	/// </summary>
	public float undergroundZombies;
	
	public float maxSpawnDelay;
	public float minSpawnDelay;
	public float spawnRateIncreasePerLevel = 0.25f;
	public float spawnRateRandomRange = 0.5f;
	
	public float minSpeed;
	public float speedIncreasePerLevel = 1;
	public float speedRandomRange = 1;
	
	public Int32 minValue;
	public Int32 valueIncreasePerLevel = 10;
	public float valueRandomRange = 5;
	
	public Int32 minHealth;
	public float healthIncreasePerLevel = 25;
	public float healthRandomRange = 25;
	
	public Int32 minAttack;
	public float attackIncreasePerLevel;
	
	public float minimumUndergroundDistance;
	
	public GameObject[] zombieList;
	
	public Transform[] dirtList;
	public Animation[] dirtAnimList;
	
	private Int32 whichDirt;
	
	public Transform[] zombiePen;
	
	/// <summary>
	/// Parallel to zombieObjects and zombiePen index by index, because all three are built from
	/// zombiePen in Awake.
	/// </summary>
	public ZombieScript[] zombieScripts;
	public Animation[] zombieAnims;
	public GameObject[] zombieObjects;
	/// <summary>
	/// Ring cursor into the zombie pool. spawnAt starts its search for an inactive zombie here.
	/// </summary>
	public Int32 nextZombie;
	
	/// <summary>
	/// Timer for edge spawns; spawnCooldown2 is an independent timer for underground spawns.
	/// </summary>
	public float spawnCooldown;
	public float spawnCooldown2;
	
	public Int32 cash = 0;
	private Int32 cashDisplayed;
	/// <summary>
	/// Last digit drawn in each of the six cash slots. showDigits skips a texture write when a
	/// slot's digit is unchanged.
	/// </summary>
	private Array lastUsedDigits = new Array(new Int32[]{1,2,3,4,5,6});
	
	public Transform dollarSign;
	public Transform healthBar1;
	public Transform healthBar2;
	
	public Int32 health;
	public Int32 maxHealth;
	private Int32 lastDisplayedHealth;
	private float healthBarFlash;
	
	public Transform wiper;
	public Wiper wiperScript;
	
	public GameObject fader;
	
	public Texture2D zombieTextureNormal1;
	public Texture2D zombieTextureNormal2;
	public Texture2D zombieTextureFast1;
	public Texture2D zombieTextureFast2;
	public Texture2D zombieTextureSlow1;
	public Texture2D zombieTextureSlow2;
	
	public Int32 playerSkin;
	
	public Texture2D playerMeleeTexture;
	
	public Texture2D pistolTexture1;
	public Texture2D pistolTexture2;
	public Texture2D pistolTexture3;
	public Texture2D shotgunTexture1;
	public Texture2D shotgunTexture2;
	public Texture2D shotgunTexture3;
	public Texture2D automaticTexture1;
	public Texture2D automaticTexture2;
	public Texture2D automaticTexture3;
	public Texture2D automaticTexture3b;
	public Texture2D explosiveTexture1;
	public Texture2D explosiveTexture2;
	public Texture2D explosiveTexture3;
	public Texture2D sustainedTexture1;
	public Texture2D sustainedTexture2;
	public Texture2D sustainedTexture3;
	public Texture2D deadTexture;
	
	public Transform deathScreen;
	
	public Texture2D[] hickSkin;
	public Texture2D[] ninjaSkin;
	public Texture2D[] clownSkin;
	public Texture2D[] goreSkin;
	public Texture2D[] copSkin;
	public Texture2D[] docSkin;
	public Texture2D[] workerSkin;
	
	public Renderer bandana;
	public Renderer clownHair;
	public Renderer goredana;
	
	public Transform zombiePrefab;
	
	public Int32 rightButton;
	public Int32 leftButton;
	public Int32 fireButton;
	
	public Int32 weaponButton;
	public Int32 doorButton;
	public Int32 storeButton;
	
	public Transform store;
	
	public Transform door;
	public Animation doorAnim;
	
	public bool indoors = false;
	public float houseTimer;
	
	public float runSpeed;
	private float playerSpeedMod;
	
	private bool chainsawingSomething = false;
	
	/// <summary>
	/// Same per-slot digit cache for the five ammo slots.
	/// </summary>
	private Array lastUsedAmmoDigits = new Array(new Int32[]{1,2,3,4,5});
	
	private bool weaponGreyOut = false;
	private Transform oversizedGunIcon;
	public Int32 ammoDisplayed;
	public Int32 pistolAmmo;
	public Int32 shotgunAmmo;
	public Int32 automaticAmmo = 0;
	public Int32 explosiveAmmo = 0;
	public Int32 sustainedAmmo = 0;
	
	public  Int32 weaponsOwned;
	/// <summary>
	/// Tier 0 means not owned, and weaponSwap skips such weapons. Tiers 1 to 3 index the damage,
	/// range and rate arrays as tier - 1.
	/// </summary>
	public Int32 pistolTier = 0;
	public Int32 shotgunTier = 0;
	public Int32 automaticTier = 0;
	public Int32 explosiveTier = 0;
	public Int32 sustainedTier = 0;
	public  Int32 meleeTier = 0;
	
	/// <summary>
	/// Indexed by tier - 1, so each damage, range and rate array needs three entries.
	/// </summary>
	public Int32[] pistolDamage;
	public Int32[] shotgunDamage;
	public Int32[] automaticDamage;
	public Int32[] explosiveDamage;
	public Int32[] sustainedDamage;
	public float[] sustainedRange;
	
	public float[] automaticROF;
	
	/// <summary>
	/// Ranges over 1 to 5 during play, indexing weaponNames, where index 0 is the melee name.
	/// </summary>
	public Int32 weapon;
	public Int32 animset;
	
	private float fireCooldown;
	
	public bool autofire = false;
	
	public Transform shellReference;
	
	private Transform myTransform;
	private Animation myAnimation;
	private Renderer myRenderer;
	
	public Transform cameraTransform;
	public Camera cameraCamera;
	
	public Transform UI;
	public Transform rightButtonGraphic;
	public Transform leftButtonGraphic;
	public Transform greenButtonGraphic;
	public Transform redButtonGraphic;
	
	/// <summary>
	/// Drives the explosion frame as explosionTimer * explosionSpeed. generateExplosion resets it
	/// to 0; restartLevel sets it to 1, which hides the explosion only if explosionSpeed is at
	/// least 5.
	/// </summary>
	private float explosionTimer;
	public float explosionSpeed;
	public Transform explosion;
	public Transform whiteFlash;
	public Renderer whiteFlashRenderer;
	public Renderer explosionRenderer;
	public Texture2D explosionTexture1;
	public Texture2D explosionTexture2;
	public Texture2D explosionTexture3;
	public Texture2D explosionTexture4;
	public Texture2D explosionTexture5;
	
	public Transform laserRoot;
	public Animation laserAnimation;
	
	public Transform shellCasingDepot;
	/// <summary>
	/// Each which* counter is a ring index into one child group of shellCasingDepot. gore reaches
	/// them by name, so these names must match gore's list.
	/// </summary>
	public Int32 whichShell;
	public Int32 whichShotty;
	public Int32 whichBlood;
	public Int32 whichBrain;
	public Int32 whichSpleen;
	public Int32 whichMeatPile;
	public Int32 whichPuddle;
	public Int32 whichLimb;
	public Int32 whichBonepile;
	public Int32 whichOrgan;
	public Int32 whichEyeball;
	/// <summary>
	/// Five parallel lists, one entry per flying particle. They are appended together in gore and
	/// removed together in animateParticles.
	/// </summary>
	public Array shells = new Array();
	public Array shellsX = new Array();
	public Array shellsY = new Array();
	public Array shellsSpin = new Array();
	public Array shellsMaterial = new Array();
	
	public Transform storeAnim1;
	public Transform storeAnim2;
	public Transform storeAnim3;
	public Transform storeAnim4;
	public Transform storeAnim5;
	public Transform storeAnim6;
	public Transform storeAnim7;
	
	public AudioSource weaponSwapSound;
	public AudioSource shotgun1Sound;
	public AudioSource shotgun2Sound;
	public AudioSource handgun1Sound;
	public AudioSource handgun1bSound;
	public AudioSource handgun2aSound;
	public AudioSource handgun2bSound;
	public AudioSource automatic1Sound;
	public AudioSource automatic1bSound;
	public AudioSource dryFireSound;
	public AudioSource zombieDeath1Sound;
	public AudioSource zombieDeath2Sound;
	public AudioSource door1Sound;
	public AudioSource moneySound;
	public AudioSource playerDeathSound;
	public AudioSource errorSound;
	public AudioSource punchSound1;
	public AudioSource punchSound2;
	public AudioSource minigun1Sound;
	public AudioSource explosionSound;
	public AudioSource splatSound;
	public AudioSource emergeSound;
	public AudioSource chainsawIdleSound;
	public AudioSource chainsawSound;
	public AudioSource decapSound;
	public AudioSource flamerStopSound;
	public AudioSource flamerLoopSound;
	public AudioSource flamerBurstSound;
	public AudioSource laserStopSound;
	public AudioSource laserLoopSound;
	public AudioSource laserBurstSound;
	public AudioSource deathOrganSound;
	public AudioSource swingSound;
	public AudioSource meleeHitSound;
	public AudioSource swordHitSound;
	public AudioSource engineStartSound;
	public AudioSource carDoorSound;
	public AudioSource engineLoopSound;
	public AudioSource peelOffSound;
	public AudioSource helicopterSound;
	public AudioSource heliTakeoffSound;
	
	private AnimationState idleAnim;
	private AnimationState runAnim;
	private AnimationState fireAnim;
	private AnimationState runningfireAnim;
	private AnimationState pingAnim;
	private AnimationState enterAnim;
	
	public Int32 soundToggler = 0;
	public Int32 soundToggler2;
	
	public AudioListener menuListener;
	public AudioListener myListener;
	public bool gameActive = false;
	
	private bool introSequence = false;
	
	/// <summary>
	/// 0 while playing, with position clamped to the level. 1 after reaching levelEnd: auto-run, no
	/// clamp. 2 once far enough out: store shown and gameplay skipped.
	/// </summary>
	public Int32 exitSequence = 0;
	
	public bool autoPilot = false;
	
	public Renderer levelClearTextRenderer;
	public Animation levelClearTextAnimation;
	
	/// <summary>
	/// Each *Reset field holds the previous frame's value for once(), which turns a held button
	/// into a single press.
	/// </summary>
	private Int32 fireButtonReset;
	private Int32 meleeButtonReset;
	private Int32 weaponButtonReset;
	private Int32 doorButtonReset;
	private Int32 storeButtonReset;
	
	private HouseScript houseScriptTemp;
	
	public GameObject levelTextObject;
	public Renderer levelTextRenderer;
	private Transform levelDigit1;
	private Transform levelDigit2;
	private Transform levelDigit3;
	public Transform level1;
	public Transform level2;
	public Transform level3;
	public Transform level4;
	public Transform level5;
	public Transform level6;
	public Transform level7;
	public Transform level8;
	public Transform level9;
	public Transform level0;
	
	public Int32[] fastZombieTable;
	public Int32[] slowZombieTable;
	private Int32 zombieTypeRoll;
	private Int32 zombieTypeLowBound;
	private Int32 zombieTypeHighBound;
	
	public Transform tempParticleTransform;

	private GameObject closestZombie;
	private float lastDistance;
	private float thisDistance;
	
	private ZombieScript otherScriptFireBullet;
	
	/// <summary>
	/// Shared between melee, fireBullet, hitAhead and generateExplosion. Whichever code last
	/// computed it supplies the value dealt, and Update overwrites it with melee damage every
	/// frame.
	/// </summary>
	private Int32 damage;
	private Int32 damageType;
	private float tempX;
	private float tempY;
	private float tempSpin;
	private Int32 tempMaterial;
	private Transform tempSpawn;
	
	private float angleCalc;
	
	public Transform sidewalk1;
	public Transform sidewalk2;
	
	private String cashString;
	private Int32 tempAmmo;
	private String ammoString;
	
	public Transform lootIconCash;
	public Transform lootIconPistol1;
	public Transform lootIconPistol2;
	public Transform lootIconPistol3;
	public Transform lootIconShotty1;
	public Transform lootIconShotty2;
	public Transform lootIconShotty3;
	public Transform lootIconAuto1;
	public Transform lootIconAuto2;
	public Transform lootIconAuto3;
	public Transform lootIconExplosive1;
	public Transform lootIconExplosive2;
	public Transform lootIconExplosive3;
	public Transform lootIconSustained1;
	public Transform lootIconSustained2;
	public Transform lootIconSustained3;
	
	public Transform animatedLootIcon;
	
	public Int32 housesWithCash;
	public Int32 houseCashBaseline;
	
	public Int32 houseCashScaling;
	public float houseCashRandomRange;
	
	public Int32 tier3AmmoChance;
	public Int32 tier2AmmoChance;
	public Int32 tier3MaxChance;
	public Int32 tier2MaxChance;
	public float tier3AdjustmentPerLevel = 0.5f;
	public float tier2AdjustmentPerLevel = 0.5f;
	
	public float houseMinSpace;
	public float houseMaxSpace;
	
	public Int32 housesPerLevel;
	
	public Transform housePrefab1;
	public Transform housePrefab2;
	public Transform housePrefab3;
	public Transform housePrefab4;
	
	public Transform levelStart;
	public Transform levelEnd;
	
	private Transform houseSpawn;
	private Transform houseType;
	
	public Transform carPrefab;
	public Transform plowPrefab;
	public Transform emsPrefab;
	public Transform heliPrefab;
	
	public Transform ammoText1;
	public Transform ammoText2;
	public Transform ammoText3;
	public Transform ammoText4;
	public Transform ammoText5;
	
	public Int32 pistol2Price;
	public Int32 pistol3Price;
	public Int32 shotgun1Price;
	public Int32 shotgun2Price;
	public Int32 shotgun3Price;
	public Int32 automatic1Price;
	public Int32 automatic2Price;
	public Int32 automatic3Price;
	public Int32 explosive1Price;
	public Int32 explosive2Price;
	public Int32 explosive3Price;
	public Int32 sustained1Price;
	public Int32 sustained2Price;
	public Int32 sustained3Price;
	public Int32 melee2Price;
	public Int32 melee3Price;
	public Int32 medicPrice;
	
	public Transform menuScreen;
	
	public Transform balloon1;
	public Transform balloon2;
	public Transform balloon3;
	public Transform balloon4;
	public Transform balloon5;
	public Transform balloon6;
	public Transform balloon7;
	public Transform balloon8;
	public Transform balloon9;
	public Transform balloon10;
	public Transform balloon11;
	
	private ZombieScript deleteAllZombiesTemp;
	
	public void Awake()
	{
		myTransform = transform;
		myAnimation = GetComponent<Animation>();
		myRenderer = GetComponent<Renderer>();
		oversizedGunIcon = UI.GetChild(0);
		// Builds one zombie per pen transform, so the pool size equals zombiePen.Length.
		zombieObjects = zombiePen.Select(pen => Instantiate(zombiePrefab, pen.position, Quaternion.identity).gameObject).ToArray();
		zombieScripts = zombieObjects.Select(z => z.GetComponent<ZombieScript>()).ToArray();
		// Parks and deactivates the new zombies and empties zombieList before any play.
		deleteAllZombies();
		// Overwrites the saved fields from PlayerPrefs, falling back to each field's current value
		// when a key is absent.
		load();
	}
	
	//GAME START//
	//GAME START//
	//GAME START//
	//GAME START//
	//GAME START//
	public void gameStart()
	{
		interpretDifficulty();
		lives = startingLives;
		switchSkin(menuScript.characterSelect);
		// The tuple swaps left with red and right with green whenever the layout disagrees with
		// controlScheme. Applying it twice restores the original layout.
		if ((leftButtonGraphic.localPosition.x < redButtonGraphic.localPosition.x) != (controlScheme == 1)) (leftButtonGraphic.localPosition, rightButtonGraphic.localPosition, redButtonGraphic.localPosition, greenButtonGraphic.localPosition) = (redButtonGraphic.localPosition, greenButtonGraphic.localPosition, leftButtonGraphic.localPosition, rightButtonGraphic.localPosition);
		// Starting level 0 builds the tutorial; any other level builds a normal level.
		if ((level = menuScript.startingLevel) == 0) generateTutorialLevel(); else generateLevel();
		restartLevel();
		gameActive = true;
	}
	
	//GAME START//
	//GAME START//
	//GAME START//
	//GAME START//
	//GAME START//
	
	public void initializeWeapon()
	{
		// Example: weapon 2 at tier 3 reads the field "shotgunTexture3". animset follows weapon so
		// the animation clip names match.
		myRenderer.material.mainTexture = (Texture2D)GetType().GetField(weaponNames[animset = weapon] + "Texture" + current("Tier")).GetValue(this);
		// The automatic weapon (3) and the sustained weapon (5) fire while the button is held; the
		// others fire only on a fresh press.
		autofire = weapon == 3 || weapon == 5;
		laserRoot.gameObject.active = weapon == 5 && sustainedTier == 3;
		// The icon texture is a strip of tenths, so weapon 3 shifts it by 0.3.
		oversizedGunIcon.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(weapon * 0.1f, 0);
		updateAnimationReferences();
		ammoDisplay();
	}
	
	public void Update()
	{
		annoyScreen();
		// Toggles pause on the frame a touch first lands near pauseText. A time scale of 0 zeroes
		// deltaTime, which freezes the timers.
		if (gameActive && once(pressed(pauseText), ref pauseButton)) Time.timeScale = (paused = !paused) ? 0 : 1;
		// During the store phase, input counts only on a frame where the touch count rises, so one
		// tap buys at most once.
		if (gameActive && exitSequence == 2 && once(Input.touchCount, ref storeButtonReset))
		{
			foreach (var icon in storeIcons) if (pressed(icon) == 1) buyStuff(icon);
			if (pressed(store) == 1)
			{
				generateLevel();
				restartLevel();
			}
		}
		// Everything below is gameplay and is skipped while paused, in the store, or outside a
		// game.
		if (!gameActive || paused || exitSequence == 2) return;
		rightButton = pressed(rightButtonGraphic);
		leftButton = pressed(leftButtonGraphic);
		fireButton = pressed(greenButtonGraphic);
		meleeButton = pressed(redButtonGraphic);
		weaponButton = pressed(oversizedGunIcon);
		// Autopilot overwrites the buttons just read, so the player cannot steer during the intro
		// or the exit run.
		if (introSequence || exitSequence == 1) autoPilotScript();
		// The sign of localScale.x is the facing direction, +1 or -1. zombiesAhead, explosions and
		// shell ejection read it.
		if (rightButton != leftButton) myTransform.localScale = new Vector3(rightButton - leftButton, 1, 1);
		myAnimation.CrossFade((rightButton == leftButton ? idleAnim : runAnim).name);
		// Example: runSpeed 200, deltaTime 0.02 and right held gives a step of +4 units.
		tempX = myTransform.position.x + (rightButton - leftButton) * runSpeed * Time.deltaTime;
		// The clamp applies only in exitSequence 0, so the exit run can carry the player past
		// levelEnd.
		myTransform.position = new Vector3(exitSequence == 0 ? Math.Clamp(tempX, levelStart.position.x, levelEnd.position.x) : tempX, myTransform.position.y, 0);
		// The non-short-circuit & makes once() run even during cooldown. That keeps
		// fireButtonReset tracking the button, so a press held through the cooldown does not fire
		// later as a new press.
		if ((fireCooldown -= Time.deltaTime) <= 0 & (autofire ? fireButton == 1 : once(fireButton, ref fireButtonReset))) fireBullet();
		if (once(meleeButton, ref meleeButtonReset)) meleeStrikeDelay = 0.2f;
		if (meleeing = meleeStrikeDelay > 0) myAnimation.Play(meleeAnim.name);
		// Example: meleeTier 2 with bonus 20 gives 100. Tier 3 with bonusChainsawDamage 1 gives
		// (120 + bonus) * 2.
		damage = (int)((40 * meleeTier + bonusMeleeDamage) * (meleeTier == 3 ? 1 + bonusChainsawDamage : 1));
		// The hit reaches 60 units ahead, with hit type 7 for the tier-3 melee and 6 otherwise.
		// chainsawingSomething is true only for tier 3 with at least one victim.
		if (meleeing && (meleeStrikeDelay -= Time.deltaTime) <= 0) chainsawingSomething = hitAhead(60, meleeTier == 3 ? 7 : 6) && meleeTier == 3;
		// Requests the next weapon in a cycle: 5 wraps to 1.
		if (once(weaponButton, ref weaponButtonReset)) weaponSwap(weapon % 5 + 1);
		if (exitSequence == 0 && myTransform.position.x >= levelEnd.position.x) exitSequence = 1;
		// Compares a world-space distance with the screen width in pixels.
		if (exitSequence == 1 && Vector3.Distance(myTransform.position, levelEnd.position) > Screen.width)
		{
			exitSequence = 2;
			level++;
			levelClearTextRenderer.enabled = true;
			deleteAllZombies();
			save();
			mainMenuScores();
			generateStore();
			// In demoMode the game stops here and the overlay timer later returns to the menu.
			annoyScreenTimer = demoMode ? 5 : 0;
			gameActive = !demoMode;
		}
		spawnZombies();
		spawnZombies2();
		updateZombieList();
		// Example: explosionSpeed 10 and a timer of 0.25 give frame 2 (the third texture). The
		// white flash shows only on frame 0, and from frame 5 on the explosion is hidden.
		tempMaterial = (int)((explosionTimer += Time.deltaTime) * explosionSpeed);
		explosionRenderer.enabled = tempMaterial < 5;
		whiteFlashRenderer.enabled = tempMaterial < 1;
		explosionRenderer.material.mainTexture = new[]{explosionTexture1, explosionTexture2, explosionTexture3, explosionTexture4, explosionTexture5}[Math.Min(tempMaterial, 4)];
		animateParticles();
		cameraAnimation();
		endlessSidewalk();
		healthBar();
		cashDisplay();
		ammoDisplay();
	}
	
	public void autoPilotScript()
	{
		leftButton = fireButton = meleeButton = weaponButton = doorButton = 0;
		rightButton = 1;
		// introSequence stays true only while the wiper is still running; once it clears it stays
		// false until restartLevel.
		autoPilot = (introSequence = introSequence && wiperScript.wipeType > 0) || exitSequence == 1;
	}
	
	public void takeDamage(Int32 howMuchDamage)
	{
		if (godMode || indoors || health <= 0) return;
		// Example: 20 damage with damageIntake 0.5 removes 10 health.
		health -= (int)(howMuchDamage * damageIntake);
		myAnimation.Play(pingAnim.name);
		if (health > 0) return;
		myRenderer.material.mainTexture = deadTexture;
		playerDeathSound.Play();
		// The death screen shows only when this death leaves fewer than one life.
		deathScreen.gameObject.active = --lives < 1;
		if (lives > 0) restartLevel(); else returnToMenu();
	}
	
	public void returnToMenu()
	{
		save();
		mainMenuScores();
		deleteAllZombies();
		// The chained assignment sets every target to false.
		AIScript.gameObject.active = gameActive = myListener.enabled = cameraCamera.gameObject.active = menuScript.loaded = false;
		menuCamera.active = menuListener.enabled = true;
	}
	
	public void restartLevel()
	{
		deleteAllZombies();
		health = maxHealth;
		myTransform.position = levelStart.position;
		exitSequence = 0;
		levelClearTextRenderer.enabled = store.gameObject.active = false;
		explosionTimer = 1;
		wiper.localPosition = new Vector3(0, 0, 0);
		wiperScript.wipeType = 2;
		introSequence = true;
		initializeWeapon();
	}
	
	public void advanceNextZombie()
	{
		nextZombie = (nextZombie + 1) % zombieObjects.Length;
	}
	
	public void spawnZombies()
	{
		if ((spawnCooldown -= Time.deltaTime) > 0) return;
		// Example: a base draw of 3, level 4 at 0.25 per level and a jitter of +0.3 give 2.3
		// seconds. The result never drops below 0.2.
		spawnCooldown = Math.Max(0.2f, Random.Range(minSpawnDelay, maxSpawnDelay) - level * spawnRateIncreasePerLevel + Random.Range(-spawnRateRandomRange, spawnRateRandomRange));
		// Places the zombie 20 units past the left or right half screen width from the camera.
		spawnAt(cameraTransform.position.x + (Random.Range(0f, 1f) < rightLeftBias ? 1 : -1) * (Screen.width / 2 + 20));
	}
	
	public void assignZombieValues(Int32 theZombie)
	{
		var z = zombieScripts[theZombie];
		zombieTypeRoll = Random.Range(0, 100);
		// The roll is 0 to 99. Fast is checked first, then the top slowTable[level] values mean
		// slow. Example: fast 20 and slow 10 make roll 15 fast, 95 slow and 50 normal.
		Int32 type = zombieTypeRoll < fastZombieTable[level] ? 1 : zombieTypeRoll >= 100 - slowZombieTable[level] ? 2 : 0;
		// Speed multipliers by type: normal 1, fast 2, slow 0.5. Slow zombies also get double
		// health below.
		z.moveSpeed = (minSpeed + level * speedIncreasePerLevel + Random.Range(0, speedRandomRange)) * new[]{1, 2, 0.5f}[type];
		z.health = (int)((minHealth + level * healthIncreasePerLevel + Random.Range(0, healthRandomRange)) * (type == 2 ? 2 : 1));
		z.cashValue = (int)(minValue + level * valueIncreasePerLevel + Random.Range(0, valueRandomRange));
		z.attackPower = (int)(minAttack + level * attackIncreasePerLevel);
		z.stunTimer = z.zapTimer = z.attackCooldown = 0;
		// Each type has two textures; the integer Random.Range(0, 2) picks 0 or 1 within that
		// pair.
		z.normalTexture = new[]{zombieTextureNormal1, zombieTextureNormal2, zombieTextureFast1, zombieTextureFast2, zombieTextureSlow1, zombieTextureSlow2}[type * 2 + Random.Range(0, 2)];
		z.textureInit();
	}

	public void spawnZombies2()
	{
		if ((spawnCooldown2 -= Time.deltaTime) > 0) return;
		spawnCooldown2 = Random.Range(minSpawnDelay, maxSpawnDelay);
		// Underground zombies appear between minimumUndergroundDistance and half a screen width
		// from the player, on a random side. A null means no spawn, because either the roll failed
		// or the pool is full.
		var z = Random.Range(0, 100) < undergroundZombies ? spawnAt(myTransform.position.x + Random.Range(minimumUndergroundDistance, Screen.width / 2) * (Random.Range(0, 2) * 2 - 1)) : null;
		if (z == null) return;
		z.underground = true;
		// The stun holds the zombie still while the dirt animation plays at its spot.
		z.stunTimer = 1.5f;
		dirtList[whichDirt].position = z.transform.position;
		dirtAnimList[whichDirt].Play("dirt");
		whichDirt = (whichDirt + 1) % dirtList.Length;
		emergeSound.Play();
	}
	
	public void fireBullet()
	{
		Int32 tier = current("Tier");
		tempAmmo = current("Ammo");
		// The automatic weapon's cooldown comes from automaticROF by tier; the others use a fixed
		// delay per weapon index.
		fireCooldown = weapon == 3 ? automaticROF[tier - 1] : new[]{0, 0.3f, 0.7f, 0, 1, 0.1f}[weapon];
		(weapon > 1 && tempAmmo <= 0 ? dryFireSound : new[]{null, handgun1Sound, shotgun1Sound, automatic1Sound, handgun2aSound, flamerBurstSound}[weapon]).Play();
		// The check reads the value before the decrement, so the last round still fires. The
		// pistol never spends ammo.
		if (weapon > 1 && tempAmmo-- <= 0) return;
		if (weapon > 1) set(weaponNames[weapon] + "Ammo", tempAmmo);
		// Example: shotgun damage 50 with bonusBulletDamage 0.25 gives 62. A critical hit doubles
		// the product before truncation, giving 125.
		damage = (int)(new[]{null, pistolDamage, shotgunDamage, automaticDamage, explosiveDamage, sustainedDamage}[weapon][tier - 1] * (1 + (weapon < 4 ? bonusBulletDamage : weapon == 4 ? bonusExplosiveDamage : bonusSustainedDamage)) * (Random.Range(0, 100) < critMod ? 2 : 1));
		// The explosive reaches 300 units; other weapons reach half the screen width. Targets come
		// nearest first.
		closestZombie = zombiesAhead(weapon == 4 ? 300 : Screen.width / 2).FirstOrDefault();
		if (weapon == 2) hitAhead(120, 2);
		else if (weapon == 5) hitAhead(sustainedRange[tier - 1], tier == 3 ? 5 : 4);
		else if (weapon == 4) generateExplosion(closestZombie?.transform.position ?? myTransform.position + new Vector3(300 * myTransform.localScale.x, 0, 0), 80);
		else closestZombie?.GetComponent<ZombieScript>().dealDamage(damage, 1);
		myAnimation.Play(fireAnim.name);
		// Weapons 1 to 3 eject a casing opposite to the facing direction; the shotgun uses debris
		// group 1.
		if (weapon < 4) gore(shellReference.position, -myTransform.localScale.x, weapon == 2 ? 1 : 0);
	}
	
	public void animateParticles()
	{
		// Iterates backwards so RemoveAt does not skip the next particle. A particle that reaches
		// the ground stops being tracked and stays where it landed until its ring slot is reused.
		for (int i = shells.length - 1; i >= 0; i--)
		{
			tempParticleTransform = (Transform)shells[i];
			// Gravity of 600 units per second squared on the particle's vertical speed.
			shellsY[i] = (float)shellsY[i] - 600 * Time.deltaTime;
			tempParticleTransform.position += new Vector3((float)shellsX[i], (float)shellsY[i], 0) * Time.deltaTime;
			tempParticleTransform.eulerAngles += new Vector3(0, 0, (float)shellsSpin[i] * Time.deltaTime);
			if (tempParticleTransform.position.y <= 0) foreach (var list in new[]{shells, shellsX, shellsY, shellsSpin, shellsMaterial}) list.RemoveAt(i);
		}
	}
	
	public void cameraAnimation()
	{
		cameraTransform.position = new Vector3(myTransform.position.x, cameraTransform.position.y, 0);
	}
	
	public void endlessSidewalk()
	{
		// A piece drifting more than a screen width from the camera jumps two widths back toward
		// it. Example: an offset of 1.1W becomes -0.9W, so two pieces cover the view endlessly.
		foreach (var sidewalk in new[]{sidewalk1, sidewalk2}) if (Math.Abs(tempX = sidewalk.position.x - cameraTransform.position.x) > Screen.width) sidewalk.position -= new Vector3(Math.Sign(tempX) * 2 * Screen.width, 0, 0);
	}
	
	public void zombieHeadshot(Vector3 whatPosition, float whatDirection)
	{
		// The numbers are debris group indices into gore's counter list and shellCasingDepot's
		// children.
		gore(whatPosition, whatDirection, 2, 3, 10);
		splatSound.Play();
	}
	
	public void meleeSplat(Vector3 whatPosition, float whatDirection)
	{
		gore(whatPosition, whatDirection, 2, 7);
		splatSound.Play();
	}
	
	public void goreBomb(Vector3 whatPosition, float whatDirection)
	{
		gore(whatPosition, whatDirection, 2, 5, 7, 8, 9);
		deathOrganSound.Play();
	}
	
	public void zombieGutshot(Vector3 whatPosition, float whatDirection)
	{
		gore(whatPosition, whatDirection, 2, 4, 6);
		splatSound.Play();
	}
	
	public void chainsawDeath(Vector3 whatPosition, float whatDirection)
	{
		gore(whatPosition, whatDirection, 2, 7, 9);
		decapSound.Play();
	}
	
	public void healthBar()
	{
		// Any change in health restarts a 0.5-second flash of the second bar.
		healthBarFlash = health != lastDisplayedHealth ? 0.5f : healthBarFlash - Time.deltaTime;
		lastDisplayedHealth = health;
		healthBar1.localScale = new Vector3(Math.Max(0, health) / (float)maxHealth, 1, 1);
		healthBar2.gameObject.active = healthBarFlash > 0;
		livesRenderer.material.mainTextureOffset = new Vector2(lives * 0.1f, 0);
	}
	
	public void cashDisplay()
	{
		if (cashDisplayed < cash) moneySound.Play();
		// Example: a gap of 1000 adds 100 this frame, and the step is never below 1. Math.Min
		// keeps the display from overshooting and snaps it straight down when cash drops.
		cashDisplayed = Math.Min(cash, cashDisplayed + Math.Max(1, (cash - cashDisplayed) / 10));
		showDigits(cashDisplayed, lastUsedDigits, Enumerable.Range(0, 6).Select(dollarSign.GetChild).ToArray());
	}
	
	public void ammoDisplay()
	{
		ammoDisplayed = current("Ammo");
		// A non-pistol weapon with no ammo shows its icon at half alpha.
		oversizedGunIcon.GetComponent<Renderer>().material.color = new Color(1, 1, 1, (weaponGreyOut = weapon > 1 && ammoDisplayed == 0) ? 0.5f : 1);
		showDigits(ammoDisplayed, lastUsedAmmoDigits, ammoText1, ammoText2, ammoText3, ammoText4, ammoText5);
	}
	
	public void weaponSwap(Int32 requestedWeapon)
	{
		// Tries the requested weapon, then the next ones in cycle order, and stops at the first
		// weapon that is owned and either is the pistol or has ammo. Example: a request for 4
		// tries 4, 5, 1, 2, 3. If none qualifies, weapon is left at the last one tried.
		for (int i = 0; i < 5; i++) if (get(weaponNames[weapon = (requestedWeapon + i - 1) % 5 + 1] + "Tier") > 0 && (weapon == 1 || current("Ammo") > 0)) break;
		weaponSwapSound.Play();
		initializeWeapon();
	}
	
	public void updateZombieList()
	{
		// Only active zombies with positive health count as targets for firing, melee and
		// explosions.
		zombieList = zombieObjects.Where(z => z.active && z.GetComponent<ZombieScript>().health > 0).ToArray();
	}
	
	public void lootHouse(HouseScript theHouse)
	{
	}
	
	public void animateLootIcons()
	{
	}
	
	public void generateLevel()
	{
	}
	
	public void generateTutorialLevel()
	{
	}
	
	public void generateStore()
	{
		store.gameObject.active = true;
		updateStore();
	}
	
	public void updateStore()
	{
		cashDisplayed = cash;
		cashDisplay();
		ammoDisplay();
	}
	
	public void save()
	{
		// Writes each saved field as an Int32 preference under its own field name.
		foreach (var f in saved) PlayerPrefs.SetInt(f, get(f));
	}
	
	public void load()
	{
		foreach (var f in saved) set(f, PlayerPrefs.GetInt(f, get(f)));
	}

	public void buyStuff(Transform icon)
	{
		// Icon indices 0 to 4 map to pistol through sustained, 5 to melee and 6 to the medic.
		Int32 item = System.Array.IndexOf(storeIcons, icon);
		String name = weaponNames[(item + 1) % 6];
		Int32 next = get(name + "Tier") + 1;
		// A weapon already at tier 3 gets a price of cash + 1, so the purchase is always refused.
		// Otherwise the price field is named like "shotgun2Price".
		Int32 price = item == 6 ? medicPrice : next > 3 ? cash + 1 : get(name + next + "Price");
		(price > cash ? errorSound : moneySound).Play();
		if (price > cash) return;
		cash -= price;
		if (item == 6) health = maxHealth; else set(name + "Tier", next);
		updateStore();
	}

	public void generateExplosion(Vector3 position, float radius)
	{
		explosion.position = whiteFlash.position = position;
		explosionTimer = 0;
		explosionSound.Play();
		// Hits every target within the radius with hit type 3, using the damage last computed in
		// fireBullet.
		foreach (var z in zombieList) if (Vector3.Distance(z.transform.position, position) < radius) z.GetComponent<ZombieScript>().dealDamage(damage, 3);
	}
	
	public void mainMenuScores()
	{
		PlayerPrefs.SetInt("highestLevel", Math.Max(level, PlayerPrefs.GetInt("highestLevel")));
		// Adds this run's kills to the stored total, then clears the counter so the same kills are
		// not counted twice.
		PlayerPrefs.SetInt("kills", PlayerPrefs.GetInt("kills") + zombiesKilled);
		zombiesKilled = 0;
	}

	public void deleteAllZombies()
	{
		// zombiePen must have at least as many entries as zombieObjects.
		for (int i = 0; i < zombieObjects.Length; i++) zombieObjects[i].transform.position = zombiePen[i].position;
		foreach (var z in zombieObjects) z.active = false;
		zombieList = new GameObject[0];
	}

	public void interpretDifficulty()
	{
		difficulty = PlayerPrefs.GetInt("difficulty");
		startingLives = PlayerPrefs.GetInt("lives");
		// Example: difficulty 2 gives delays of 1 to 3, minimum health 150 and minimum attack 15.
		minSpawnDelay = 2 - difficulty * 0.5f;
		maxSpawnDelay = 5 - difficulty;
		minHealth = 60 + difficulty * 45;
		minAttack = 5 + difficulty * 5;
	}
	
	public void updateAnimationReferences()
	{
		// Clip names join a base name with a number, such as "idle3" or "melee2", and each must
		// exist on the Animation.
		idleAnim = myAnimation["idle" + animset];
		runAnim = myAnimation["run" + animset];
		fireAnim = myAnimation["fire" + animset];
		runningfireAnim = myAnimation["runningfire" + animset];
		pingAnim = myAnimation["ping" + animset];
		enterAnim = myAnimation["enter" + animset];
		meleeAnim = myAnimation["melee" + meleeTier];
	}
	
	public void switchSkin(Int32 whichSkin)
	{
		var skin = new[]{hickSkin, ninjaSkin, clownSkin, goreSkin, copSkin, docSkin, workerSkin}[playerSkin = whichSkin];
		// Takes the fields that follow playerMeleeTexture in the order GetFields returns them, so
		// the entries of each skin array must line up with those fields.
		var textures = GetType().GetFields().SkipWhile(f => f.Name != "playerMeleeTexture").Take(skin.Length).ToArray();
		for (int i = 0; i < skin.Length; i++) textures[i].SetValue(this, skin[i]);
		bandana.enabled = whichSkin == 1;
		clownHair.enabled = whichSkin == 2;
		goredana.enabled = whichSkin == 3;
		// Each skin index grants one bonus and resets the others, so switching skins never stacks
		// them.
		bonusBulletDamage = whichSkin == 0 ? 0.25f : 0;
		bonusMeleeDamage = critMod = whichSkin == 1 ? 20 : 0;
		bonusCash = whichSkin == 2 ? 0.5f : 0;
		bonusChainsawDamage = whichSkin == 3 ? 1 : 0;
		bonusAmmoChance = whichSkin == 4 ? 50 : 0;
		damageIntake = whichSkin == 5 ? 0.5f : 1;
		bonusExplosiveDamage = bonusSustainedDamage = whichSkin == 6 ? 0.5f : 0;
	}
	
	public void animateCar()
	{
	}
	
	public void ejectFromCar()
	{
	}
	
	public void annoyScreen()
	{
		annoyScreenRenderer.enabled = annoyScreenTimer > 0;
		if (annoyScreenTimer > 0 && (annoyScreenTimer -= Time.deltaTime) <= 0) returnToMenu();
	}

	private static String[] weaponNames = {"melee", "pistol", "shotgun", "automatic", "explosive", "sustained"};
	/// <summary>
	/// Holds "level", "cash" and "meleeTier", plus Tier and Ammo names for each of the five
	/// weapons, such as "pistolTier" and "pistolAmmo".
	/// </summary>
	private static String[] saved = new[]{"level", "cash", "meleeTier"}.Concat(weaponNames.Skip(1).SelectMany(w => new[]{w + "Tier", w + "Ammo"})).ToArray();
	
	/// <summary>
	/// Reflection by name: the field must be public and hold an Int32.
	/// </summary>
	private Int32 get(String field) => (Int32)GetType().GetField(field).GetValue(this);
	private void set(String field, Int32 value) => GetType().GetField(field).SetValue(this, value);
	private Int32 current(String field) => get(weaponNames[weapon] + field);
	
	private Transform[] storeIcons => new[]{storeAnim1, storeAnim2, storeAnim3, storeAnim4, storeAnim5, storeAnim6, storeAnim7};
	
	/// <summary>
	/// Returns 1 if any touch is within 6 pixels of the button's screen position, else 0.
	/// </summary>
	private Int32 pressed(Transform button) => Enumerable.Range(0, Input.touchCount).Any(i => Vector3.Distance(Camera.main.WorldToScreenPoint(button.position), Input.GetTouch(i).position) < 6) ? 1 : 0;
	
	/// <summary>
	/// Compares the old value with the new one before storing it, so it is true only when the value
	/// rises. Example: 0 then 1 is true, 1 then 1 is false.
	/// </summary>
	private bool once(Int32 button, ref Int32 reset) => reset < (reset = button);
	
	/// <summary>
	/// The window is reach units wide, starting at the player and extending in the facing
	/// direction. Example: at x = 100 facing left with reach 60, it covers 40 to 100.
	/// </summary>
	private GameObject[] zombiesAhead(float reach) => zombieList.Where(z => Math.Abs(z.transform.position.x - myTransform.position.x - reach / 2 * myTransform.localScale.x) <= reach / 2).OrderBy(z => Math.Abs(z.transform.position.x - myTransform.position.x)).ToArray();
	
	private bool hitAhead(float reach, Int32 type)
	{
		var victims = zombiesAhead(reach);
		foreach (var z in victims) z.GetComponent<ZombieScript>().dealDamage(damage, type);
		return victims.Length > 0;
	}
	
	private void gore(Vector3 from, float direction, params Int32[] kinds)
	{
		foreach (var kind in kinds)
		{
			// The kind selects both the counter name and the depot child group. The counter wraps
			// by that group's child count, so the oldest piece is reused.
			String counter = "which" + "Shell Shotty Blood Brain Spleen MeatPile Puddle Limb Bonepile Organ Eyeball".Split(' ')[kind];
			set(counter, (get(counter) + 1) % shellCasingDepot.GetChild(kind).childCount);
			shells.Add(tempParticleTransform = shellCasingDepot.GetChild(kind).GetChild(get(counter)));
			tempParticleTransform.position = from + new Vector3(0, 30, 0);
			// Horizontal speed of 20 to 150 in the given direction, upward speed of 100 to 300,
			// and a random spin, all per second.
			shellsX.Add(direction * Random.Range(20f, 150f));
			shellsY.Add(Random.Range(100f, 300f));
			shellsSpin.Add(Random.Range(-720f, 720f));
			shellsMaterial.Add(kind);
		}
	}
	
	private void showDigits(Int32 value, Array lastUsed, params Transform[] slots)
	{
		for (int i = 0; i < slots.Length; i++)
		{
			// Example: 1234 in five slots shows 0, 1, 2, 3, 4. Digits above the slot count are
			// dropped, so 123456 shows 23456.
			Int32 digit = value / (int)Math.Pow(10, slots.Length - 1 - i) % 10;
			if ((Int32)lastUsed[i] != digit) slots[i].GetComponent<Renderer>().material.mainTextureOffset = new Vector2(digit * 0.1f, 0);
			lastUsed[i] = digit;
		}
	}
	
	private ZombieScript spawnAt(float x)
	{
		// Scans at most one full lap of the pool for an inactive zombie; if all are active it
		// returns null.
		for (int i = 0; i < zombieObjects.Length && zombieObjects[nextZombie].active; i++) advanceNextZombie();
		if (zombieObjects[nextZombie].active) return null;
		assignZombieValues(nextZombie);
		zombieObjects[nextZombie].transform.position = new Vector3(x, 0, 0);
		zombieObjects[nextZombie].active = true;
		zombieBrainScript = zombieScripts[nextZombie];
		advanceNextZombie();
		return zombieBrainScript;
	}
}
