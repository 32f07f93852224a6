/*
 * xUnit tests that drive the game through Program's static Build, Run, player and menu, checking
 * the text each Run call returns and fields on the player and menu. Every test starts from a fresh
 * build, either directly or through Play, and the tests share that static state and the
 * playerprefs.txt file, so parallel test runs are turned off for the assembly. Play starts level 1
 * with spawning held back, and Zombie places a still, hard-to-kill zombie at a given offset so
 * weapon damage can be read from its health.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Program;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	static Playercontrol p => player;

	/// <summary>
	/// Deletes the save and sets both highestLevel and startingLevel to 1 before pressing GObutton
	/// twice; the spawn delays and cooldowns of 1000, plus deleteAllZombies, leave only the zombies
	/// a test places itself.
	/// </summary>
	static void Play()
	{
		File.Delete("playerprefs.txt");
		Build();
		PlayerPrefs.SetInt("highestLevel", menu.startingLevel = 1);
		Run("1 GObutton");
		Run("20 GObutton");
		p.minSpawnDelay = p.maxSpawnDelay = p.spawnCooldown = p.spawnCooldown2 = 1000;
		p.deleteAllZombies();
	}

	/// <summary>
	/// Reuses the first inactive pooled zombie, so a test needs one left or First throws; health
	/// 1000 and moveSpeed 0 keep it alive and in place, and updateZombieList runs after activation
	/// so the player counts it.
	/// </summary>
	static ZombieScript Zombie(float dx)
	{
		var z = p.zombieScripts.First(s => !s.gameObject.active);
		z.gameObject.active = true;
		z.transform.position = p.transform.position + new Vector3(dx, 0);
		z.health = 1000;
		z.moveSpeed = 0;
		p.updateZombieList();
		return z;
	}

	[Fact]
	public void TheMenuKeepsItsOptionsAndStartsTheChosenGame()
	{
		File.Delete("playerprefs.txt");
		Build();
		foreach (var o in "difficultyDisplay difficultyDisplay livesDisplay livesDisplay controlsDisplay soundLight".Split(' ')) Run("20 " + o);
		Assert.Equal(0f, menu.fader.GetComponent<Renderer>().material.color.a);
		// Rebuilding without deleting the save checks that the options toggled above still hold.
		Build();
		Assert.Equal((menu.easyTexture, menu.lives1Texture, 2, 0f), (menu.difficultyDisplay.material.mainTexture, menu.livesDisplay.material.mainTexture, p.controlScheme, AudioListener.volume));
		PlayerPrefs.SetInt("highestLevel", 1);
		foreach (var o in "GObutton arrowLeft arrowRight arrowRight CSTransforms[1]".Split(' ')) Run("1 " + o);
		Assert.Equal(("Level 1", "Ninja"), (menu.LSTitle.text, menu.namePlate.text));
		Assert.StartsWith("game level 1", Run("1 GObutton"));
		Assert.True(!menu.gameObject.active && p.myListener.enabled && p.bandana.enabled && p.deadTexture == p.ninjaSkin[17] && p.lives == 1);
		Assert.True(p.leftButtonGraphic.localPosition.x > p.redButtonGraphic.localPosition.x);
	}

	[Fact]
	public void ThePlayerRunsWithinTheStreetDiesSavesAndTheDemoEnds()
	{
		Play();
		Assert.Contains("x 0 ", Run("100 leftButtonGraphic"));
		// Each pauseText press flips pause: the first keeps the next right run at x 0, the second
		// lets it reach 90.
		Run("1 pauseText");
		Assert.Contains("x 0 ", Run("30 rightButtonGraphic"));
		Run("1 pauseText");
		Assert.Contains("x 90 ", Run("30 rightButtonGraphic"));
		Assert.Equal(p.transform.position.x, p.cameraTransform.position.x);
		p.cash = 321;
		Run("60");
		Assert.Equal(0.2f, p.dollarSign.GetChild(4).GetComponent<Renderer>().material.mainTextureOffset.x, 3);
		// A full-health hit costs a life, and the next frame reports health refilled to 100 with 2
		// lives left.
		p.takeDamage(100);
		Assert.Contains("x 3 health 100 lives 2", Run("1"));
		p.lives = 1;
		p.takeDamage(100);
		Assert.StartsWith("menu", Run("1"));
		// Cash set before the final death is still 321 after a rebuild, so it is saved.
		Build();
		Assert.Equal(321, p.cash);
		Play();
		p.demoMode = true;
		p.transform.position = p.levelEnd.position;
		Run("350");
		Assert.True(menu.gameObject.active);
	}

	[Fact]
	public void TheLevelEndsInTheStoreWhichSellsTheNextTier()
	{
		Play();
		p.cash = 5500;
		p.transform.position = p.levelEnd.position;
		Assert.StartsWith("store level 2", Run("200"));
		// Three storeAnim1 presses raise pistolTier to 3 and spend 5000 of the 5500; the
		// storeAnim2 press leaves shotgunTier at 0.
		foreach (var o in "storeAnim1 storeAnim1 storeAnim1 storeAnim2".Split(' ')) Run("1 " + o);
		Assert.Equal((3, 0, 500), (p.pistolTier, p.shotgunTier, p.cash));
		Assert.StartsWith("game level 2 x 6 ", Run("1 store"));
	}

	[Fact]
	public void ZombiesComeBiteDieOnceAndSomeRiseFromTheDirt()
	{
		Play();
		p.spawnCooldown = 0;
		p.rightLeftBias = 1;
		Run("1");
		var z = p.zombieScripts.Single(s => s.gameObject.active);
		// rightLeftBias 1 spawns the zombie to the right, farther than half the screen width from
		// the player.
		Assert.True(z.transform.position.x - p.transform.position.x > Screen.width / 2);
		z.transform.position = p.transform.position + new Vector3(30, 0);
		Assert.Contains("health 90", Run("30"));
		p.AIScript.gameObject.active = true;
		p.AIScript.transform.position = z.transform.position + new Vector3(10, 0);
		Assert.EndsWith("survivor 90", Run("30"));
		z.cashValue = 10;
		// The second lethal hit on a dead zombie adds no cash and no kill.
		z.dealDamage(1000, 1);
		z.dealDamage(1000, 1);
		Assert.Equal((10, 1), (p.cash, p.zombiesKilled));
		Run("100");
		Assert.Equal((false, -1000f), (z.gameObject.active, z.transform.position.y));
		// Weighting fastZombieTable[1] makes assignZombieValues give the zombie a fast texture.
		p.fastZombieTable[1] = 100;
		p.assignZombieValues(0);
		Assert.Contains(p.zombieScripts[0].normalTexture, new[]{p.zombieTextureFast1, p.zombieTextureFast2});
		p.undergroundZombies = 100;
		p.spawnCooldown2 = 0;
		Run("1");
		var rising = p.zombieScripts.Single(s => s.gameObject.active).transform;
		float x = rising.position.x;
		Run("30");
		// A zombie rising from the dirt holds its x for the first 30 runs, then starts moving.
		Assert.Equal(x, rising.position.x);
		Run("30");
		Assert.NotEqual(x, rising.position.x);
	}

	[Fact]
	public void EachWeaponReachesItsZombies()
	{
		Play();
		var near = Zombie(50);
		var far = Zombie(200);
		var behind = Zombie(-50);
		// The pistol hits only the near zombie in front, for 31 points.
		p.fireBullet();
		Assert.Equal((969, 1000, 1000), (near.health, far.health, behind.health));
		p.weapon = 2;
		p.shotgunTier = p.shotgunAmmo = 1;
		p.critMod = 100;
		p.fireBullet();
		p.fireBullet();
		p.weapon = 4;
		p.explosiveTier = p.explosiveAmmo = 1;
		p.fireBullet();
		// Shotgun and explosive shots at critMod 100 reach the near zombie but not the far one.
		Assert.Equal((694, 1000, 0), (near.health, far.health, p.shotgunAmmo));
		p.weapon = 5;
		p.sustainedTier = 3;
		p.sustainedAmmo = 1;
		p.critMod = 0;
		p.fireBullet();
		Run("1 redButtonGraphic");
		Run("10");
		Assert.Equal((634, 1000, 1000), (near.health, far.health, behind.health));
		p.weaponSwap(3);
		Assert.Equal(1, p.weapon);
		Zombie(50).dealDamage(1000, 1);
		// A kill leaves more than two shells, and 60 runs later they are all gone.
		Assert.True(p.shells.length > 2);
		Run("60");
		Assert.Equal(0, p.shells.length);
	}
}
