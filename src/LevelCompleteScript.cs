/*
 * Level-won panel: each activation unlocks the next level when the current one was the newest. It
 * then counts down five seconds and advances on its own unless a button is used first.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

public class LevelCompleteScript : MonoBehaviour {

    public System.Action OnNext;

    public GameObject CountDownText;
    private float counter = 5;

    void Start () {

        GameObject.Find("SoundManager").GetComponent<SoundManager>().LevelComplete();
        // OnEnable has already run once by now; repeating it resets the counter again, and the
        // unlock cannot happen twice because OpenedLevel has already moved past SelectedLevel.
        OnEnable();
    }


    void OnEnable()
    {
        counter = 5;

        GameManager.GameStarts = false;
        if (PreferenceManager.SelectedLevel == PreferenceManager.totalLevels)
        {
            Debug.Log("Congratulations!! all missions and their levels are completed !!");
            return;
        }

        if (PreferenceManager.SelectedLevel < PreferenceManager.totalLevels)
        {
            // Only winning the highest opened level unlocks: SelectedLevel 3 with OpenedLevel 3
            // gives 4, while replaying level 2 changes nothing.
            if (PreferenceManager.SelectedLevel == PreferenceManager.OpenedLevel)
            {
                PreferenceManager.OpenedLevel = PreferenceManager.OpenedLevel + 1;
            }
        }
    }


    void Update()
    {
        counter -= Time.deltaTime;
        CountDownText.GetComponent<Text>().text = "Next level loads in: " + Mathf.FloorToInt(counter);

        // OnNextClicked hides the panel, which stops Update, so this fires once per activation.
        if (counter <=0)
        {
            OnNextClicked();
        }
    }

    public void show(bool flag)
    {
        this.gameObject.SetActive(flag);
    }

    public void OnNextClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();
        EnemyScript.enemydie = 0;
        // After the last level, Next plays it again.
        PreferenceManager.SelectedLevel = Mathf.Min(PreferenceManager.SelectedLevel + 1, PreferenceManager.totalLevels);
        // Subscribers run with SelectedLevel already advanced.
        if (OnNext != null)
        {
            OnNext();
        }
        show(false);
        GameManager.GameStarts = true;
    }

    public void OnRetryClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();
        EnemyScript.enemydie = 0;
        Methods.loadScene(1);
    }

    public void OnMenuClicked()
    {
        EnemyScript.enemydie = 0;
        Methods.loadScene(0);
    }


}
