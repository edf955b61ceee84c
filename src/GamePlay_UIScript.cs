/*
 * Runs the in-game HUD: pause and resume, restart, leaving the level, opening the store, and a
 * bullet counter refreshed ten times a second. Pause freezes time, stops music, mutes the timer
 * sound and turns off the player controllers, and Resume undoes each of these steps. The settings
 * keys "music", "sound" and "SceneName" come from PlayerPrefs. Start caches the GameManager and
 * SoundController objects, so it must run before Pause or Resume is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlay_UIScript : MonoBehaviour {
	public GameObject PausePannel;
	public GameObject GamePlayCanvas;
	private GameManagerScript GameManager;

	public Button btnHealth;
	public Slider PlayerHP_Slider;

	private Gun GunManager;
	public string stngBullets;
	public Text BulletsText;
	private DamageManagerS PlayerHealth;
	private AIScript AIScript;
	public bool BulletsCheck;

	public AudioSource BtnClickSound;
	private SoundController SoundController;

	void Awake()
	{
		Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
	}

	void Start () {
		btnHealth.interactable = true;
		PlayerHealth = GameObject.Find ("Player").GetComponent<DamageManagerS>();
		BulletsCheck = false;

		GameManager = GameObject.Find ("GameManager").GetComponent<GameManagerScript>();
		SoundController = GameObject.Find ("SoundController").GetComponent<SoundController> ();

		// GunBullets runs right away and then every 0.1 seconds. It looks up the object tagged
		// "Gun" on each call, so a gun swapped in mid-level is picked up.
		InvokeRepeating ("GunBullets",0.0f, 0.1f);


	}
	
	void Update () 
	{
		if (Input.GetKey (KeyCode.Home)) 
		{
			OnApplicationQuit ();
		}
	}
	
	public void Pause()
	{
		Heyzap.HZInterstitialAd.Show ();
		GameManager.AsActionCam.SetActive (false);
		
		// GameObject.Find returns only active objects, so Pause returns early while any of these
		// panels is showing. The ad and the action-camera change above have already run by that
		// point.
		if (GameObject.Find ("LevelFailedPanel")
		    || GameObject.Find ("PausePanel")
		    || GameObject.Find ("LevelCompletedPanel")
		    || GameObject.Find ("ObjectivePanel"))
			return;
		
		// A timeScale of 0 stops physics and every Time.deltaTime-driven movement, but UI buttons
		// still respond, so Resume can still be clicked.
		Time.timeScale = 0;
		
		if (PlayerPrefs.GetInt("music") == 1)
		{
			SoundController.Musix.Stop ();
		}

		GameObject.Find ("TimerSound").GetComponent<AudioSource>().enabled = false;		
		PausePannel.SetActive(true);
		GamePlayCanvas.SetActive(false);
		GameObject.Find ("GameManager").GetComponent<GameManagerScript>().timestop = true;
		GameObject.Find ("Player").GetComponent<FPSInputController>().enabled = false;
		GameObject.Find ("Player").GetComponent<FPSController>().enabled = false;
		
	}
	
	public void Resume()
	{
		GameManager.AsActionCam.SetActive (true);
		// Resume always sets timeScale back to 1 and does not restore an earlier value.
		Time.timeScale = 1;

		if(PlayerPrefs.GetInt("music") == 1)
		{
			SoundController.Musix.Play();
		}

		GameObject.Find ("TimerSound").GetComponent<AudioSource>().enabled = true;
		BtnSoundControl ();
		PausePannel.SetActive(false);
		GamePlayCanvas.SetActive(true);
		GameObject.Find ("GameManager").GetComponent<GameManagerScript>().timestop = false;
		GameObject.Find ("Player").GetComponent<FPSInputController>().enabled = true;
		GameObject.Find ("Player").GetComponent<FPSController>().enabled = true;
		
	}
	
	public void Restart()
	{
		BtnSoundControl ();
		Application.LoadLevel (Application.loadedLevel);		
	}
	
	public void GB_E_NL(string btnName)
	{
		BtnSoundControl ();

		// This only acts in "SMode". Any of the three button names loads LevelSelection. Any other
		// name or mode does nothing apart from the click sound.
		if (PlayerPrefs.GetString ("SceneName") == "SMode") {
						if (btnName == "GOBack" || btnName == "Exit" || btnName == "NextLevel") {
								Application.LoadLevel ("LevelSelection");
						} 
				}
	}

	void GunBullets()
	{
		if (PlayerPrefs.GetString ("SceneName") == "SMode") {

			GunManager = GameObject.FindGameObjectWithTag("Gun").GetComponent<Gun>();
			// The counter is built as " reserve/clip", for example " 30/5". It is built before the
			// refill below, so a refill shows up on the next tick.
			stngBullets = " " + GunManager.ClipSize.ToString() + "/" + GunManager.Clip.ToString();
			
			// Refills the clip with up to 3 taken from the reserve, so 10/0 becomes 7/3 and 2/0 becomes 0/2.
			if (GunManager.Clip <= 0 && GunManager.ClipSize > 0) 
			{
				int refill = Mathf.Min(3, GunManager.ClipSize);
				GunManager.ClipSize -= refill;
				GunManager.Clip = refill;
			}
			else if(GunManager.ClipSize <= 0 && GunManager.Clip <= 0)
			{
				// When both counts are zero, BulletsCheck latches to true once. Every later tick
				// returns here and never reaches the text update.
				if(BulletsCheck == true)
					return;

				BulletsCheck = true;
			}

		}

		// Outside SMode this method never rebuilds stngBullets, so the text shows whatever value
		// the field already holds.
		BulletsText.text = stngBullets;
	}

	public void Store()
	{
		BtnSoundControl ();
		// Back is set to 1 here. The main menu sets it to 0 before opening the same store scene.
		PlayerPrefs.SetInt ("Back", 1);
		Application.LoadLevel ("GunStore");
	}

	public void OnApplicationQuit()
	{
		Application.Quit ();
		PlayerPrefs.SetInt ("MainMenuLoading", 0);
	}
	
	public void BtnSoundControl()
	{
		if (PlayerPrefs.GetInt ("sound") == 1) {
			// The click plays through this object's own AudioSource using BtnClickSound's clip,
			// and only when the "sound" pref is 1.
			GetComponent<AudioSource>().PlayOneShot(BtnClickSound.clip);		
		}
	}

}
