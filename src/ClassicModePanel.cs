/*
 * Drives the classic-mode level picker. A private counter flips between three page objects, and
 * each level button fills in the reward and enemy counts from a fixed table. Only levels up to
 * PreferenceManager.OpenedLevel record a selection and reveal the Play object. The chosen number
 * goes to GC.CURRENT_LEVEL and PreferenceManager.SelectedLevel before playNow hands off to the
 * loading panel, so button must run first. Closing returns to the mode panel; reopening clears the
 * stat texts but leaves Play as it was.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ClassicModePanel : MonoBehaviour
{
    public Text txtCash;
    /// <summary>
    /// Page counter for the three page objects, kept within 1 to 3 by nextPage and backPage; it is
    /// separate from the level number that button receives.
    /// </summary>
    private int index = 1;

    public ModePanelScript modepanelscript;
    public LoadingScript loading;


    /// <summary>
    /// Shown only after an unlocked level is picked; Start hides it, and button hides it again
    /// whenever the picked number is above OpenedLevel.
    /// </summary>
    public GameObject Playnow;

    public Text reward;
    public Text totalenemies;
    public Text enemiesperwave;

    public GameObject page1;
    public GameObject page2;
    public GameObject page3;

    void Start()
    {
        // Start runs once, with index still at its initial 1 unless the page buttons were used
        // first, so page 1 is what normally shows.
        if (index == 1)
        {
            page1.SetActive(true);
            page2.SetActive(false);
            page3.SetActive(false);
        }
        else if (index == 2)
        {
            page1.SetActive(false);
            page2.SetActive(true);
            page3.SetActive(false);
        }
        else if (index == 3)
        {
            page1.SetActive(false);
            page2.SetActive(false);
            page3.SetActive(true);
        }
        Playnow.SetActive(false);
    }

    void OnEnable()
    {
        GC.selectedMode = GC.GameMode.Classic;

        // Runs on every activation, so each visit starts with blank stats; Playnow is not touched
        // here and keeps whatever state button last gave it.
        reward.text = string.Empty;
        enemiesperwave.text = string.Empty;
        totalenemies.text = string.Empty;


    }

    void Update()
    {
        // Re-read every frame, so cash changed anywhere shows at once.
        txtCash.text = PreferenceManager.PlayerCash.ToString();
    }

    public void open()
    {
        this.gameObject.SetActive(true);
    }

    public void close()
    {
        // Hides this panel and re-shows the mode panel, which is how the player goes back one
        // step.
        GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();
        this.gameObject.SetActive(false);
        modepanelscript.show();
    }


    public void button(int index)
    {
        // The parameter shadows the page field, so index in this method always means the level
        // number and the page state is untouched.
        GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();

        #region LEVELS

        // Display-only table for levels 1 to 27; in every row the total divides evenly by the
        // per-wave count, e.g. level 9 gives 27 = 3 × 9. A number outside 1 to 27 leaves the three
        // texts as they were and still goes through the unlock check below.
        if (index == 1)
        {
            reward.text = "25";
            enemiesperwave.text = "3";
            totalenemies.text = "3";

        }
        else if (index == 2)
        {
            reward.text = "40";
            enemiesperwave.text = "3";
            totalenemies.text = "6";

        }
        else if (index == 3)
        {
            reward.text = "60";
            enemiesperwave.text = "4";
            totalenemies.text = "8";

        }
        else if (index == 4)
        {
            reward.text = "80";
            enemiesperwave.text = "4";
            totalenemies.text = "12";

        }
        else if (index == 5)
        {
            reward.text = "100";
            enemiesperwave.text = "3";
            totalenemies.text = "15";

        }
        else if (index == 6)
        {
            reward.text = "120";
            enemiesperwave.text = "4";
            totalenemies.text = "16";

        }
        else if (index == 7)
        {
            reward.text = "140";
            enemiesperwave.text = "4";
            totalenemies.text = "20";

        }
        else if (index == 8)
        {
            reward.text = "150";
            enemiesperwave.text = "4";
            totalenemies.text = "24";

        }
        else if (index == 9)
        {
            reward.text = "170";
            enemiesperwave.text = "3";
            totalenemies.text = "27";

        }
        else if (index == 10)
        {
            reward.text = "190";
            enemiesperwave.text = "4";
            totalenemies.text = "28";

        }
        else if (index == 11)
        {
            reward.text = "200";
            enemiesperwave.text = "5";
            totalenemies.text = "30";

        }
        else if (index == 12)
        {
            reward.text = "220";
            enemiesperwave.text = "4";
            totalenemies.text = "32";

        }
        else if (index == 13)
        {
            reward.text = "250";
            enemiesperwave.text = "5";
            totalenemies.text = "35";

        }
        else if (index == 14)
        {
            reward.text = "275";
            enemiesperwave.text = "4";
            totalenemies.text = "36";

        }
        else if (index == 15)
        {
            reward.text = "290";
            enemiesperwave.text = "5";
            totalenemies.text = "40";

        }
        else if (index == 16)
        {
            reward.text = "300";
            enemiesperwave.text = "5";
            totalenemies.text = "45";

        }
        else if (index == 17)
        {
            reward.text = "320";
            enemiesperwave.text = "5";
            totalenemies.text = "50";

        }
        else if (index == 18)
        {
            reward.text = "350";
            enemiesperwave.text = "5";
            totalenemies.text = "55";

        }
        else if (index == 19)
        {
            reward.text = "400";
            enemiesperwave.text = "5";
            totalenemies.text = "60";

        }
        else if (index == 20)
        {
            reward.text = "420";
            enemiesperwave.text = "4";
            totalenemies.text = "64";

        }
        else if (index == 21)
        {
            reward.text = "450";
            enemiesperwave.text = "5";
            totalenemies.text = "65";

        }
        else if (index == 22)
        {
            reward.text = "475";
            enemiesperwave.text = "5";
            totalenemies.text = "70";

        }
        else if (index == 23)
        {
            reward.text = "500";
            enemiesperwave.text = "5";
            totalenemies.text = "75";

        }
        else if (index == 24)
        {
            reward.text = "520";
            enemiesperwave.text = "4";
            totalenemies.text = "80";

        }
        else if (index == 25)
        {
            reward.text = "530";
            enemiesperwave.text = "5";
            totalenemies.text = "85";

        }
        else if (index == 26)
        {
            reward.text = "550";
            enemiesperwave.text = "5";
            totalenemies.text = "90";

        }
        else if (index == 27)
        {
            reward.text = "600";
            enemiesperwave.text = "5";
            totalenemies.text = "100";
        }
        #endregion


        // Example: with OpenedLevel 4, tapping level 4 stores 4 in both level fields and shows
        // Play; tapping level 5 still shows its stats but hides Play and keeps the earlier
        // selection stored.
        if (index <= PreferenceManager.OpenedLevel)
        {
            GC.CURRENT_LEVEL = index;
            PreferenceManager.SelectedLevel = index;
            Playnow.SetActive(true);
        }

        else
        {
            Playnow.SetActive(false);
        }

    }

    public void playNow()
    {
        
            // Relies on the level recorded by button; this only hides the panel and opens the
            // loading panel, which requests the gameplay scene.
            GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();

            this.gameObject.SetActive(false);
            loading.open();
        
    }

    public void nextPage()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();

        // Past the last page the counter is pulled back to 3, so on page 3 a tap re-applies page
        // 3: index 3 → 4 → 3.
        index++;


        if (index > 3)
        {
            index = 3;
        }

        if (index == 1)
        {
            page1.SetActive(true);
            page2.SetActive(false);
            page3.SetActive(false);
        }
        else if (index == 2)
        {
            page1.SetActive(false);
            page2.SetActive(true);
            page3.SetActive(false);
        }
        else if (index == 3)
        {
            page1.SetActive(false);
            page2.SetActive(false);
            page3.SetActive(true);
        }
    }

    public void backPage()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();

        // Mirror of nextPage: the counter stops at 1, so on page 1 a back tap leaves page 1
        // showing.
        index--;


        if (index < 1)
        {
            index = 1;

        }

        if (index == 1)
        {
            page1.SetActive(true);
            page2.SetActive(false);
            page3.SetActive(false);
        }
        else if (index == 2)
        {
            page1.SetActive(false);
            page2.SetActive(true);
            page3.SetActive(false);
        }
        else if (index == 3)
        {
            page1.SetActive(false);
            page2.SetActive(false);
            page3.SetActive(true);
        }
    }
}
