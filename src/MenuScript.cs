using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

/// <summary>
/// Main menu: shows cash and XP and opens the other panels, hiding itself.
/// </summary>
public class MenuScript : MonoBehaviour
{
    public Text txtCash;
    public Text txtXP;

    public StoreScript store;
    public SettingsScript settings;
    public QuitPanelScript quit;
    public ModePanelScript mode;

    void Start()
    {
        // Clears any pause flag left from gameplay when returning to the menu.
        GC.isGamePaused = false;
    }

    void Update()
    {
      

        // In the editor only, holding D wipes all PlayerPrefs on every frame it is held, including
        // cash, unlocks and settings; a player's build keeps them.
#if UNITY_EDITOR
        if (Input.GetKey(KeyCode.D))
        {
            PlayerPrefs.DeleteAll();
            Debug.Log("deleted");
        }
#endif
        // Cash and XP are re-read every frame, so changes made anywhere appear at once.
        updateXpAndCash();
    }

    void hide()
    {
        this.gameObject.SetActive(false);
    }

    public void show()
    {
        this.gameObject.SetActive(true);
    }

    public void updateXpAndCash()
    {
        txtCash.text = PreferenceManager.PlayerCash.ToString();
        txtXP.text = PreferenceManager.PlayerXp.ToString();
    }

    public void OnExitClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();
        hide();
        quit.open();
    }

    public void OnShareClicked()
    {

    }
    public void OnSpinClicked()
    {

    }

    public void OnWatchVideoClicked()
    {

    }

    public void OnNextClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();
        // The interstitial is requested before the mode panel opens; whether it shows depends on
        // GoogleMobileAdsImplement.
        GameObject.Find("GPA").GetComponent<GoogleMobileAdsImplement>().ShowInterstitial();
        mode.show();
        hide();
    }

    public void OnStoreClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();
        store.open();
        hide();
    }
    public void OnRateUsClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game.main");
    }
    public void OnMoreGamesClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();
        Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
    }

    public void OnSettingsClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();
        settings.open();
        hide();
    }
}
