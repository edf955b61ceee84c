/*
 * Shows a congratulations image while GameManagerScript.isReset is true. "PlayAgain" reloads level
 * selection and clears progress: level locks 1–11 and gun keys 0–8, then gun 0 is marked bought
 * and equipped.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelReset : MonoBehaviour {
	public GameObject CongratulationsImg;

	// Use this for initialization
	void Start () 
	{
		CongratulationsImg.SetActive (false);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(GameManagerScript.isReset == true)
		{
			CongratulationsImg.SetActive(true);
		}
	}

	public void ResetLevels(string btnName)
	{
		if(btnName == "PlayAgain")
		{
			// The async scene switch completes in a later frame, so the PlayerPrefs writes below
			// happen before LevelSelection reads them.
			SceneManager.LoadSceneAsync("LevelSelection");
			
			for (int i = 1; i <= 11; i++) 
			{
				PlayerPrefs.SetInt("0_LevelLock_" + i , 0);
			}
			
			for (int i = 0; i <= 8; i++) 
			{
				PlayerPrefs.SetInt("BuyGun_" + i, 0);
				PlayerPrefs.SetInt("GunLock_" + i, 0);
			}
			
			PlayerPrefs.SetInt("BuyGun_0",1);
			PlayerPrefs.SetInt("EquipeGun",0);
			PlayerPrefs.SetInt("CurrentGun",0);
			GameManagerScript.isReset = false;
		}
	}
}
