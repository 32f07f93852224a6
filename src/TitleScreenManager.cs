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
	}
	
	public void Update()
	{
	}
	
	public void initializeSave()
	{
	}
	
	public void checkVersion()
	{
	}
	
	public void updateControls()
	{
	}
	
	public void soundOn()
	{
	}
	
	public void soundOff()
	{
	}
	
	public void rightArrowFunction()
	{
	}
	
	public void leftArrowFunction()
	{
	}
}
