using System;
using UnityEngine;
using Array = UnityScript.Lang.Array;

[Serializable]
public class Playercontrol : MonoBehaviour
{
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
	
	public float meleeStrikeDelay = 0;
	
	public Int32 bonusMeleeDamage = 0;
	
	public Int32 critMod = 0;
	
	public float bonusBulletDamage = 0;
	public float bonusExplosiveDamage = 0;
	public float bonusChainsawDamage = 0;
	public float bonusSustainedDamage = 0;
	
	public float damageIntake = 0;
	
	public Int32 bonusAmmoChance = 0;
	
	public float bonusCash = 0;
	
	private ZombieScript zombieBrainScript;
	
	private bool paused = false;
	
	private Int32 pauseButton;
	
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
	
	public Int32 level;
	public Int32 zombiesKilled;

	public float rightLeftBias;
	
	public float hidingBonus;
	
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
	
	public ZombieScript[] zombieScripts;
	public Animation[] zombieAnims;
	public GameObject[] zombieObjects;
	public Int32 nextZombie;
	
	public float spawnCooldown;
	public float spawnCooldown2;
	
	public Int32 cash = 0;
	private Int32 cashDisplayed;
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
	public Int32 pistolTier = 0;
	public Int32 shotgunTier = 0;
	public Int32 automaticTier = 0;
	public Int32 explosiveTier = 0;
	public Int32 sustainedTier = 0;
	public  Int32 meleeTier = 0;
	
	public Int32[] pistolDamage;
	public Int32[] shotgunDamage;
	public Int32[] automaticDamage;
	public Int32[] explosiveDamage;
	public Int32[] sustainedDamage;
	public float[] sustainedRange;
	
	public float[] automaticROF;
	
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
	
	public Int32 exitSequence = 0;
	
	public bool autoPilot = false;
	
	public Renderer levelClearTextRenderer;
	public Animation levelClearTextAnimation;
	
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
	}
	
	//GAME START//
	//GAME START//
	//GAME START//
	//GAME START//
	//GAME START//
	public void gameStart()
	{
	}
	
	//GAME START//
	//GAME START//
	//GAME START//
	//GAME START//
	//GAME START//
	
	public void initializeWeapon()
	{
	}
	
	public void Update()
	{
	}
	
	public void autoPilotScript()
	{
	}
	
	public void takeDamage(Int32 howMuchDamage)
	{
	}
	
	public void returnToMenu()
	{
	}
	
	public void restartLevel()
	{
	}
	
	public void advanceNextZombie()
	{
	}
	
	public void spawnZombies()
	{
	}
	
	public void assignZombieValues(Int32 theZombie)
	{
	}

	public void spawnZombies2()
	{
	}
	
	public void fireBullet()
	{
	}
	
	public void animateParticles()
	{
	}
	
	public void cameraAnimation()
	{
	}
	
	public void endlessSidewalk()
	{
	}
	
	public void zombieHeadshot(Vector3 whatPosition, float whatDirection)
	{
	}
	
	public void meleeSplat(Vector3 whatPosition, float whatDirection)
	{
	}
	
	public void goreBomb(Vector3 whatPosition, float whatDirection)
	{
	}
	
	public void zombieGutshot(Vector3 whatPosition, float whatDirection)
	{
	}
	
	public void chainsawDeath(Vector3 whatPosition, float whatDirection)
	{
	}
	
	public void healthBar()
	{
	}
	
	public void cashDisplay()
	{
	}
	
	public void ammoDisplay()
	{
	}
	
	public void weaponSwap(Int32 requestedWeapon)
	{
	}
	
	public void updateZombieList()
	{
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
	}
	
	public void updateStore()
	{
	}
	
	public void save()
	{
	}
	
	public void load()
	{
	}

	public void buyStuff(Transform icon)
	{
	}

	public void generateExplosion(Vector3 temp, float tempDistance)
	{
	}
	
	public void mainMenuScores()
	{
	}

	public void deleteAllZombies()
	{
	}

	public void interpretDifficulty()
	{
	}
	
	public void updateAnimationReferences()
	{
	}
	
	public void switchSkin(Int32 whichSkin)
	{
	}
	
	public void animateCar()
	{
	}
	
	public void ejectFromCar()
	{
	}
	
	public void annoyScreen()
	{
	}
}
