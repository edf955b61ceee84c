/*
 * Runs one level of the game and its end screens. OnEnable reads the level number and owned guns
 * from PlayerPrefs, sets up that level (spawn point, time limit, kill target, level cash, minimum
 * head shots), pauses with timeScale 0, and types the objective text.
 * ObjectiveBtnController("Start") unpauses and activates the zombies, civilians and gun view.
 * Update then counts the timer down and checks, in order, for time out, bullets gone, a dead
 * civilian, a downed vehicle and the kill target. Each ending adds cash to the saved "Cash" and
 * calls LF_Panel or LC_Panel, which shows animated summary counts. In "EMode", Update spawns enemy
 * batches instead of running the timer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using DG.Tweening;

public class GameManagerScript : MonoBehaviour 
{
	#region Variable

	public GameObject DieCam;
	public GameObject PlayerDiePosition;
	public GameObject Player;
	/// <summary>
	/// Spawn transforms indexed by the saved LevelNumber; OnEnable copies position and rotation
	/// from the matching element onto Player.
	/// </summary>
	public GameObject[] PlayerPosition;
	/// <summary>
	/// Level roots, also indexed by LevelNumber; OnEnable activates only the selected one.
	/// </summary>
	public GameObject[] Level;
	public GameObject[] Civilians;
	public GameObject[] Zombies;
	/// <summary>
	/// Enemy prefabs for EMode. Update spawns the prefabs at randomNumbers[0..5], so this needs at
	/// least six entries.
	/// </summary>
	public GameObject[] Arr_Enemies;
	/// <summary>
	/// Array copy of the latest EMode batch, built from EnemiesInstentiate after spawning.
	/// </summary>
	public GameObject[] Arr_EnemyIns;
	public GameObject[] ObjectiveImage;


	public GameObject GameOverPannel;
	public GameObject GamePlayCanvas;
	public GameObject ObjectivePanel;
	public GameObject LevelCompletePannel;
	public GameObject SummaryPanel;


	public GameObject HeadShotPopupImage;
	public GameObject BodyShotPopupImage;
	public GameObject btnStartGame;
	public GameObject btnUpgradeGun;
	public GameObject GunView;
	public GameObject EnemyInitiatePoint;
	public GameObject AsActionCam;

	public GameObject TimerImage;
	public GameObject GunBulletImage;


	/// <summary>
	/// Holds the GameObjects spawned in the current EMode batch; it is cleared before each new
	/// batch.
	/// </summary>
	public ArrayList EnemiesInstentiate;

	public Button btnGoBack;
	public Button btnGoBackSecnd;
	public Button btnNextLevel;
	public Button btnRetry;
	public Button btnRetrySecnd;
	public Button btnStart;

	/// <summary>
	/// Seconds left in the level. OnEnable sets it per level; Update subtracts Time.deltaTime only
	/// while GameStart is true and timestop is false.
	/// </summary>
	public float  GameTime;
	public float minutes;
	public float seconds;
	public float miliseconds;

	/// <summary>
	/// Set true by every ending so that the countdown in Update freezes at its last value.
	/// </summary>
	public bool timestop;
	/// <summary>
	/// levelFailed and levelCompleted guard the ending branches in Update, so the cash and panel
	/// work runs only once per level.
	/// </summary>
	public bool levelFailed;
	private bool levelCompleted;

	/// <summary>
	/// Static flag set true when the chosen level needs a gun that has not been bought.
	/// </summary>
	public static bool UpgradeGunClick;
	public static bool isActive;

	/// <summary>
	/// While true, Update starts a new HeadShotImageDelay every frame. The first of these to finish
	/// after one second clears the flag.
	/// </summary>
	public bool HSKBoolImage;
	public bool BSKBoolImage;
	public bool GameStart;
	public bool GameEndTimer;
	/// <summary>
	/// Static flag set when a level numbered 11 or above is completed with enough head shots.
	/// </summary>
	public static bool isReset;

	public string StngObjective;
	public string StngLevelCash;
	public string StngMinHS;
	public string StrngHSGamePlay;
	public string StrngTagLine;


	/// <summary>
	/// Kill target for the level. Completion needs kill_Count to equal it exactly.
	/// </summary>
	public int killEnemy;
	public int enemyIndex;
	/// <summary>
	/// Kills in the current level. OnEnable and each EMode batch reset it to 0; this class never
	/// increments it.
	/// </summary>
	public int kill_Count;
	public int headShotCount;
	public int bodyShotCount;
	/// <summary>
	/// In SMode, any value of 1 or more fails the level.
	/// </summary>
	public int CivilianDeadCount;
	public int MinHeadShot;

	/// <summary>
	/// Amount the current ending adds to the saved "Cash". The value is also the target of the
	/// CashTimeDelay count-up.
	/// </summary>
	public int totalCash;
	public int levelCash;
	/// <summary>
	/// OnEnable overwrites the per-kill rewards with 20 for a head shot and 10 for a body shot.
	/// </summary>
	public int headShotCash;
	public int bodyShotCash;

	public int HeadSAmount;
	public int BodySAmount;
	public int TotalHBSAmount;

	public int totalKilled;
	/// <summary>
	/// Number (1-8) of the first gun whose BuyGun_n pref is 0. It keeps its previous value if all
	/// eight are bought.
	/// </summary>
	int gunLockIndex;


	public Text Timer;
	public Text HSA_Text;
	public Text BSA_Text;
	public Text TBHSA_Text;

	public Text LC_Text;
	public Text TK_Text;
	public Text HSK_Text;
	public Text BSK_Text;
	public Text CE_Text;


	public Text EC_Text;
	public Text HSGamePlay_Text;
	public Text ReasonText;
	public Text LevelDetail;
	public Text LevelDetailPauseTxt;
	public Text LevelCashText;
	public Text MinHeadShotText;
	public Text MinHeadShotPauseTxt;
	public Text UpgradeGunText;
	public Text TagLineText;
	public Slider EnemyCount;
	/// <summary>
	/// Output of DecimalRandomGenerate: a shuffled order of prefab indices used by the EMode
	/// spawner.
	/// </summary>
	public int[] randomNumbers;
	public AudioSource Typingsound;
	public AudioSource ScoringSound;
	public AudioSource BtnClickSound;
	public AudioSource EnemyShoutSound;
	public AudioSource TimerSound;
	public AudioClip[] CivilShout;

	private GamePlay_UIScript GunBulletHandling;
	private DamageManagerS PlayerHealth;
	private Gun GunManager;
	private AIScript AIScript;
	private SoundController SoundController;
	private LevelManagerScript LevelManager;
	public GameObject EnemiesIns;
	/// <summary>
	/// True while an EMode batch is active. It blocks another spawn even when kill_Count % 4 is 0.
	/// </summary>
	public bool EModeEnemy;

	#endregion

	void Start()
	{
		// Requests an interstitial ad when the level loads. The ending branches in Update later
		// call ShowInterstitial on the same Admob object.
		GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();
	}
	void OnEnable()
	{

		// Walks BuyGun_1 to BuyGun_8 and stops at the first unbought gun. Example: BuyGun_1 and
		// BuyGun_2 are 1 and BuyGun_3 is 0, so gunLockIndex becomes 3.
		if (PlayerPrefs.GetInt("BuyGun_1") == 0)                         
			gunLockIndex = 1;
		
		else if (PlayerPrefs.GetInt("BuyGun_2")== 0)                     
			gunLockIndex = 2;
		
		else if (PlayerPrefs.GetInt("BuyGun_3")== 0)                      
			gunLockIndex = 3;

		else if (PlayerPrefs.GetInt("BuyGun_4")== 0)                     
			gunLockIndex = 4;
		
		else if (PlayerPrefs.GetInt("BuyGun_5")== 0)                       
			gunLockIndex = 5;

		else if (PlayerPrefs.GetInt("BuyGun_6")== 0)                      
			gunLockIndex = 6;

		else if (PlayerPrefs.GetInt("BuyGun_7")== 0)                       
			gunLockIndex = 7;

		else if (PlayerPrefs.GetInt("BuyGun_8")== 0)                      
			gunLockIndex = 8;


		
		GameEndTimer = false;

		EnemiesInstentiate = new ArrayList();

		// Creates a fresh empty parent for EMode enemies. Each enable adds another object with
		// this name.
		EnemiesIns = new GameObject("EnemiesIns");


		EModeEnemy = false;	
		AsActionCam.SetActive(true);
		GunView.SetActive(false);

		UpgradeGunClick = false;



		SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();

		GunManager      = GameObject.Find("Player").GetComponent<Gun>();
		GunBulletHandling = GameObject.Find("GamePlayUIManager").GetComponent<GamePlay_UIScript>();
		PlayerHealth    = GameObject.Find("Player").GetComponent<DamageManagerS>();

		HSKBoolImage = false;
		BSKBoolImage = false;
		bodyShotCash = 10;
		headShotCash = 20;

		kill_Count   = 0;
		totalCash    = 0;

		GameStart    = false;
		levelFailed    = false;
		levelCompleted = false;

		// Pauses physics and scaled time while the objective panel is shown. The typing and
		// summary coroutines use realtime waits so they still advance.
		Time.timeScale = 0;
		ObjectivePanel.SetActive(true);
		GamePlayCanvas.SetActive(false);
		// Movement input stays off until the Start button enables it again in
		// ObjectiveBtnController.
		GameObject.Find("Player").GetComponent<FPSInputController>().enabled = false;
		GameObject.Find("Player").GetComponent<FPSController>().enabled = true;

		isActive = true; 

		timestop = false;
		// Only SMode with SceneNumber 0 configures a level. Any other combination leaves the level
		// fields, such as GameTime and killEnemy, as they already were.
		if (PlayerPrefs.GetString("SceneName") == "SMode" && PlayerPrefs.GetInt("SceneNumber") == 0)
		{
			if (PlayerPrefs.GetInt("LevelNumber") == 0)
			{

				ObjectiveImage[0].SetActive(true);
				Level[0].SetActive(true);

				Player.transform.position = PlayerPosition[0].transform.position;
				Player.transform.rotation = PlayerPosition[0].transform.rotation;
				GameTime = 60;
				killEnemy = 4;
				levelCash = 120;
				MinHeadShot = 0;

				// Splits GameTime into whole minutes and remaining seconds for the objective text.
				// Example: 60 gives minutes 1 and seconds 0.
				minutes = Mathf.Floor(GameTime / 60);
				seconds = Mathf.Floor(GameTime - minutes * 60);


				StngObjective = "Kill All Zombies in " + minutes + " Min." ;
				StngLevelCash = "Level Cash: $ " + levelCash;
				StrngTagLine= "The City Needs You" ;
			}

			else if (PlayerPrefs.GetInt("LevelNumber") == 1)
			{

				// If gun 1 is not owned, the upgrade button replaces the start button and the
				// level detail texts are hidden. gunLockIndex is saved as "GunUpgrade".
				if (PlayerPrefs.GetInt("BuyGun_1")==0)
				{

					Debug.Log("BuyGun_1");

					UpgradeGunClick = true;

					btnStartGame.SetActive(false);
					btnUpgradeGun.SetActive(true);
					UpgradeGunText.enabled = true;
					TagLineText.enabled = false;
					LevelDetail.enabled = false;
					LevelCashText.enabled = false;
					MinHeadShotText.enabled = false;
					PlayerPrefs.SetInt("GunUpgrade", gunLockIndex);
				
				}

				else
				{
				
					btnStartGame.SetActive(true);
					btnUpgradeGun.SetActive(false);
					UpgradeGunText.enabled = false;



					TagLineText.enabled = true;
					LevelDetail.enabled = true;
					LevelCashText.enabled =true;
					MinHeadShotText.enabled = true;
				
				}

				UpgradeGunText.text = "Upgraded Gun Needed ";



				ObjectiveImage[1].SetActive(true);
				Level[1].SetActive(true);

				Player.transform.position = PlayerPosition[1].transform.position;
				Player.transform.rotation = PlayerPosition[1].transform.rotation;
				GameTime = 60;
				killEnemy = 4;
				levelCash = 140;
				MinHeadShot = 1;


				minutes = Mathf.Floor(GameTime / 60);
				seconds = Mathf.Floor(GameTime - minutes * 60);


				// Unlike level 0, this objective text includes the kill count. StngMinHS is set
				// only on levels that have a head shot minimum.
				StngObjective = "Kill " + killEnemy +" Zombies in " + minutes + " Min." ;
				StngLevelCash = "Level Cash: $ " + levelCash;
				StrngTagLine= "Its Time !" ;
				StngMinHS = "Minimum HeadShot: " + MinHeadShot;
			}
			else if (PlayerPrefs.GetInt("LevelNumber") == 2)
			{
			

				ObjectiveImage[2].SetActive(true);
				Level[2].SetActive(true);

				Player.transform.position = PlayerPosition[2].transform.position;
				Player.transform.rotation = PlayerPosition[2].transform.rotation;
				GameTime = 60;
				killEnemy = 5;
				levelCash = 180;
				MinHeadShot = 2;


				minutes = Mathf.Floor(GameTime / 60);
				seconds = Mathf.Floor(GameTime - minutes * 60);
				StrngTagLine = "Let's check how skilled You are !";

				StngObjective = "Kill " + killEnemy +" Zombies in " + minutes + " Min." ;
				StngLevelCash = "Level Cash: $ " + levelCash;
				StngMinHS = "Minimum HeadShot: " + MinHeadShot;

				}
			else if (PlayerPrefs.GetInt("LevelNumber") == 3)
			{


				ObjectiveImage[3].SetActive(true);
				Level[3].SetActive(true);

				Player.transform.position = PlayerPosition[3].transform.position;
				Player.transform.rotation = PlayerPosition[3].transform.rotation;
				GameTime = 60;
				killEnemy = 6;
				levelCash = 250;

				minutes = Mathf.Floor(GameTime / 60);
				seconds = Mathf.Floor(GameTime - minutes * 60);
				StrngTagLine = "Hit on the Right Target!";
				StngObjective = "Kill " + killEnemy +" Zombies in " + minutes + " Min." ;
				StngLevelCash = "Level Cash: $ " + levelCash;


			}
			else if (PlayerPrefs.GetInt("LevelNumber") == 4)
			{
			



				ObjectiveImage[4].SetActive(true);
				Level[4].SetActive(true);

				Player.transform.position = PlayerPosition[4].transform.position;
				Player.transform.rotation = PlayerPosition[4].transform.rotation;


				// Level 4 requires gun 2. Levels 1, 4, 6, 9, 10 and 11 each gate on guns 1 to 6 in
				// turn, with the same show/hide pattern.
				if (PlayerPrefs.GetInt("BuyGun_2")==0)
				{
					Debug.Log("BuyGun_2");
					btnStartGame.SetActive(false);
					btnUpgradeGun.SetActive(true);
					UpgradeGunText.enabled = true;
					TagLineText.enabled = false;
					LevelDetail.enabled = false;
					LevelCashText.enabled = false;
					MinHeadShotText.enabled = false;


					PlayerPrefs.SetInt("GunUpgrade", gunLockIndex);
					UpgradeGunClick = true;
				}

				else
				{
					btnStartGame.SetActive(true);
					btnUpgradeGun.SetActive(false);
					UpgradeGunText.enabled = false;

					TagLineText.enabled = true;
					LevelDetail.enabled = true;
					LevelCashText.enabled =true;
					MinHeadShotText.enabled = true;
				}


				UpgradeGunText.text = "Upgraded Gun Needed ";


				ObjectiveImage[4].SetActive(true);
				GameTime = 90;
				killEnemy = 6;
				levelCash = 275;
				MinHeadShot = 3;

				// Example: GameTime 90 gives minutes floor(1.5) = 1 and seconds floor(90 - 60) =
				// 30. The objective then reads "Kill 6 Zombies in 1 Min 30 sec."
				minutes = Mathf.Floor(GameTime / 60);
				seconds = Mathf.Floor(GameTime - minutes * 60);


				StngObjective = "Kill " + killEnemy +" Zombies in " + minutes + " Min " + seconds +" sec." ;
				StrngTagLine = "Time to prove your skills !";
				StngLevelCash = "Level Cash: $ " + levelCash;
				StngMinHS = "Minimum HeadShot: " + MinHeadShot;

				
			}
				else if (PlayerPrefs.GetInt("LevelNumber") == 5)
					{
						ObjectiveImage[5].SetActive(true);
						Level[5].SetActive(true);

						Player.transform.position = PlayerPosition[5].transform.position;
						Player.transform.rotation = PlayerPosition[5].transform.rotation;
						// Example: 70 seconds gives minutes 1 and seconds 10, shown as "1 Min 10
						// sec" below.
						GameTime = 70;
						killEnemy = 10;
						levelCash = 320;
					
						minutes = Mathf.Floor(GameTime / 60);
						seconds = Mathf.Floor(GameTime - minutes * 60);
						StrngTagLine = "More HeadShots, More Cash";

						StngObjective = "Kill " + killEnemy +" Zombies in " + minutes + " Min " + seconds +" sec." ;
						StngLevelCash = "Level Cash: $ " + levelCash;

					}
					else if (PlayerPrefs.GetInt("LevelNumber") == 6)
						{
						// Level 6 requires gun 3 before the start button is offered.
						if (PlayerPrefs.GetInt("BuyGun_3")==0)
						{
							btnStartGame.SetActive(false);
							btnUpgradeGun.SetActive(true);
							UpgradeGunText.enabled = true;
							TagLineText.enabled = false;
							LevelDetail.enabled = false;
							LevelCashText.enabled = false;
							MinHeadShotText.enabled = false;
							PlayerPrefs.SetInt("GunUpgrade", gunLockIndex);
							UpgradeGunClick = true;
						}

						else
						{
							btnStartGame.SetActive(true);
							btnUpgradeGun.SetActive(false);
							UpgradeGunText.enabled = false;

							TagLineText.enabled = true;
							LevelDetail.enabled = true;
							LevelCashText.enabled =true;
							MinHeadShotText.enabled = true;
						}


						UpgradeGunText.text = "Upgraded Gun Needed ";

						ObjectiveImage[6].SetActive(true);
						Level[6].SetActive(true);

						Player.transform.position = PlayerPosition[6].transform.position;
						Player.transform.rotation = PlayerPosition[6].transform.rotation;
						GameTime = 90;
						killEnemy = 6;
						levelCash = 300;
						MinHeadShot = 3;
						minutes = Mathf.Floor(GameTime / 60);
						seconds = Mathf.Floor(GameTime - minutes * 60);
						StrngTagLine = "Feel like a Real Sniper!";

						StngObjective = "Kill " + killEnemy +" Zombies in " + minutes + " Min " + seconds +" sec." ;
						StngLevelCash = "Level Cash: $ " + levelCash;
						StngMinHS = "Minimum HeadShot: " + MinHeadShot;
					}
							else if (PlayerPrefs.GetInt("LevelNumber") == 7)
								{
									ObjectiveImage[7].SetActive(true);
									Level[7].SetActive(true);

									Player.transform.position = PlayerPosition[7].transform.position;
									Player.transform.rotation = PlayerPosition[7].transform.rotation;
									GameTime = 60;
									killEnemy = 8;
									levelCash = 250;
									MinHeadShot = 4;
									minutes = Mathf.Floor(GameTime / 60);
									seconds = Mathf.Floor(GameTime - minutes * 60);
									StrngTagLine = "Now is the Time!";

									StngObjective = "Kill " + killEnemy +" Zombies in " + minutes + " Min." ;
									StngLevelCash = "Level Cash: $ " + levelCash;
									StngMinHS = "Minimum HeadShot: " + MinHeadShot;
								}
									else if (PlayerPrefs.GetInt("LevelNumber") == 8)
										{
											ObjectiveImage[8].SetActive(true);
											Level[8].SetActive(true);

											Player.transform.position = PlayerPosition[8].transform.position;
											Player.transform.rotation = PlayerPosition[8].transform.rotation;
											GameTime = 120;
											killEnemy = 7;
											levelCash = 350;
											minutes = Mathf.Floor(GameTime / 60);
											seconds = Mathf.Floor(GameTime - minutes * 60);
											StrngTagLine = "Now is the Time!";

											StngObjective = "Kill All Zombies in "+ minutes + "Min "  ;
											StngLevelCash = "Level Cash: $ " + levelCash;
										}
											else if (PlayerPrefs.GetInt("LevelNumber") == 9)
												{
													// Level 9 requires gun 4. It has the longest limit,
													// 180 seconds, which gives 3 minutes in the text.
													if (PlayerPrefs.GetInt("BuyGun_4")==0)
													{
														btnStartGame.SetActive(false);
														btnUpgradeGun.SetActive(true);
														UpgradeGunText.enabled = true;
														TagLineText.enabled = false;
														LevelDetail.enabled = false;
														LevelCashText.enabled = false;
														MinHeadShotText.enabled = false;
														PlayerPrefs.SetInt("GunUpgrade", gunLockIndex);
														UpgradeGunClick = true;
													}

													else
													{
														btnStartGame.SetActive(true);
														btnUpgradeGun.SetActive(false);
														UpgradeGunText.enabled = false;

														TagLineText.enabled = true;
														LevelDetail.enabled = true;
														LevelCashText.enabled =true;
														MinHeadShotText.enabled = true;
													}
													UpgradeGunText.text = "Upgraded Gun Needed ";
													ObjectiveImage[9].SetActive(true);
													Level[9].SetActive(true);

													Player.transform.position = PlayerPosition[9].transform.position;
													Player.transform.rotation = PlayerPosition[9].transform.rotation;
													GameTime = 180;
													killEnemy = 12;
													levelCash = 400;
													MinHeadShot = 4;
													minutes = Mathf.Floor(GameTime / 60);
													seconds = Mathf.Floor(GameTime - minutes * 60);
													StrngTagLine = "Need sharp Shooting!";

													StngObjective = "Kill " + killEnemy +" Zombies in "+ minutes + "Min " ;
													StngLevelCash = "Level Cash: $ " + levelCash;
													StngMinHS = "Minimum HeadShot: " + MinHeadShot;
												}
													else if(PlayerPrefs.GetInt("LevelNumber") == 10)
														{
															// Level 10 requires gun 5.
															if (PlayerPrefs.GetInt("BuyGun_5")==0)
															{
																btnStartGame.SetActive(false);
																btnUpgradeGun.SetActive(true);
																UpgradeGunText.enabled = true;
																TagLineText.enabled = false;
																LevelDetail.enabled = false;
																LevelCashText.enabled = false;
																MinHeadShotText.enabled = false;
																PlayerPrefs.SetInt("GunUpgrade", gunLockIndex);
																UpgradeGunClick = true;
															}

															else
															{
																btnStartGame.SetActive(true);
																btnUpgradeGun.SetActive(false);
																UpgradeGunText.enabled = false;

																TagLineText.enabled = true;
																LevelDetail.enabled = true;
																LevelCashText.enabled =true;
																MinHeadShotText.enabled = true;
															}
															UpgradeGunText.text = "Upgraded Gun Needed ";
															ObjectiveImage[10].SetActive(true);
															Level[10].SetActive(true);

															Player.transform.position = PlayerPosition[10].transform.position;
															Player.transform.rotation = PlayerPosition[10].transform.rotation;
															GameTime = 120;
															killEnemy = 7;
															levelCash = 450;
															MinHeadShot = 5;
															minutes = Mathf.Floor(GameTime / 60);
															seconds = Mathf.Floor(GameTime - minutes * 60);
															StrngTagLine = "Now is the Time!";
															StngObjective = "Kill " + killEnemy +" Zombies in " + minutes + " Min." ;
															StngLevelCash = "Level Cash: $ " + levelCash;
															StngMinHS = "Minimum HeadShot: " + MinHeadShot;


														}
															else if (PlayerPrefs.GetInt("LevelNumber") == 11)
																{
																// Level 11 requires gun 6. Completing it also sets
																// isReset in Update.
																if (PlayerPrefs.GetInt("BuyGun_6")==0)
																{
																	btnStartGame.SetActive(false);
																	btnUpgradeGun.SetActive(true);
																	UpgradeGunText.enabled = true;
																	TagLineText.enabled = false;
																	LevelDetail.enabled = false;
																	LevelCashText.enabled = false;
																	MinHeadShotText.enabled = false;
																	PlayerPrefs.SetInt("GunUpgrade", gunLockIndex);
																	UpgradeGunClick = true;
																}

																else
																{
																	btnStartGame.SetActive(true);
																	btnUpgradeGun.SetActive(false);
																	UpgradeGunText.enabled = false;

																	TagLineText.enabled = true;
																	LevelDetail.enabled = true;
																	LevelCashText.enabled =true;
																	MinHeadShotText.enabled = true;
																}
																UpgradeGunText.text = "Upgraded Gun Needed ";

																ObjectiveImage[11].SetActive(true);
																Level[11].SetActive(true);

																Player.transform.position = PlayerPosition[11].transform.position;
																Player.transform.rotation = PlayerPosition[11].transform.rotation;
																GameTime = 120;
																killEnemy = 10;
																levelCash = 450;
																MinHeadShot = 6;
																minutes = Mathf.Floor(GameTime / 60);
																seconds = Mathf.Floor(GameTime - minutes * 60);
																StrngTagLine = "Now is the Time to End This!";

																StngObjective = "Kill " + killEnemy +" enemies in " + minutes + " Min." ;
																StngLevelCash = "Level Cash: $ " + levelCash;
																StngMinHS = "Minimum HeadShot: " + MinHeadShot;
															}


		}

			// Starts typing the objective strings letter by letter. The Start button stays
			// non-interactable until TypeText finishes.
			Txtdelay ();
			TagLineText.text = StrngTagLine;
			LevelDetailPauseTxt.text = StngObjective;
			MinHeadShotPauseTxt.text = StngMinHS;
			// The slider starts full at the kill target. Example for level 0: EC_Text reads "0 /
			// 4".
			if (PlayerPrefs.GetString("SceneName") == "SMode")
			{
			EnemyCount.maxValue = killEnemy;
			EnemyCount.value    = killEnemy;
				EC_Text.text = kill_Count + " / " + EnemyCount.maxValue;
			}
		}   
	void Update ()
	{
		// The Home key writes the same MainMenuLoading flag as quitting the app.
		if (Input.GetKey(KeyCode.Home))
		{
			OnApplicationQuit();
		}
		if (HSKBoolImage)
		{
			HeadShotImage();
		}
		if (BSKBoolImage)
		{
			BodyShotImage();
		}

		// The countdown runs only in SMode, after Start is pressed and before any ending sets
		// timestop.
		if (!timestop && GameStart && PlayerPrefs.GetString("SceneName") == "SMode")
		{
			GameTime -= Time.deltaTime;
			minutes = Mathf.Floor(GameTime / 60);
			seconds = Mathf.Floor(GameTime - minutes * 60);


			// The format string uses index 0 and 1 with two-digit padding. Example: GameTime 75.4
			// gives minutes 1 and seconds 15, shown as "01:15".
			Timer.text = string.Format("{00:00}:{01:00}", minutes, seconds);

		}
		else if(PlayerPrefs.GetString("SceneName") == "EMode" && kill_Count % 4 ==0 && EModeEnemy == false)
		{

			if (EModeEnemy)
				return;
			EnemiesInstentiate.Clear();

			EModeEnemy = true;
			kill_Count =0;

			// Builds a random order of all prefab indices, so the six enemies spawned below are
			// distinct prefabs.
			DecimalRandomGenerate(Arr_Enemies.Length);


			for (int i=0; i<=5 ; i++)
			{
				// Every enemy spawns at the same initiate point with no rotation and is parented
				// under EnemiesIns.
				GameObject enemy = Instantiate (Arr_Enemies [randomNumbers [i]],EnemyInitiatePoint.transform.position, Quaternion.identity);
				enemy.transform.parent = EnemiesIns.transform;
				EnemiesInstentiate.Add (enemy);

				
			}
		
				Arr_EnemyIns = new GameObject[EnemiesInstentiate.Count];
				EnemiesInstentiate.CopyTo (Arr_EnemyIns);



			foreach(GameObject _GameObject in Arr_EnemyIns)
			{

				_GameObject.SetActive (true);
			}
			// The slider is resized to the batch size, six, and starts full.
			EnemyCount.maxValue = Arr_EnemyIns.Length;
			EnemyCount.value    = Arr_EnemyIns.Length;
		
			
		}
		// Time out triggers at 0.5 seconds left rather than at 0.
		if (GameTime <= .5  && !levelFailed && !levelCompleted && PlayerPrefs.GetString("SceneName") == "SMode") 
		{
			// GameObject.Find returns only active objects. If any of these panels is showing,
			// Update returns here, which also skips every later check this frame.
			if (GameObject.Find("LevelFailedPanel") || GameObject.Find("PausePanel") || GameObject.Find("LevelCompletedPanel") || GameObject.Find("ObjectivePanel") )
			{
				return;
			}
			if (levelFailed)
			{
				return;
			}

			if (GameTime <= 0.5)
			{
				ReasonText.text = " ' Time Out ' " ;
			}

			// A failure pays only for kills and gives no level cash. Example: 3 head shots and 2
			// body shots give 3*20 + 2*10 = 80.
			totalCash = headShotCash * headShotCount + bodyShotCash * bodyShotCount;

			HeadSAmount = headShotCash * headShotCount;
			BodySAmount = bodyShotCash * bodyShotCount; 
			TotalHBSAmount = HeadSAmount + BodySAmount;
			totalKilled = headShotCount + bodyShotCount;

			// Cash earned is added to the saved total even though the level failed.
			PlayerPrefs.SetInt ("Cash",PlayerPrefs.GetInt("Cash") + totalCash);

			levelFailed = true;
			timestop = true;
		
			if (PlayerPrefs.GetInt("music")==1)
			{
				SoundController.Musix.Stop ();
			}

			// The ad is shown before the failure panel. LF_Panel still waits one second before
			// pausing.
			GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();

			LF_Panel();

		}
		// Below 11 seconds, the ticking coroutine starts once if sound is on. GameEndTimer is set
		// either way, so it is never restarted.
		if (!GameEndTimer && GameTime < 11 && !levelFailed && !levelCompleted && PlayerPrefs.GetString("SceneName") == "SMode") 
		{
			if (PlayerPrefs.GetInt("sound")==1)
			{
			TimerEnd ();
			}
			GameEndTimer = true;
		}

		// The bullets-gone flag comes from the GamePlay UI script and ends the level like a time
		// out.
		if (GunBulletHandling.BulletsCheck && !levelFailed && !levelCompleted && PlayerPrefs.GetString("SceneName") == "SMode")
		{
			if (GameObject.Find("LevelFailedPanel") || GameObject.Find("PausePanel") || GameObject.Find("LevelCompletedPanel") || GameObject.Find("ObjectivePanel") )
			{
				return;
			}
			if (levelFailed)
			{
				return;
			}

			if (GunBulletHandling.BulletsCheck)
			{
				ReasonText.text = " ' Bullets End ' ";
			}

			totalCash = headShotCash * headShotCount + bodyShotCash * bodyShotCount;

			HeadSAmount = headShotCash * headShotCount;
			BodySAmount = bodyShotCash * bodyShotCount; 
			TotalHBSAmount = HeadSAmount + BodySAmount;
			totalKilled = headShotCount + bodyShotCount;

			PlayerPrefs.SetInt ("Cash",PlayerPrefs.GetInt("Cash") + totalCash);
			levelFailed = true;
			timestop = true;

			if (PlayerPrefs.GetInt("music")==1)
			{
				SoundController.Musix.Stop ();
			}

			GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();

			LF_Panel();

		}
		// A dead civilian fails the level. The failure sets levelFailed, so this branch does not
		// run again.
		if (CivilianDeadCount >= 1 && !levelFailed  && !levelCompleted && PlayerPrefs.GetString("SceneName") == "SMode")
		{
			if (GameObject.Find("LevelFailedPanel") || GameObject.Find("PausePanel") || GameObject.Find("LevelCompletedPanel") || GameObject.Find("ObjectivePanel") )
			{
				return;
			}
			if (levelFailed)
			{
				return;
			}
			if (CivilianDeadCount >= 1)
			{
				ReasonText.text = " 'Civilian Died ' " ;
				
			}

			totalCash = headShotCash * headShotCount + bodyShotCash * bodyShotCount;

			HeadSAmount = headShotCash * headShotCount;
			BodySAmount = bodyShotCash * bodyShotCount; 
			TotalHBSAmount = HeadSAmount + BodySAmount;
			totalKilled = headShotCount + bodyShotCount;

			PlayerPrefs.SetInt ("Cash",PlayerPrefs.GetInt("Cash") + totalCash);
			levelFailed = true;
			timestop = true;
			
			if (PlayerPrefs.GetInt("music")==1)
			{
				SoundController.Musix.Stop ();
			}

			GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();

			LF_Panel();

		}
		// Unlike the other failure checks, this branch is not limited to SMode. The inner
		// levelFailed check stops it from repeating.
		if (VehicalHealth.isHealthDown)
		{
			if (GameObject.Find("LevelFailedPanel") || GameObject.Find("PausePanel") || GameObject.Find("LevelCompletedPanel") || GameObject.Find("ObjectivePanel") )
			{
				return;
			}
			if (levelFailed)
			{
				return;
			}
			if (VehicalHealth.isHealthDown)
			{
				ReasonText.text = " 'Vehical Down' " ;

			}

			totalCash = headShotCash * headShotCount + bodyShotCash * bodyShotCount;

			HeadSAmount = headShotCash * headShotCount;
			BodySAmount = bodyShotCash * bodyShotCount; 
			TotalHBSAmount = HeadSAmount + BodySAmount;
			totalKilled = headShotCount + bodyShotCount;

			PlayerPrefs.SetInt ("Cash",PlayerPrefs.GetInt("Cash") + totalCash);
			levelFailed = true;
			timestop = true;

			if (PlayerPrefs.GetInt("music")==1)
			{
				SoundController.Musix.Stop ();
			}
			// Hides the scope view as well, which the other failure branches leave unchanged.
			GunView.SetActive(false);
			GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();

			LF_Panel();

		}

		// Completion needs kill_Count to equal killEnemy exactly, with at least 0.1 seconds left.
		if (!levelCompleted && kill_Count == killEnemy && PlayerPrefs.GetString("SceneName") == "SMode" && GameTime >= .1)
		{
			if (GameObject.Find("LevelFailedPanel") || GameObject.Find("PausePanel") || GameObject.Find("LevelCompletedPanel") || GameObject.Find("ObjectivePanel") )
			{
				return;
			}
			if (levelCompleted)
			{
				return;
			}
			levelCompleted = true;
			timestop = true;


			// With enough head shots, the next level is unlocked. Example: SceneNumber 0 and
			// LevelNumber 2 set key "0_LevelLock_3" to 1.
			if (headShotCount >= MinHeadShot)
			{
				int unlevelnum = (PlayerPrefs.GetInt ("LevelNumber") + 1);
				PlayerPrefs.SetInt (PlayerPrefs.GetInt ("SceneNumber") + "_LevelLock_" + unlevelnum , 1);
				Debug.Log ("Unlock" + PlayerPrefs.GetInt (PlayerPrefs.GetInt ("SceneNumber") + "_LevelLock_" + unlevelnum, 1));
				if (PlayerPrefs.GetInt("LevelNumber") >= 11)
				{
					Debug.Log("Congratulations");

					isReset = true;
				}
				// Success adds the level cash. Example for level 2: 180 + 3*20 + 2*10 = 260.
				totalCash = levelCash + headShotCash * headShotCount + bodyShotCash * bodyShotCount;
			
				HeadSAmount = headShotCash * headShotCount;
				BodySAmount = bodyShotCash * bodyShotCount; 
				TotalHBSAmount = HeadSAmount + BodySAmount;
				totalKilled = headShotCount + bodyShotCount;

				PlayerPrefs.SetInt ("Cash",PlayerPrefs.GetInt("Cash") + totalCash);
				if (PlayerPrefs.GetInt("music")==1)
				{
					SoundController.Musix.Stop ();
				}

				GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();

				LC_Panel();

			

			}
			else
			{


			
				// Reaching the kill count without enough head shots is treated as a failure: no
				// unlock and no level cash. levelCompleted is still set, so these branches do not
				// run again.
				totalCash = headShotCash * headShotCount + bodyShotCash * bodyShotCount;

				HeadSAmount = headShotCash * headShotCount;
				BodySAmount = bodyShotCash * bodyShotCount; 
				TotalHBSAmount = HeadSAmount + BodySAmount;
				totalKilled = headShotCount + bodyShotCount;

				Debug.Log("HeadShotAmount" + HeadSAmount + "BodyShotAmount"+ BodySAmount);
				Debug.Log("HeadShott" + headShotCount + "BodyShott"+ bodyShotCount);

				PlayerPrefs.SetInt ("Cash",PlayerPrefs.GetInt("Cash") + totalCash);


				if (headShotCount < MinHeadShot)
				{
					ReasonText.text = " ' Objective Incomplete ' " ;

				}
				if (PlayerPrefs.GetInt("music")==1)
				{
					SoundController.Musix.Stop ();
				}

				GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();

				LF_Panel();
			}

		}

		
	}
	/// <summary>
	/// Destroys the spawned dead-player object, found by its clone name.
	/// </summary>
	public void DieCamDestroy()
	{
		Destroy(GameObject.Find("PlayerDeadObj(Clone)"));
	}
	public void TimerEnd()
	{
		StartCoroutine(EnumTimerEnd());
	}
	/// <summary>
	/// Plays the tick and repeats every second while the SMode level is still running. The wait
	/// uses scaled time, so it stops advancing once timeScale is 0.
	/// </summary>
	public IEnumerator EnumTimerEnd()
	{
		TimerSound.Play();
		yield return new WaitForSeconds(1);
		if (!levelFailed && !levelCompleted && PlayerPrefs.GetString("SceneName") == "SMode") 
		{
			StartCoroutine(EnumTimerEnd());
		}
	}
	public void LF_Panel()
	{
		StartCoroutine(LevelfailedTimeDelay());
	}
	/// <summary>
	/// The one-second scaled wait runs before the pause, since the Update endings leave timeScale
	/// at 1. After it, the panels are shown, the counters start and the game pauses.
	/// </summary>
	public IEnumerator LevelfailedTimeDelay()
	{
		yield return new WaitForSeconds(1);
		GameOverPannel.SetActive(true);
		SummaryPanel.SetActive(true);


		Summary();
	
		Time.timeScale = 0f;

		// Hides every zombie and civilian so nothing stays visible behind the summary.
		for(int i=0; i<= Zombies.Length-1; i++)
		{
			Zombies[i].SetActive(false);
		}
		for(int i=0; i<= Civilians.Length-1; i++)
		{
			Civilians[i].SetActive(false);
		}
		GamePlayCanvas.SetActive(false);
		GameObject.Find("Player").GetComponent<FPSInputController>().enabled = false;
		GameObject.Find("Player").GetComponent<FPSController>().enabled = false;
	}
	public void LC_Panel()
	{
		StartCoroutine(LevelCompleteTimeDelay());
	}
	/// <summary>
	/// Same sequence as the failure path, plus the level cash count-up. Here timeScale is set to 0
	/// after the objects are hidden.
	/// </summary>
	public IEnumerator LevelCompleteTimeDelay()
	{
		yield return new WaitForSeconds(1);
		LevelCompletePannel.SetActive(true);
		SummaryPanel.SetActive(true);
		LevelCashSummary();

		Summary();
		for(int i=0; i<= Zombies.Length-1; i++)
		{
			Zombies[i].SetActive(false);
		}
		for(int i=0; i<= Civilians.Length-1; i++)
		{
			Civilians[i].SetActive(false);
		}
		GamePlayCanvas.SetActive(false);
		Time.timeScale = 0f;
		GameObject.Find("Player").GetComponent<FPSInputController>().enabled = false;
		GameObject.Find("Player").GetComponent<FPSController>().enabled = false;
	}
	public void LevelCashSummary()
	{
		StartCoroutine(LevelCashTimeDelay());
	}

	/// <summary>
	/// Counts LC_Text up from 0 to levelCash. A 0.0001-second realtime wait is shorter than a
	/// frame, so it advances about one step per frame: 180 takes roughly 181 frames.
	/// </summary>
	public IEnumerator LevelCashTimeDelay ()
	{
		for(int j=0; j<=levelCash; j++)
		{
			yield return new WaitForSecondsRealtime (0.0001f);
			LC_Text.text     = j.ToString();
		}
	}
	/// <summary>
	/// Starts seven independent count-up coroutines that run in parallel. Each one reads its
	/// field's value at the moment it runs.
	/// </summary>
	public void Summary()
	{
		StartCoroutine(HeadShotTimeDelay ());
		StartCoroutine(HeadShotAmountTimeDelay ());
		StartCoroutine(BodyShotTimeDelay ());
		StartCoroutine(BodyShotAmountTimeDelay ());
		StartCoroutine(TotalKillTimeDelay ());
		StartCoroutine(TotalHBSAmountTimeDelay ());
		StartCoroutine(CashTimeDelay ());
	}
	/// <summary>
	/// Counts up at 0.3 seconds per step, starting from 0. Example: 3 head shots take four steps,
	/// about 1.2 seconds.
	/// </summary>
	public IEnumerator HeadShotTimeDelay ()
	{
		for(int j=0; j<=headShotCount; j++)
		{
			yield return new WaitForSecondsRealtime (0.3f);
			HSK_Text.text     = j.ToString();
		}
	}
	public IEnumerator HeadShotAmountTimeDelay ()
	{
		// Counts the head shot cash up at 0.01 seconds per step. Example: 60 takes about 0.61
		// seconds.
		for(int j=0; j<=HeadSAmount; j++)
		{
			yield return new WaitForSecondsRealtime (0.01f);
			HSA_Text.text     = j.ToString();

		}
	}
	public IEnumerator BodyShotTimeDelay ()
	{
		for(int j=0; j<=bodyShotCount; j++)
		{
			yield return new WaitForSecondsRealtime (0.3f);
			BSK_Text.text     = j.ToString();
		}
	}
	public IEnumerator BodyShotAmountTimeDelay ()
	{
		for(int j=0; j<=BodySAmount; j++)
		{
			yield return new WaitForSecondsRealtime (0.01f);
			BSA_Text.text     = j.ToString();
		}
	}
	public IEnumerator TotalKillTimeDelay ()
	{
		// totalKilled counts only head and body shots, so it matches the kill text only when every
		// kill is one of those.
		for(int j=0; j<=totalKilled; j++)
		{
			yield return new WaitForSecondsRealtime (0.3f);
			TK_Text.text     = j.ToString();
		}
	}
	public IEnumerator TotalHBSAmountTimeDelay ()
	{
		for(int j=0; j<=TotalHBSAmount; j++)
		{
			yield return new WaitForSecondsRealtime (0.01f);
			TBHSA_Text.text     = j.ToString();
		}
	}
	public IEnumerator CashTimeDelay ()
	{
		// Starts at 1, so if totalCash is 0 the loop does not run and CE_Text keeps its earlier
		// text. The buttons are disabled only during each wait and are interactable again after
		// the last step.
		for(int j=1; j<=totalCash; j++)
		{
			btnGoBack.interactable = false;
			btnNextLevel.interactable = false;
			btnGoBackSecnd.interactable = false;
			btnRetry.interactable = false;
			btnRetrySecnd.interactable = false;

			// Restarts the scoring sound on every step when sound is on.
			ScoringSoundControl();
			yield return new WaitForSecondsRealtime (0.0001f);
			CE_Text.text     = j.ToString();

			btnGoBack.interactable = true;
			btnNextLevel.interactable = true;
			btnGoBackSecnd.interactable = true;
			btnRetry.interactable = true;
			btnRetrySecnd.interactable = true;
		}
	}
	public void HeadShotImage()
	{
		StartCoroutine(HeadShotImageDelay ());
	}
	/// <summary>
	/// Shows the popup for one scaled second, then hides it and clears the flag that makes Update
	/// start this coroutine.
	/// </summary>
	public IEnumerator HeadShotImageDelay ()
	{
			HeadShotPopupImage.SetActive (true);
		   yield return new WaitForSeconds (1.0f);
		   HSKBoolImage = false;
		  HeadShotPopupImage.SetActive (false);
	}
	public void BodyShotImage()
	{
		StartCoroutine(BodyShotImageDelay ());
	}
	public IEnumerator BodyShotImageDelay ()
	{
			BodyShotPopupImage.SetActive (true);
		 yield return new WaitForSeconds (1.0f);
			BSKBoolImage = false;
		 BodyShotPopupImage.SetActive (false);

	}
	/// <summary>
	/// Every button plays the click sound; only "Start" does more. It activates the level, restores
	/// time and input, swaps the panels and plays a random civilian shout.
	/// </summary>
	public void ObjectiveBtnController(string btnName)
	{
		BtnSoundControl();
		if (btnName == "Start")
		{
			for(int i=0; i<= Civilians.Length-1; i++)
			{
				Civilians[i].SetActive(true);
			}
			for(int i=0; i<= Zombies.Length-1; i++)
			{
				Zombies[i].SetActive(true);
			}
			GunView.SetActive(true);
			// Restores normal time; the timer in Update starts counting once GameStart is true.
			Time.timeScale = 1;
			GameStart = true;
			GameObject.Find("Player").GetComponent<FPSInputController>().enabled = true;
			GameObject.Find("Player").GetComponent<FPSController>().enabled = true;
			ObjectivePanel.SetActive(false);
			GamePlayCanvas.SetActive(true);

			// Random.Range with int arguments excludes the upper bound, so any index from 0 to
			// Length-1 can be chosen.
			GetComponent<AudioSource>().clip = CivilShout[Random.Range(0,CivilShout.Length)];
			GetComponent<AudioSource>().Play();
		}
	}

	/// <summary>
	/// Fills randomNumbers with a random order of 0..genPos-1 by drawing until a value has not been
	/// used. Example genPos 3: draws 2, then 2 again (rejected and retried), then 0, then 1, giving
	/// [2,0,1]. genPos 0 gives an empty array.
	/// </summary>
	public void DecimalRandomGenerate(int genPos)
	{
		int namePos = 0;
		randomNumbers = new int[genPos];
		while (namePos < randomNumbers.Length)
		{
			bool duplicateFound = false;
			int randomNumber = Random.Range(0, genPos);
			randomNumbers[namePos] = randomNumber;

			for (int prevNamesPos = 0; prevNamesPos < namePos; prevNamesPos++)
			{
				if (randomNumbers[prevNamesPos] == randomNumbers[namePos])
				{
					duplicateFound = true;
					break;
				}
			}
			if (duplicateFound)
			{
				// Cancels the increment below, so the same slot is drawn again.
				namePos--;
			}
			namePos++;
		}
	}
	/// <summary>
	/// Lowers the kill slider by one. The SMode text shows kill_Count as it is when this is called.
	/// </summary>
	public void EnemyCountSlider()
	{
		if (PlayerPrefs.GetString("SceneName") == "SMode")
		{
			EnemyCount.value-- ;
			EC_Text.text = kill_Count + " / " + EnemyCount.maxValue;
		}
		if (PlayerPrefs.GetString("SceneName") == "EMode")
		{
			EnemyCount.value-- ;

		}
	}
	public void Txtdelay ()
	{
		StartCoroutine(TypeText());
		btnStart.interactable = false;
	}
	/// <summary>
	/// Appends one character at a time to the existing text, so the texts must start empty for a
	/// clean result. Realtime waits keep it running while timeScale is 0. Example: "Level Cash: $
	/// 120" has 17 characters and takes about 1.36 seconds.
	/// </summary>
	public IEnumerator TypeText()
		{
		
		
			foreach (char letter in StngObjective.ToCharArray())
			{
				LevelDetail.text += letter;
				// The typing click plays only when sound is on and a Typingsound source is
				// assigned.
				if (PlayerPrefs.GetInt("sound")==1 && Typingsound)
				{
					GetComponent<AudioSource>().PlayOneShot(Typingsound.clip);
				}

				yield return new WaitForSecondsRealtime (.08f);
			}

		foreach (char letter in StngLevelCash.ToCharArray())
		{

			LevelCashText.text += letter;
			if (PlayerPrefs.GetInt("sound")==1 && Typingsound)
			{
				GetComponent<AudioSource>().PlayOneShot(Typingsound.clip);
			}
			yield return new WaitForSecondsRealtime (.08f);
		}

		foreach (char letter in StngMinHS.ToCharArray())
		{

			MinHeadShotText.text +=letter;
			if (PlayerPrefs.GetInt("sound")==1 && Typingsound)
			{
				GetComponent<AudioSource>().PlayOneShot(Typingsound.clip);
			}
			yield return new WaitForSecondsRealtime (.08f);
		}


		// Re-enables Start only after all three strings are typed.
		btnStart.interactable = true;

			
		}
	/// <summary>
	/// Unity calls this on quit, and Update also calls it on Home. Both write MainMenuLoading as 0.
	/// </summary>
	public void OnApplicationQuit()
	{
		PlayerPrefs.SetInt("MainMenuLoading", 0);
	
	}
	public void BtnSoundControl ()
	{
		if (PlayerPrefs.GetInt("sound")==1)
		{
			// Uses PlayOneShot on this object's AudioSource, so clicks overlap instead of cutting
			// each other off.
			GetComponent<AudioSource>().PlayOneShot(BtnClickSound.clip);
		}
	}


	public void ScoringSoundControl ()
	{
		if (PlayerPrefs.GetInt("sound")==1)
		{
			// Play restarts ScoringSound from the beginning each call, so rapid count-up steps
			// keep retriggering it.
			ScoringSound.Play ();
		}
	}
}
