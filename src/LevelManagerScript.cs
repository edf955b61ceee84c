/*
 * Drives the level-selection screen. Start resets time, requests an interstitial, shows the story
 * panel with typewriter text on the first visit, and enables level buttons from their PlayerPrefs
 * lock keys. SelectLevel stores the chosen level in curLevelNum and starts a fake loading bar.
 * EnumLoadingDelay fills the bar by starting a new copy of itself through LoadingDelay on every
 * step. Once the slider is full, IsLevelLoad waits one second, saves LevelNumber and loads
 * LightMappedScene asynchronously.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

public class LevelManagerScript : MonoBehaviour {
	public GameObject[] SceneSwipe;
	public GameObject[] SceneLock;
	public GameObject LoadingImage;
	public GameObject NextButton;
	public GameObject PrevButton;
	public GameObject StorySceneOne, StorySceneTwo, StorySceneThree, StorySceneFour;

	public Button[] LevelLockSOne;
	public Button[] LevelLockSTwo;
	public Button[] LevelLockSThree;
	public Button[] LevelLockSFour;
	public Button btnLetsPlayS1;

	public Text totalCashText;
	public Text storySceneOneText;
	public string storySceneOneStrng;
	public Slider LoadingSlider;

	public bool Loading;
	public int sceneIndexer;
	private int curLevelNum;
	public int checkSceneLoad;

	public AudioSource Typingsound;
	public AudioSource BtnClickSound;
	public AudioSource LevelSelectSound;

	private GunStore_manage GunStore;

	void Start()
	{
		// Time.timeScale carries over between scenes, and gameplay pause sets it to 0, so it is
		// set back to 1 here.
		Time.timeScale = 1;

		GameObject.Find ("Admob").GetComponent<GoogleMobileAdsDemoScript> ().RequestInterstitial ();
		btnLetsPlayS1.gameObject.SetActive (false);
		Loading = false;

		if (!Loading) 
		{
			LoadingImage.SetActive(false);
		}

		PrevButton.SetActive (false);
		totalCashText.text = PlayerPrefs.GetInt ("Cash").ToString ();

		PlayerPrefs.SetInt ("SceneLock_0", 1);

		storySceneOneStrng = "Your Hometown is attacked by Zombies.\nThey're traversing  city streets and \ndamaging city premises. Civilians are\nalso affected by them and they are\nconverting them to Zombies.\nTake the position and vacate your\ntown!";


		// An unset key reads as 0, so the story shows on the first visit only. The key is then set
		// to 1.
		if (PlayerPrefs.GetInt ("StorySceneOne") == 0) {
						StorySceneOne.SetActive (true);
						btnLetsPlayS1.gameObject.SetActive (true);
						PlayerPrefs.SetInt ("StorySceneOne", 1);
						Txtdelay ();
				}
		


		// SceneLock_0 was just set to 1, so this branch always stores 0_LevelLock_0 = 1 and keeps
		// the first level playable.
		if (PlayerPrefs.GetInt ("SceneLock_0") == 1) {
						PlayerPrefs.SetInt ("0_LevelLock_0", 1);
				} else {
						PlayerPrefs.SetInt ("0_LevelLock_0", 0);
				}


		LevelLock ();
	}
	

	public void LevelLock()
	{
		// Button i is enabled only when "0_LevelLock_" + i equals 1. For example, if 0_LevelLock_2
		// is 1, the third button is clickable. Keys that were never written read as 0, so those
		// levels stay locked.
		for (int i = 0; i <= LevelLockSOne.Length - 1; i++) {
						if (PlayerPrefs.GetInt ("0_LevelLock_" + i) == 1) {
								LevelLockSOne [i].interactable = true;	
						} else {
								LevelLockSOne [i].interactable = false;		
						}
				}
	}
	void Update()
	{
		if (Input.GetKey (KeyCode.Home)) 
		{
			OnApplicationQuit();	
		}
	}

	public void SelectLevel(int LevelNum)
	{
		GameObject.Find ("Admob").GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
		LevelSelectSoundControl ();
		// The chosen level is kept here because the loading chain only reads it once the bar has
		// filled.
		curLevelNum = LevelNum;
		Loading = true;

		LoadingDelay ();

		if (Loading) 
		{
			LoadingImage.SetActive(true);
		}
	}
	public void IsLevelLoad(int LevelNum)
	{
		StartCoroutine (LevelLoading(LevelNum));

	}
	
	public IEnumerator LevelLoading(int LevelNum)
	{
		yield return new WaitForSeconds(1);
		// The level is loaded only when SceneNumber is 0, which is also its value when unset. Any
		// other value leaves the loading image on screen and loads nothing.
		if (PlayerPrefs.GetInt ("SceneNumber") == 0) {
			PlayerPrefs.SetInt ("LevelNumber",LevelNum);
		SceneManager.LoadSceneAsync("LightMappedScene");
				}
	}
	

	public void LoadingDelay()
	{
		StartCoroutine (EnumLoadingDelay());
	}

	/// <summary>
	/// Each pass waits 0.02 seconds, adds one frame's deltaTime to the slider, then starts a new
	/// coroutine for the next step. Range(1, 4) with int arguments gives 1, 2 or 3. When the value
	/// lands in [rand, rand + 0.05], for example 2.03 with rand 2, the bar stalls for one more
	/// second.
	/// </summary>
	public IEnumerator EnumLoadingDelay()
	{
		if (Loading) {
			if (LoadingSlider.value < LoadingSlider.maxValue) {
					
									int rand = UnityEngine.Random.Range (1, 4);

									yield return new WaitForSeconds (0.02f);
									LoadingSlider.value += Time.deltaTime;
				
									if (LoadingSlider.value >= rand && LoadingSlider.value <= rand + 0.05f) {
											yield return new WaitForSeconds (1);
					
				}

									LoadingDelay ();
								
			}
					// Once the slider reaches maxValue, the level load starts and Loading is
					// cleared, so later passes skip the whole body.
					if (LoadingSlider.value >= LoadingSlider.maxValue && !Application.isLoadingLevel) {
							IsLevelLoad (curLevelNum);
							Loading = false;

					}
		}
	}

	public void Txtdelay()
	{
		StartCoroutine (TypeTextStoryPanel());
		// StartCoroutine runs up to the first yield, so the first letter appears before the button
		// is disabled. It stays disabled until typing ends.
		btnLetsPlayS1.interactable = false;
	}

	public IEnumerator TypeTextStoryPanel()
	{
		if (sceneIndexer == 0) {

						// One character is added every 0.08 seconds, each with a typing sound, so
						// a 100-character story takes about 8 seconds.
						foreach (char letter in storySceneOneStrng.ToCharArray())
						{
									storySceneOneText.text += letter;
									TypingSoundCntorl();
									yield return new WaitForSeconds(0.08f);
						}

						btnLetsPlayS1.interactable = true;
				}

	}

	public void Back()
	{
		BtnSoundControl ();
		Application.LoadLevel ("MainMenuLive");
	}

	public void Store()
	{
		BtnSoundControl ();
		PlayerPrefs.SetInt ("Back", 1);
		Application.LoadLevel ("GunStore");
	}

	/// <summary>
	/// All four story panels are hidden, even though Start only shows the first one.
	/// </summary>
	public void LetsPlay()
	{
		BtnSoundControl ();
		StorySceneOne.SetActive (false);
		StorySceneTwo.SetActive (false);
		StorySceneThree.SetActive (false);
		StorySceneFour.SetActive (false);

		btnLetsPlayS1.gameObject.SetActive (false);
	}

	public void OnApplicationQuit()
	{
		Application.Quit ();
	}

	public void BtnSoundControl()
	{
		if (PlayerPrefs.GetInt ("sound") == 1) {

						GetComponent<AudioSource> ().PlayOneShot (BtnClickSound.clip);		
				}
	}


	public void LevelSelectSoundControl()
	{
		if (PlayerPrefs.GetInt ("sound") == 1) {
			
			GetComponent<AudioSource>().PlayOneShot(LevelSelectSound.clip);		
		}
	}
	
	public void TypingSoundCntorl()
	{
		if (PlayerPrefs.GetInt ("sound") == 1) {

						// PlayOneShot lets clips overlap, so a typing clip longer than 0.08
						// seconds stacks with the next letter's sound.
						GetComponent<AudioSource> ().PlayOneShot (Typingsound.clip);		
				}
	}
}
