/*
 * Settings panel whose sound and music toggles read from and write straight to PreferenceManager;
 * it opens from the main menu and returns to it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsScript : MonoBehaviour {

    public Toggle sound;

    public Toggle music;

    public MenuScript MainMenu;

    void Start () {
	
	}

    public void open()
    {
        // Toggles take their saved values before the panel becomes visible, so it opens showing
        // the stored state.
        setToggleStates();
        this.gameObject.SetActive(true);
    }

    public void close()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();
        MainMenu.show();
        this.gameObject.SetActive(false);
    }

    public void OnSoundToggle(bool flag)
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();
        // Saved on each change; there is no separate apply step.
        PreferenceManager.SoundEnabled = flag;
    }

    public void OnMusicToggle(bool flag)
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();
        PreferenceManager.MusicEnabled = flag;
    }

    void setToggleStates()
    {
        sound.isOn = PreferenceManager.SoundEnabled;
        music.isOn = PreferenceManager.MusicEnabled;
    }
}
