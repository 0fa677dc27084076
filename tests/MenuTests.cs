/*
 * Drives scene 0, the menu flow, through command lines: the main menu and its panels, settings,
 * store, quit panel, mode choice, level picker and loading screen. Start is called again wherever
 * a test needs a fresh main menu, since it also wipes saved preferences. Output captures the lines
 * the game prints, which is how sounds and opened links are checked.
 */
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void MainMenuShowsCashAndXpOpensEachPanelAndTheLinks()
    {
        Start(0);
        // These values are saved after Start has built the menu, so the empty line that follows
        // must make the menu reread them into the Cash and XP texts.
        PlayerPrefs.SetInt("PlayerCash", 120);
        PlayerPrefs.SetInt("PlayerXp", 30);
        Do("");
        Assert.Equal("120", Text("Cash"));
        Assert.Equal("30", Text("XP"));

        // Each pair is a main menu handler and the panel that must replace the menu; Start runs
        // for every pair so each click begins from a fresh main menu.
        foreach (string[] panel in new[] { new[] { "OnStoreClicked", "Store" }, new[] { "OnSettingsClicked", "Settings" },
            new[] { "OnExitClicked", "Quit" }, new[] { "OnNextClicked", "ModePanel" } })
        {
            Start(0);
            Do("MainMenu " + panel[0]);
            Assert.True(Shown(panel[1]));
            Assert.False(Shown("MainMenu"));
        }

        Start(0);
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.game.main", Output("MainMenu OnRateUsClicked"));
        Assert.Contains("open https://play.google.com/store/apps/dev?id=DEVELOPER_ID", Output("MainMenu OnMoreGamesClicked"));
        // Holding D must leave saved data alone; the Cash text still reads 120 afterwards.
        PlayerPrefs.SetInt("PlayerCash", 120);
        Do("key D");
        Assert.Equal("120", Text("Cash"));
    }

    [Fact]
    public void SettingsShowTheSavedStateAndSoundAndMusicFollowTheToggles()
    {
        Start(0);
        // With sound saved as off, Settings must show Sound off and Music on, and a button click
        // then prints no sound line; switching Music off saves that and mutes the playlists.
        PreferenceManager.SoundEnabled = false;
        Do("MainMenu OnSettingsClicked");
        Assert.False(Get<Toggle>("Sound").isOn);
        Assert.True(Get<Toggle>("Music").isOn);
        Assert.DoesNotContain("sound:", Output("MainMenu OnRateUsClicked", "slide Music false"));
        Assert.False(PreferenceManager.MusicEnabled);
        Assert.True(MasterAudio.PlaylistsMuted);

        Do("slide Sound true");
        Assert.True(PreferenceManager.SoundEnabled);
        // Once sound is back on, closing Settings plays the button click and returns to the main
        // menu.
        Assert.Contains("sound: ButtonClick", Output("Settings close"));
        Assert.True(Shown("MainMenu"));
        Assert.False(Shown("Settings"));
    }

    [Fact]
    public void StoreClosesBackToTheMenuAndHoldingDKeepsSavedData()
    {
        Start(0);
        Do("MainMenu OnStoreClicked");
        PreferenceManager.OpenedLevel = 5;
        Do("key D");
        Assert.Equal(5, PreferenceManager.OpenedLevel);
        Do("Store close");
        Assert.True(Shown("MainMenu"));
        Assert.False(Shown("Store"));
    }

    [Fact]
    public void QuitPanelYesQuitsNoReturnsAndTheGameLinksOpen()
    {
        Start(0);
        Do("MainMenu OnExitClicked");
        string links = Output("Quit game1", "Quit game2", "Quit game3");
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.game.one", links);
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.game.two", links);
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.game.three", links);

        // Yes must raise Application.quitting; the handler is removed straight after so it does
        // not outlive this test.
        bool quit = false;
        System.Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        Do("Quit OnYesClicked");
        Application.quitting -= onQuit;
        Assert.True(quit);

        Do("Quit close");
        Assert.True(Shown("MainMenu"));
        Assert.False(Shown("Quit"));
    }

    [Fact]
    public void ModePanelMapsTheEquippedGunAndOpensClassicTimedSurvivalAndBack()
    {
        Start(0);
        // A saved gun index of 4 is expected to set L96A1 as the current weapon when the mode
        // panel opens.
        PlayerPrefs.SetInt("EquipedGun", 4);
        Do("MainMenu OnNextClicked");
        Assert.Equal(GC.Weapon.L96A1, GC.currentWeapon);

        Do("ModePanel OnClassicClicked");
        Assert.True(Shown("ClassicMode"));
        Assert.False(Shown("ModePanel"));
        // Classic's picker closes back to the mode panel; Timed and Survival each set the selected
        // mode and go straight to Loading.
        Do("ClassicMode close", "ModePanel OnTimeClicked");
        Assert.Equal(GC.GameMode.Timed, GC.selectedMode);
        Assert.True(Shown("Loading"));

        Start(0);
        Do("MainMenu OnNextClicked", "ModePanel OnSurvivalClicked");
        Assert.Equal(GC.GameMode.Survival, GC.selectedMode);
        Assert.True(Shown("Loading"));

        Start(0);
        Do("MainMenu OnNextClicked", "ModePanel hide");
        Assert.True(Shown("MainMenu"));
        Assert.False(Shown("ModePanel"));
    }

    [Fact]
    public void LevelPickerTurnsPagesShowsALevelAndPlaysAnUnlockedOne()
    {
        Start(0);
        // With three levels open, picking level 3 fills in its reward, total enemies and wave
        // size, shows Play and makes it the selected level.
        PreferenceManager.OpenedLevel = 3;
        Do("MainMenu OnNextClicked", "ModePanel OnClassicClicked", "ClassicMode nextPage");
        Assert.True(Shown("Page2"));
        Assert.False(Shown("Page1"));
        Do("ClassicMode backPage");
        Assert.True(Shown("Page1"));
        Assert.False(Shown("Play"));

        Do("ClassicMode button 3");
        Assert.Equal("60", Text("Reward"));
        Assert.Equal("8", Text("TotalEnemies"));
        Assert.Equal("4", Text("EnemiesPerWave"));
        Assert.True(Shown("Play"));
        Assert.Equal(3, PreferenceManager.SelectedLevel);

        Do("ClassicMode playNow");
        Assert.True(Shown("Loading"));
        Assert.False(Shown("ClassicMode"));
    }

    [Fact]
    public void LoadingFillsItsBarsForAboutASecondThenLoadsGameplay()
    {
        Start(0);
        // Loading fills both bars in step, just over half after 0.5 seconds, and the Player
        // appears only once a full second has passed.
        Do("MainMenu OnNextClicked", "ModePanel OnClassicClicked", "ClassicMode button 1", "ClassicMode playNow", "wait 0.5");
        Assert.InRange(Get<Image>("Bar1").fillAmount, 0.5f, 0.6f);
        Assert.Equal(Get<Image>("Bar1").fillAmount, Get<Image>("Bar2").fillAmount);
        Assert.False(Shown("Player"));
        Do("wait 0.5");
        Assert.True(Shown("Player"));
    }
}
