/*
 * Gameplay HUD: shows ammo as current/total, blinks a reload prompt, maps a zoom scrollbar to the
 * game camera's field of view, and pauses by freezing Time.timeScale and raising GC.isGamePaused.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

public class HudScript : MonoBehaviour
{

    public Text bullets;
    public Text reload;

    public float reloadFlickerRate;

    //pause panel
    public GameObject pausePanel;

    //zoom 
    public Camera gameCamera;
    public Scrollbar zoomBar;
    float maxZoom;
    void Start()
    {
        showReload(false);
    }

    void Update()
    {
        // Escape pauses only while time is running and the game has started, so pressing it again
        // while paused does nothing.
        if (Input.GetKeyDown(KeyCode.Escape) && Time.timeScale != 0 && GameManager.GameStarts == true)
        {
            OnPauseClicked();
        }
    }

    public void setHudActive(bool flag)
    {
        this.gameObject.SetActive(flag);
    }

    //zoom methods

    public void enableZoom(bool flag, float pMaxZoom)
    {
        if (flag == true)
        {
            // Removing before adding keeps a single listener even when enableZoom(true) is called
            // repeatedly.
            zoomBar.onValueChanged.RemoveListener(OnZoomValueChanged);
            zoomBar.onValueChanged.AddListener(OnZoomValueChanged);
            maxZoom = pMaxZoom;
        }
        zoomBar.gameObject.SetActive(flag);
    }

    void OnZoomValueChanged(float sliderValue)
    {
        // Slider 0 gives the default 60 and slider 1 gives maxZoom; with maxZoom 20, a value of
        // 0.5 yields 40.
        gameCamera.fieldOfView = Mathf.Lerp(60, maxZoom, sliderValue);
    }

    public void OnPauseClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();
        GameObject.Find("GPA").GetComponent<UnityAdsImplement>().showAd();
        pausePanel.SetActive(true);
        // PausePanelScript.OnResumeClicked sets this back to 1 and clears the flag.
        Time.timeScale = 0f;
        GC.isGamePaused = true;
    }

    public void updateBulletText(int current, int total)
    {
        bullets.text = current.ToString() + "/" + total.ToString();
    }

    public void showReload(bool flag)
    {
        if (flag == true)
            StartCoroutine("reloadAnim");
        else
        {
            // Started and stopped by name so StopCoroutine can find it; the text is then left
            // hidden rather than mid-blink.
            StopCoroutine("reloadAnim");
            reload.enabled = false;
        }
    }

    IEnumerator reloadAnim()
    {
        while (true)
        {
            reload.enabled = !reload.enabled;
            yield return StartCoroutine(Methods.timerRoutine(reloadFlickerRate));
        }
    }
}
