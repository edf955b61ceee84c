/*
 * Runs a gun store screen that shows one gun model at a time, with stat sliders and a price label
 * that follow the selected index, and keeps purchase and equip state in PlayerPrefs keys. Start
 * picks the first index from "GunUpgrade" or "CurrentGun", depending on
 * GameManagerScript.UpgradeGunClick, then sets which objects are visible. BtnController, called
 * from UI buttons by name, moves the index or starts a purchase or an equip. Buying takes two
 * steps: "Buy" checks cash and sets confirmation, then YNButton("Yes") takes the price and sets
 * "BuyGun_<index>" to 1.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Rendering;
using DG.Tweening;

public class GunStore_manage : MonoBehaviour
{
    public GameObject[] gunSwipe;
    public GameObject buy_button, equipe_button, equiped_button, NECMessage, ConfirmBuy, GunLockImage;

    /// <summary>
    /// Index into gunSwipe and into every parallel array below, so those arrays need at least
    /// gunSwipe.Length entries.
    /// </summary>
    public int arrayIndexer;
    public Slider Sl_Power, Sl_MagzineSize, Sl_FireRate, Sl_Stability;
    public float[] arr_power, arr_magzine_size, arr_fire_rate, arr_stability;
    /// <summary>
    /// Label text is read with int.Parse, so each label must hold a plain integer or a
    /// FormatException is thrown.
    /// </summary>
    public Text[] arr_GunPrice;
    public GameObject[] arr_gunPriceImages;
    public GameObject next_button, prev_button;
    public Text totalCashText;
    /// <summary>
    /// Price of the gun on screen, filled from its label, and later compared with and taken from
    /// "Cash" by Buy and YNButton.
    /// </summary>
    public int gunPrice;
    /// <summary>
    /// Set to true only when Buy found enough cash; YNButton takes money only while this is true.
    /// </summary>
    public bool confirmation;
    public Text confirmationText;
    public AudioSource BtnClickSound, GunSwipeSound;

    private GameManagerScript GameManager;

    void Start()
    {
        confirmation = false;
        totalCashText.text = PlayerPrefs.GetInt("Cash").ToString();
        // Marks gun 0 as owned on every load, so the first gun is never locked.
        PlayerPrefs.SetInt("BuyGun_" + 0, 1);
        if (GameManagerScript.UpgradeGunClick)
        {
            arrayIndexer = PlayerPrefs.GetInt("GunUpgrade");
        }
        else
        {
            arrayIndexer = PlayerPrefs.GetInt("CurrentGun");
        }

        for (int i = 0; i <= (gunSwipe.Length - 1); i++)
        {
            if (i == arrayIndexer)
            {
                gunSwipe[i].SetActive(true);

                // In upgrade mode the price label is shown and parsed whether or not the gun is
                // owned; otherwise it is hidden.
                if (GameManagerScript.UpgradeGunClick)
                {
                    arr_GunPrice[i].enabled = true;
                    arr_gunPriceImages[i].SetActive(true);
                    gunPrice = int.Parse(arr_GunPrice[arrayIndexer].text);
                }
                else
                {
                    arr_GunPrice[i].enabled = false;
                    arr_gunPriceImages[i].SetActive(false);
                }

                Sl_Power.value = arr_power[arrayIndexer];
                Sl_MagzineSize.value = arr_magzine_size[arrayIndexer];
                Sl_FireRate.value = arr_fire_rate[arrayIndexer];
                Sl_Stability.value = arr_stability[arrayIndexer];
            }
            else
            {
                gunSwipe[i].SetActive(false);
            }
        }
        //checking whether gun is purchased or not
        if (PlayerPrefs.GetInt("BuyGun_" + arrayIndexer) == 1)
        {
            GunLockImage.SetActive(false);
            if (PlayerPrefs.GetInt("EquipeGun") == arrayIndexer)
            {
                buy_button.SetActive(false);
                equipe_button.SetActive(false);
                equiped_button.SetActive(true);
            }
            else
            {
                buy_button.SetActive(false);
                equipe_button.SetActive(true);
                equiped_button.SetActive(false);
            }
        }
        else
        {
            GunLockImage.SetActive(true);
        }

        //Activate or deactivate next/prev button based on its getting reached to array end or start
        if (arrayIndexer == (gunSwipe.Length) - 1)
            next_button.SetActive(false);
        else
            next_button.SetActive(true);
        // With four guns, index 3 hides Next and index 0 hides Previous; a single gun hides both.
        if (arrayIndexer == 0)
            prev_button.SetActive(false);
        else
            prev_button.SetActive(true);
    }

    void Update()
    {
        // GetKey is true on every frame the key is held, so the PlayerPrefs write repeats until it
        // is released.
        if (Input.GetKey(KeyCode.Home))
        {
            OnApplicationQuit();
        }
    }

    /// <summary>
    /// The name comes from the button's event; "Next", "Previous", "Buy" and "Equipe" act, and any
    /// other name only refreshes the Next/Previous buttons at the end.
    /// </summary>
    public void BtnController(string name)
    {
        if (name == "Next")
        {
            // The swipe sound plays even at the last gun, where the index stays the same.
            BtnGunSwipeControl();
            if (arrayIndexer < (gunSwipe.Length - 1))
            {
                arrayIndexer += 1;
                Sl_Power.value = arr_power[arrayIndexer];
                Sl_MagzineSize.value = arr_magzine_size[arrayIndexer];
                Sl_FireRate.value = arr_fire_rate[arrayIndexer];
                Sl_Stability.value = arr_stability[arrayIndexer];

                // Shows only the newly selected gun and sets its price, lock and buttons from its
                // "BuyGun_" and "EquipeGun" state.
                for (int i = 0; i <= gunSwipe.Length - 1; i++)
                {
                    if (i == arrayIndexer)
                    {
                        gunSwipe[i].SetActive(true);
                        if (PlayerPrefs.GetInt("BuyGun_" + arrayIndexer) == 1)
                        {
                            arr_GunPrice[i].enabled = false;
                            arr_gunPriceImages[i].SetActive(false);
                            GunLockImage.SetActive(false);
                            if (PlayerPrefs.GetInt("EquipeGun") == arrayIndexer)
                            {
                                buy_button.SetActive(false);
                                equipe_button.SetActive(false);
                                equiped_button.SetActive(true);
                            }
                            else
                            {
                                buy_button.SetActive(false);
                                equipe_button.SetActive(true);
                                equiped_button.SetActive(false);
                            }
                        }
                        else
                        {
                            // gunPrice is refreshed only for a gun not yet owned; owned guns keep
                            // the previous value, which Buy does not reach because its button is
                            // hidden.
                            gunPrice = int.Parse(arr_GunPrice[i].text);
                            arr_GunPrice[i].enabled = true;
                            arr_gunPriceImages[i].SetActive(true);
                            buy_button.SetActive(true);
                            GunLockImage.SetActive(true);
                            equipe_button.SetActive(false);
                            equiped_button.SetActive(false);
                        }
                    }
                    else
                    {
                        gunSwipe[i].SetActive(false);
                    }
                }
            }
        }
        if (name == "Previous")
        {
            // Mirrors the "Next" branch with the index going down one, clamped at 0.
            BtnGunSwipeControl();
            if (arrayIndexer > 0)
            {
                arrayIndexer -= 1;
                Sl_Power.value = arr_power[arrayIndexer];
                Sl_MagzineSize.value = arr_magzine_size[arrayIndexer];
                Sl_FireRate.value = arr_fire_rate[arrayIndexer];
                Sl_Stability.value = arr_stability[arrayIndexer];

                for (int i = 0; i <= gunSwipe.Length - 1; i++)
                {
                    if (i == arrayIndexer)
                    {
                        gunSwipe[i].SetActive(true);
                        if (PlayerPrefs.GetInt("BuyGun_" + arrayIndexer) == 1)
                        {
                            arr_GunPrice[i].enabled = false;
                            arr_gunPriceImages[i].SetActive(false);
                            GunLockImage.SetActive(false);
                            if (PlayerPrefs.GetInt("EquipeGun") == arrayIndexer)
                            {
                                buy_button.SetActive(false);
                                equipe_button.SetActive(false);
                                equiped_button.SetActive(true);
                            }
                            else
                            {
                                buy_button.SetActive(false);
                                equipe_button.SetActive(true);
                                equiped_button.SetActive(false);
                            }
                        }
                        else
                        {
                            gunPrice = int.Parse(arr_GunPrice[arrayIndexer].text);
                            arr_GunPrice[i].enabled = true;
                            arr_gunPriceImages[i].SetActive(true);
                            buy_button.SetActive(true);
                            GunLockImage.SetActive(true);
                            equipe_button.SetActive(false);
                            equiped_button.SetActive(false);
                        }
                    }
                    else
                    {
                        gunSwipe[i].SetActive(false);
                    }
                }
            }
        }
        if (name == "Buy")
        {
            BtnSoundControl();
            // Two separate checks each read "Cash", and only one can match; with Cash 500 and
            // price 800 the second one shows NECMessage and clears confirmation.
            if (PlayerPrefs.GetInt("Cash") >= gunPrice)
            {
                confirmationText.text = " $ " + gunPrice;
                ConfirmBuy.SetActive(true);
                confirmation = true;
            }
            if (PlayerPrefs.GetInt("Cash") < gunPrice)
            {
                NECMessage.SetActive(true);
                confirmation = false;
            }
        }
        if (name == "Equipe")
        {
            BtnSoundControl();
            // Writes both keys, so the next non-upgrade visit to the store opens on this gun.
            if (PlayerPrefs.GetInt("BuyGun_" + arrayIndexer) == 1)
            {
                PlayerPrefs.SetInt("EquipeGun", arrayIndexer);
                PlayerPrefs.SetInt("CurrentGun", arrayIndexer);
            }
            buy_button.SetActive(false);
            equipe_button.SetActive(false);
            equiped_button.SetActive(true);
        }

        //Activate or deactivate next/prev button based on its getting reached to array end or start
        if (arrayIndexer == (gunSwipe.Length) - 1)
            next_button.SetActive(false);
        else
            next_button.SetActive(true);
        // This block runs after every button name, so navigation buttons always match the final
        // index.
        if (arrayIndexer == 0)
            prev_button.SetActive(false);
        else
            prev_button.SetActive(true);
    }
    /// <summary>
    /// Closes the not-enough-cash message opened by Buy.
    /// </summary>
    public void OKButton()
    {
        BtnSoundControl();
        NECMessage.SetActive(false);
    }
    /// <summary>
    /// Second step of a purchase: with Cash 1200 and gunPrice 800, "Yes" stores 400 and turns Buy
    /// into Equip; "No" only closes the dialog.
    /// </summary>
    public void YNButton(string btnName)
    {
        BtnSoundControl();
        if (btnName == "Yes")
        {
            if (confirmation == true)
            {
                arr_GunPrice[arrayIndexer].enabled = false;
                arr_gunPriceImages[arrayIndexer].SetActive(false);
                GunLockImage.SetActive(false);
                PlayerPrefs.SetInt("BuyGun_" + arrayIndexer, 1);
                PlayerPrefs.SetInt("Cash", (PlayerPrefs.GetInt("Cash")) - gunPrice);
                // This label gets a "$ " prefix, while Start writes the bare number.
                totalCashText.text = "$ " + PlayerPrefs.GetInt("Cash").ToString();
                buy_button.SetActive(false);
                equipe_button.SetActive(true);
                equiped_button.SetActive(false);
            }
            // The dialog closes on "Yes" whether or not a purchase happened.
            ConfirmBuy.SetActive(false);
        }
        if (btnName == "No")
        {
            ConfirmBuy.SetActive(false);
        }
    }
    /// <summary>
    /// A "Back" value of 1 returns to "LevelSelection", any other value to "MainMenuLive"; the load
    /// is asynchronous and the method returns before it finishes.
    /// </summary>
    public void Back()
    {
        BtnSoundControl();
        if (PlayerPrefs.GetInt("Back") == 1)
        {
            UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("LevelSelection");
        }
        else
        {
            UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("MainMenuLive");
        }
    }

    /// <summary>
    /// Unity calls this on quit, and Update also calls it directly while Home is held.
    /// </summary>
    public void OnApplicationQuit()
    {
        PlayerPrefs.SetInt("MainMenuLoading", 0);
    }

    /// <summary>
    /// Plays the clip held by BtnClickSound through the AudioSource on this GameObject, and only
    /// when "sound" is 1; GetComponent runs on each call, so that component must exist.
    /// </summary>
    public void BtnSoundControl()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(BtnClickSound.clip);
        }
    }

    /// <summary>
    /// Same as BtnSoundControl but with GunSwipeSound's clip, used by the Next and Previous
    /// branches.
    /// </summary>
    public void BtnGunSwipeControl()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(GunSwipeSound.clip);
        }
    }
}
