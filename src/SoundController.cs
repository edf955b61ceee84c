/*
 * Keeps music and sound on/off choices in PlayerPrefs, applies them in Awake and stores new values
 * when the UI toggles change. Awake seeds both preferences to 1 on first run, then sets the
 * toggles to match only when scene index 0 is loaded, while music is started or stopped in every
 * scene. The sound preference is only stored here; nothing in this class plays or mutes the Sound
 * source.
 */
using UnityEngine;
using UnityEngine.UI;


public class SoundController : MonoBehaviour {

    public Toggle music;
    public AudioSource Musix;
    public Toggle sound;
    public AudioSource Sound;
	void Awake () {
        // GetInt returns 0 for a missing key, so this default runs once, until the prefs are
        // cleared.
        if (PlayerPrefs.GetInt("music_first") == 0)
        {
            PlayerPrefs.SetInt("music", 1);
            PlayerPrefs.SetInt("music_first", 1);
        }
        if (PlayerPrefs.GetInt("sound_first") == 0)
        {
            PlayerPrefs.SetInt("sound", 1);
            PlayerPrefs.SetInt("sound_first", 1);
        }

        CheckSoundToggle();

        if (PlayerPrefs.GetInt("music") == 1)
        {
            if (Application.loadedLevel == 0)
            {
                music.isOn = true;
            }
            Musix.Play();
        }
        else
        { 
            if(Application.loadedLevel == 0)
            {
                music.isOn = false;
            }
            Musix.Stop();
        }
        
	}
    void CheckSoundToggle()
    { 
        if(PlayerPrefs.GetInt("sound") == 1)
        {
            if (Application.loadedLevel == 0)
            {
                sound.isOn = true;
            }
        }
        else if(Application.loadedLevel == 0)
        {
            sound.isOn = false;
        }
    }
	
    /// <summary>
    /// Turning music off pauses the source rather than stopping it, unlike Awake, which calls Stop.
    /// </summary>
    public void ToggleMusic()
    {
        if (music.isOn)
        {
            PlayerPrefs.SetInt("music", 1);
            Musix.Play();
        }
        else
        {
            PlayerPrefs.SetInt("music", 0);
            Musix.Pause();
        }
    }
    public void ToggleSound()
    {
        if (sound.isOn)
        { 
            PlayerPrefs.SetInt("sound",1);
        }
        else
        {
            PlayerPrefs.SetInt("sound", 0);
        }
    }
}
