/*
 * Pause menu buttons: resume undoes the freeze set by HudScript.OnPauseClicked. Menu and retry
 * reset EnemyScript.enemydie and Time.timeScale before loading scene 0 or scene 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PausePanelScript : MonoBehaviour
{
    void Start()
    {

    }

    public void OnResumeClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();
        this.gameObject.SetActive(false);
        Time.timeScale = 1f;
        GC.isGamePaused = false;
    }

    public void OnMenuClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();

        // The field is static, so without this it would carry into the next scene.
        EnemyScript.enemydie = 0;
        Time.timeScale = 1f;
        Methods.loadScene(0);
    }

    public void OnRetryClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();
        GameObject.Find("GPA").GetComponent<GoogleMobileAdsImplement>().ShowInterstitial();

        EnemyScript.enemydie = 0;
        Time.timeScale = 1f;
        Methods.loadScene(1);
    }
}
