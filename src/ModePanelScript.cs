/*
 * Mode picker between the main menu and gameplay. On start it turns the saved equipped gun into
 * GC.currentWeapon. Each mode button then stores GC.selectedMode and either opens the classic
 * level picker or goes straight to the loading panel.
 */
using UnityEngine;

public class ModePanelScript : MonoBehaviour
{
    public UnityEngine.UI.Text txtCash;
    public LoadingScript loading;

    public ClassicModePanel ClassicMode;
    public MenuScript MainMenu;

    void Start()
    {
        // Time.timeScale survives scene loads, so this undoes any freeze carried over from
        // gameplay.
        Time.timeScale = 1;

        // Equipped values 1 to 5 map to the five weapons and are copied to selectedGun; any other
        // value leaves both as they were.
        if (StoreRecord.EquipedGun == 1)
        {
            GC.currentWeapon = GC.Weapon.Pistol;
            StoreRecord.selectedGun = 1;
        }
        else if (StoreRecord.EquipedGun == 2)
        {
            GC.currentWeapon = GC.Weapon.Ak47;
            StoreRecord.selectedGun = 2;
        }
        else if (StoreRecord.EquipedGun == 3)
        {
            GC.currentWeapon = GC.Weapon.F2000;
            StoreRecord.selectedGun = 3;
        }
        else if (StoreRecord.EquipedGun == 4)
        {
            GC.currentWeapon = GC.Weapon.L96A1;
            StoreRecord.selectedGun = 4;
        }
        else if (StoreRecord.EquipedGun == 5)
        {
            GC.currentWeapon = GC.Weapon.M21;
            StoreRecord.selectedGun = 5;
        }
    }

    void Update()
    {
        txtCash.text = PreferenceManager.PlayerCash.ToString();
    }

    public void show()
    {
        this.gameObject.SetActive(true);
    }

    public void hide()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();
        MainMenu.show();
        this.gameObject.SetActive(false);
    }

    public void OnClassicClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();
        GC.selectedMode = GC.GameMode.Classic;
        this.gameObject.SetActive(false);
        ClassicMode.open();

    }

    public void OnTimeClicked()
    {
        GC.selectedMode = GC.GameMode.Timed;
        // hide plays the click and re-shows the main menu, so the loading panel opens with the
        // menu active under it.
        hide();
        loading.open();

    }

    public void OnSurvivalClicked()
    {
        GC.selectedMode = GC.GameMode.Survival;
        hide();
        loading.open();
    }
}
