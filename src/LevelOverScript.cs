/*
 * Level-lost panel that plays the fail sound when enabled and, after a five-second countdown,
 * reloads scene 1 just as the retry button does.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

public class LevelOverScript : MonoBehaviour {

    public GameObject CountDownText;
    private float counter = 5;

	void Start () {
        OnEnable();
    }

    public void show(bool flag)
    {
        this.gameObject.SetActive(true);
    }

    void OnEnable()
    {
        counter = 5;
        GameObject.Find("SoundManager").GetComponent<SoundManager>().LevelFail();
    }

    void Update()
    {
        // Uses scaled time, so the countdown moves only while Time.timeScale is above zero.
        counter -= Time.deltaTime;
        CountDownText.GetComponent<Text>().text = "Level restarts in: " + Mathf.FloorToInt(counter);

        if (counter <= 0)
        {
            OnRetryClicked();
        }
    }

    public void OnNextClicked()
    {
    }

    public void OnRetryClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();
        EnemyScript.enemydie = 0;
        // Time.timeScale persists across scene loads, so it is restored before reloading;
        // OnMenuClicked does the same.
        Time.timeScale = 1;
        Methods.loadScene(1);
    }

    public void OnMenuClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();
        EnemyScript.enemydie = 0;
        Time.timeScale = 1;
        Methods.loadScene(0);
    }
}
