using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

/// <summary>
/// Store panel opened from the main menu.
/// </summary>
public class StoreScript : MonoBehaviour {

    public GameObject[] guns;

    public MenuScript MainMenu;

    void Start()
    {

    }

    void Update()
    {
        // Editor only: holding D wipes all saved PlayerPrefs here too, on every frame it is held.
#if UNITY_EDITOR
        if (Input.GetKey(KeyCode.D))
        {
            PlayerPrefs.DeleteAll();
            Debug.Log("deleted");
        }
#endif
    }

    public void open()
    {
        this.gameObject.SetActive(true);
    }

    public void close()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();
        MainMenu.show();
        this.gameObject.SetActive(false);
    }

    public void OnBuyClicked(string item)
    {
        // Only "Pistol" is matched and it does nothing; any other item name is ignored.
        switch (item)
        {
            case "Pistol":

                break;
        }
    }
}
