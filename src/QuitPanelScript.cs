/*
 * Quit confirmation panel opened from the main menu: yes exits the application, close returns to
 * the menu, and three buttons open store pages.
 */
using UnityEngine;

public class QuitPanelScript : MonoBehaviour {
    public MenuScript MainMenu;

    // Use this for initialization
    void Start () {
		
	}

    public void open()
    {
        this.gameObject.SetActive(true);
    }

    public void OnYesClicked()
    {
        // Application.Quit has no effect in the editor.
        Application.Quit();
    }
    public void close()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();
        // The menu is shown before this panel hides itself.
        MainMenu.show();
        this.gameObject.SetActive(false);
    }

    public void OnHotGameOneClicked()
    {

    }

    public void OnHotGameTwoClicked()
    {

    }

    public void OnHotGameThreeClicked()
    {

    }

    public void game1()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game.one");
    }
    public void game2()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game.two");
    }
    public void game3()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game.three");
    }
}
