/*
 * Runs the main menu. Awake and Start set up ads, seed Cash, and show the cash total. Button names
 * passed to MainMenuUIController choose a scene load, a panel, the store or a store link.
 * HelpImageController pages through the help images and shows only the Prev and Next buttons that
 * apply. Escape opens an exit confirmation that BtnExitYesNo either accepts or dismisses.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenuUIManagerScript : MonoBehaviour
{
	public GameObject[] HelpImageSwipe;
	public GameObject LoadingImage;
	public GameObject SettingPannel, HelpPannel;
	public GameObject HNextButton, HPrevButton;
	public GameObject ExitMenu;

	public Button btnEndlessMode;
	public Button BtnExitYes, BtnExitNo;

	public int HelpIndexer;
	public bool isExit;
	public static bool isAttackMainMenu;

	private LevelManagerScript LevelManager;
	public Text totalCashText;
	public AudioSource BtnClickSound;

	void Awake()
	{
		Heyzap.HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
	}

	void Start()
	{

		GameObject.Find ("Admob").GetComponent<GoogleMobileAdsDemoScript> ().RequestBanner ();
		Heyzap.HZInterstitialAd.Show ();

		isAttackMainMenu = true;
		isExit = false;
		GameManagerScript.UpgradeGunClick = false;
		HPrevButton.SetActive (false);
		// Any stored Cash of 0, including an unset key, is replaced with 1000.
		if (PlayerPrefs.GetInt ("Cash") == 0) {
						PlayerPrefs.SetInt ("Cash", 1000);
				}
		totalCashText.text = PlayerPrefs.GetInt ("Cash").ToString ();
	}

	void Update()
	{
		// GetKey stays true every frame the key is held. The isExit latch opens the menu once, and
		// "ENo" clears it.
		if (Input.GetKey (KeyCode.Escape) && isExit == false) 
		{
			ExitMenu.SetActive(true);
			isExit = true;
		}

		if (Input.GetKey (KeyCode.Home)) 
		{
			OnApplicationQuit ();	
		}
	}

	public void MainMenuUIController(string btnName)
	{
		BtnSoundControl ();

		// Each name is tested separately, and an unmatched name only plays the click sound.
		if (btnName == "SMode") 
		{
			// Gameplay checks for "SMode" in this key when it updates the bullet counter and
			// routes the exit buttons.
			PlayerPrefs.SetString("SceneName","SMode");
			SceneManager.LoadSceneAsync("LevelSelection");		
		}

		if (btnName == "Setting")
		{
			SettingPannel.SetActive(true);
		}
		
		if (btnName == "Store")
		{
			PlayerPrefs.SetInt("Back",0);
			Application.LoadLevel("GunStore");
		}
		
		if (btnName == "Help")
		{
			HelpPannel.SetActive(true);		
		}

		if (btnName == "Rate")
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.zombie.attack.sniper");
		}

		if (btnName == "More")
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
		}

		if (btnName == "Close")
		{
			SettingPannel.SetActive(false);
			HelpPannel.SetActive(false);
		}
	}


	public void HelpImageController(string name)
	{
		BtnSoundControl ();
		// With four images, index 3 ignores "HNext" and index 0 ignores "HPrev". After a move,
		// only the image at the new index stays active.
		if (name == "HNext" && HelpIndexer < HelpImageSwipe.Length - 1)
		{	HelpIndexer++;

			for(int i = 0; i <= HelpImageSwipe.Length - 1; i++)
			{
				if(i == HelpIndexer)
				{
					HelpImageSwipe[i].SetActive(true);
				}
				
				else
				{
					HelpImageSwipe[i].SetActive(false);
				}
			}
		}
		if (name == "HPrev" && HelpIndexer > 0) 
		{	
			HelpIndexer--;
			
			for(int i = 0; i <= HelpImageSwipe.Length - 1; i++)
			{
				if(i == HelpIndexer)
				{
					HelpImageSwipe[i].SetActive(true);
				}
				
				else
				{
					HelpImageSwipe[i].SetActive(false);
				}
			}
			
		}
		
		// Button visibility is worked out again after every call, even when the index did not
		// change, so Next hides on the last image and Prev hides on the first.
		if (HelpIndexer == HelpImageSwipe.Length - 1) 
		{
			HNextButton.SetActive (false);	
		}
		else 
		{
			HNextButton.SetActive (true);		
		}
		if (HelpIndexer == 0) 
		{
			HPrevButton.SetActive (false);	
		} else 
		{
			HPrevButton.SetActive (true);		
		}

	}
	
	public void OnApplicationQuit()
	{
		Application.Quit ();
	}
	
	public void BtnExitYesNo(string btnName)
	{
		if (btnName == "EYes")
		{
			Application.Quit();
			Debug.Log ("Exit");
		}
		else if (btnName == "ENo")
		{
			ExitMenu.SetActive(false);
			isExit = false;
		}
	}
	public void BtnSoundControl()
	{
		if (PlayerPrefs.GetInt ("sound") == 1) {
			GetComponent<AudioSource>().PlayOneShot(BtnClickSound.clip);		
		}
	}
}
