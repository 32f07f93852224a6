/*
 * Runs the title menu. It stores the option settings in PlayerPrefs, blinks the menu lights, plays
 * music, and handles level and character choice. Each finger-down is handled once, by the first
 * matching branch in a priority chain. GO first opens level select; pressing it again starts the
 * game through playerScript.gameStart and hands the camera and audio listener to the player.
 */
using System;
using UnityEngine;

[Serializable]
public class TitleScreenManager : MonoBehaviour
{
	public Transform miniGoreButton;
	public Transform appButtons;
	public Renderer moreGamesLight;
	public Renderer OMGIcon;
	public GUIText OMGText;
	public Transform backButton;
	
	public float annoyingFlash = 0;
	private float flickerDelay = 0;
	
	public Int32 startingLevel;
	public Transform levelSelect;
	public Transform[] levelSelectDisplay;
	
	public Transform arrowLeft;
	public Transform arrowLeftLight;
	
	public Transform arrowRight;
	public Transform arrowRightLight;
	
	public Renderer musicLight;
	public Renderer soundLight;
	
	public Transform GObutton;
	public Renderer GOlight;
	
	public GUIText description;
	
	public GUIText namePlate;
	public Transform namePlateTransform;
	
	public Int32 characterSelect;
	
	public GUIText LSTitle;
	public GUIText CSTitle;
	public Transform CSBar;
	public Renderer[] CSRenderers;
	public Animation[] CSAnimations;
	public Transform[] CSTransforms;
	
	public Renderer characterSelectFade;
	
	public Animation titleAnimation;
	public Animation menuAnimation;
	public float timer;
	public AudioSource splatSound;
	public AudioSource clickSound;
	public AudioSource introTheme;
	public AudioSource music;
	public GameObject buttonLightA;
	public GameObject buttonLightB;
	public GameObject buttonLightC;
	public GameObject buttonLightD;
	
	public GameObject optionLightA;
	public GameObject optionLightB;
	public GameObject optionLightC;
	public GameObject optionLightD;
	
	public Fadein fader;
	public Transform faderTransform;
	public Transform preloadPrefab;
	public Transform loadingText;
	public Playercontrol playerScript;
	public GameObject playerObject;
	public GameObject otherCameraObject;
	public GameObject screenFadeObject;
	public AudioListener playerListener;
	
	public AudioListener myListener;
	
	public bool loaded = false;
	
	public bool fingerStillDown = false;
	
	public Renderer difficultyDisplay;
	public Renderer livesDisplay;
	public Renderer controlsDisplay;
	
	public Texture2D easyTexture;
	public Texture2D normalTexture;
	public Texture2D hardTexture;
	
	public Texture2D lives1Texture;
	public Texture2D lives3Texture;
	public Texture2D lives5Texture;
	
	public Texture2D controls1Texture;
	public Texture2D controls2Texture;
	
	public Transform rightArrow;
	public Transform rightArrow2;
	public Transform redButton;
	public Transform greenButton;
	
	public void Awake()
	{
		// Runs before checkVersion, so first-run defaults exist before the upgrade step adds the
		// later keys.
		initializeSave();
		checkVersion();
		if (PlayerPrefs.GetInt("sound") == 1) soundOn(); else soundOff();
		showOptions();
		playMusic();
		titleAnimation.Play("title");
		levelSelect.gameObject.active = CSBar.gameObject.active = appButtons.gameObject.active = loadingText.gameObject.active = otherCameraObject.active = playerListener.enabled = false;
		myListener.enabled = true;
	}
	
	public void Update()
	{
		// All lights blink together: on for the first 0.1 seconds of every 0.2.
		foreach (var light in new[]{buttonLightA, buttonLightB, buttonLightC, buttonLightD, optionLightA, optionLightB, optionLightC, optionLightD}) light.active = Time.time % 0.2f < 0.1f;
		moreGamesLight.enabled = (annoyingFlash += Time.deltaTime) % 1 < 0.5f;
		// When the countdown crosses zero, playMusic switches from the intro theme to the main
		// music.
		if (timer > 0 && (timer -= Time.deltaTime) <= 0) playMusic();
		if (timer <= 0) menuAnimation.Play("menu");
		// Only the first frame of a touch is handled, and the flag clears once no finger remains.
		if (Input.touchCount == 0 || fingerStillDown) fingerStillDown = Input.touchCount > 0;
		else
		{
			fingerStillDown = true;
			clickSound.Play();
			bool choosing = levelSelect.gameObject.active;
			if (touched(GObutton) && choosing)
			{
				fader.reboot();
				loadingText.gameObject.active = loaded = true;
				playerScript.gameStart();
				// Deactivating this object stops its Update while the game runs.
				myListener.enabled = gameObject.active = fingerStillDown = false;
				playerListener.enabled = otherCameraObject.active = true;
			}
			else if (touched(GObutton)) levelSelect.gameObject.active = CSBar.gameObject.active = true;
			else if (choosing && touched(arrowLeft)) leftArrowFunction();
			else if (choosing && touched(arrowRight)) rightArrowFunction();
			else if (touched(backButton)) levelSelect.gameObject.active = CSBar.gameObject.active = appButtons.gameObject.active = false;
			else if (touched(soundLight)) if (AudioListener.volume > 0) soundOff(); else soundOn();
			else if (touched(musicLight))
			{
				PlayerPrefs.SetInt("music", musicLight.enabled ? 0 : 1);
				playMusic();
			}
			else if (touched(difficultyDisplay)) PlayerPrefs.SetInt("difficulty", (PlayerPrefs.GetInt("difficulty") + 1) % 3);
			else if (touched(livesDisplay)) PlayerPrefs.SetInt("lives", (PlayerPrefs.GetInt("lives") + 2) % 6);
			else if (touched(controlsDisplay)) PlayerPrefs.SetInt("controls", 3 - PlayerPrefs.GetInt("controls"));
			else if (appButtons.gameObject.active && touched(miniGoreButton)) Application.OpenURL("market://search?q=Mini+Gore");
			else if (touched(moreGamesLight)) appButtons.gameObject.active = true;
			else for (int i = 0; i < CSTransforms.Length; i++) if (choosing && touched(CSTransforms[i])) characterSelect = i;
			namePlate.text = "Hick Ninja Clown Gore Cop Doc Worker".Split(' ')[characterSelect];
			description.text = "Guns+,Melee+ crits,Cash+,Chainsaw+,Ammo+,Tough,Blasts+".Split(',')[characterSelect];
			for (int i = 0; i < CSRenderers.Length; i++) CSRenderers[i].material.color = new Color(1, 1, 1, i == characterSelect ? 1 : 0.5f);
			LSTitle.text = startingLevel == 0 ? "Tutorial" : "Level " + startingLevel;
			// Shows the start level as three digits; example: 42 shows 0, 4, 2.
			for (int i = 0; i < 3; i++) levelSelectDisplay[i].GetComponent<Renderer>().material.mainTextureOffset = new Vector2(startingLevel / (int)Math.Pow(10, 2 - i) % 10 * 0.1f, 0);
			showOptions();
		}
	}
	
	public void initializeSave()
	{
		if (!PlayerPrefs.HasKey("version")) foreach (var (key, value) in new[]{("difficulty", 1), ("lives", 3), ("sound", 1), ("version", 1)}) PlayerPrefs.SetInt(key, value);
	}
	
	public void checkVersion()
	{
		// Upgrades saves older than version 2 by adding the controls and music defaults.
		if (PlayerPrefs.GetInt("version") < 2) foreach (var (key, value) in new[]{("controls", 1), ("music", 1), ("version", 2)}) PlayerPrefs.SetInt(key, value);
	}
	
	public void updateControls()
	{
		playerScript.controlScheme = PlayerPrefs.GetInt("controls");
		controlsDisplay.material.mainTexture = playerScript.controlScheme == 1 ? controls1Texture : controls2Texture;
		// Applies the same layout swap as the in-game buttons, so the preview matches the chosen
		// scheme.
		if ((rightArrow.localPosition.x < redButton.localPosition.x) != (playerScript.controlScheme == 1)) (rightArrow.localPosition, rightArrow2.localPosition, redButton.localPosition, greenButton.localPosition) = (redButton.localPosition, greenButton.localPosition, rightArrow.localPosition, rightArrow2.localPosition);
	}
	
	public void soundOn()
	{
		sound(1);
	}
	
	public void soundOff()
	{
		sound(0);
	}
	
	public void rightArrowFunction()
	{
		// Capped by the highest level stored by the game's mainMenuScores.
		startingLevel = Math.Min(startingLevel + 1, PlayerPrefs.GetInt("highestLevel"));
	}
	
	public void leftArrowFunction()
	{
		startingLevel = Math.Max(startingLevel - 1, 0);
	}

	/// <summary>
	/// Checks only the first touch, within 6 pixels of the component's screen position.
	/// </summary>
	private bool touched(Component c) => Vector3.Distance(Camera.main.WorldToScreenPoint(c.transform.position), Input.GetTouch(0).position) < 6;
	
	private void sound(Int32 on)
	{
		PlayerPrefs.SetInt("sound", on);
		// AudioListener.volume is global, so this mutes or restores all game audio.
		soundLight.enabled = (AudioListener.volume = on) > 0;
	}
	
	private void showOptions()
	{
		difficultyDisplay.material.mainTexture = new[]{easyTexture, normalTexture, hardTexture}[PlayerPrefs.GetInt("difficulty")];
		// Stored lives 1, 3, 5 map to textures 0, 1, 2 by integer division.
		livesDisplay.material.mainTexture = new[]{lives1Texture, lives3Texture, lives5Texture}[PlayerPrefs.GetInt("lives") / 2];
		updateControls();
	}
	
	private void playMusic()
	{
		musicLight.enabled = PlayerPrefs.GetInt("music") == 1;
		introTheme.Stop();
		music.Stop();
		// The intro theme plays while the timer runs; after that the main music plays.
		if (musicLight.enabled) (timer > 0 ? introTheme : music).Play();
	}
}
