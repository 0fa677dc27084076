/*
 * Plays scene 1 through the command lines that Game sends to Program.Do, checking the HUD,
 * weapons, look, walk, pausing and the win and loss screens. Each test begins with Start, which
 * wipes saved preferences and the kill count and sets the time scale to 1, so no test depends on
 * another. Timing comes from "wait" lines, so several checks rest on the level's own pacing, such
 * as the walk ending about three seconds in.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : Game
{
    /// <summary>
    /// One full tap of the fire button; both lines are needed because a held trigger keeps an
    /// automatic weapon firing, as the Ak47 burst below shows.
    /// </summary>
    static readonly string[] Shoot = { "Player OnFireDown", "Player OnFireUp" };

    static void ShootTimes(int times)
    {
        for (int i = 0; i < times; i++)
        {
            Do(Shoot);
        }
    }

    [Fact]
    public void HudShowsBulletsZoomsASniperBlinksReloadAndPausesOnEscape()
    {
        Start(1, GC.Weapon.L96A1);
        Assert.Equal("5/15", Text("Bullets"));
        Do("slide ZoomBar 0.5");
        Assert.Equal(37.5f, Get<Camera>("Camera").fieldOfView);

        // The sniper starts with 5 in the magazine, so five shots fire and the sixth finds it
        // empty, which starts the Reload prompt blinking; half a second later its visibility must
        // have flipped.
        ShootTimes(6);
        bool shown = Get<Text>("Reload").enabled;
        Do("wait 0.5");
        Assert.NotEqual(shown, Get<Text>("Reload").enabled);

        // Escape must open the pause panel, print an ad line and set the time scale to 0; the
        // blink then freezes, so a full second passes with the Reload text unchanged.
        Assert.Contains("ad: a video ad would show", Output("key Escape"));
        Assert.True(Shown("PausePanel"));
        Assert.Equal(0, Time.timeScale);
        shown = Get<Text>("Reload").enabled;
        Do("wait 1");
        Assert.Equal(shown, Get<Text>("Reload").enabled);
    }

    [Fact]
    public void PausePanelResumesRetriesAndGoesToTheMenuEachUndoingThePause()
    {
        Start(1);
        Do("wait 1", "HUD OnPauseClicked", "PausePanel OnResumeClicked");
        Assert.False(Shown("PausePanel"));
        Assert.False(GC.isGamePaused);
        Do("wait 0.5");
        Assert.True(Get<Transform>("Player").position.z > -6);

        // Forcing two kills first shows that Retry and Menu each reset the kill count as well as
        // undoing the pause.
        EnemyScript.enemydie = 2;
        Do("HUD OnPauseClicked", "PausePanel OnRetryClicked");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, EnemyScript.enemydie);
        Assert.Equal(-10, Get<Transform>("Player").position.z);

        EnemyScript.enemydie = 2;
        Do("HUD OnPauseClicked", "PausePanel OnMenuClicked");
        Assert.Equal(1, Time.timeScale);
        Assert.False(GC.isGamePaused);
        Assert.Equal(0, EnemyScript.enemydie);
        Assert.True(Shown("MainMenu"));
    }

    [Fact]
    public void DragsAndTheMouseTurnTheViewWithinItsLimits()
    {
        Start(1);
        // A 900 pixel drag to the right turns the view to a forward x near 0.16; the huge vertical
        // drag is clamped, leaving forward y at 0.866, the sine of 60 degrees.
        Do("drag 200 360 1100 360");
        Assert.InRange(Facing().x, 0.15f, 0.17f);

        Do("drag 640 0 640 7000");
        Assert.Equal(0.866f, Facing().y, 3);

        // With useMouse set, one empty line runs a frame that reads Mouse X; the axis is zeroed
        // afterwards so later frames do not keep turning.
        Get<PlayerControlScript>("Player").useMouse = true;
        Input.SetAxis("Mouse X", -30);
        Do("");
        Input.SetAxis("Mouse X", 0);
        Assert.True(Facing().x < -0.1f);
    }

    [Fact]
    public void WeaponFiresHitsAndKillsReloadsBurstsAndSwaps()
    {
        Start(1);
        Do(Shoot);
        // The pistol starts at 12/36: one shot leaves 11/36, three leave 9/36, and reloading moves
        // 3 rounds from the reserve to give 12/33. The third hit removes Enemy1 and counts one
        // kill.
        Assert.Equal("11/36", Text("Bullets"));
        Assert.Equal(66, Get<EnemyScript>("Enemy1").health);
        ShootTimes(2);
        Assert.False(Shown("Enemy1"));
        Assert.Equal(1, EnemyScript.enemydie);
        Do("Player OnReloadClicked");
        Assert.Equal("12/33", Text("Bullets"));

        Get<Camera>("Camera").fieldOfView = 30;
        Do("Player SwapFun");
        Assert.Equal(GC.Weapon.Ak47, GC.currentWeapon);
        Assert.Equal(60, Get<Camera>("Camera").fieldOfView);
        Assert.Equal("30/90", Text("Bullets"));
        // Holding fire for half a second and then waiting is expected to spend 6 rounds, taking
        // 30/90 to 24/90.
        Do("Player OnFireDown", "wait 0.5", "Player OnFireUp", "wait 0.5");
        Assert.Equal("24/90", Text("Bullets"));

        Do("Player SwapFun", "Player SwapFun");
        Assert.True(Shown("ZoomBar"));
        Do("Player SwapFun", "Player SwapFun");
        Assert.False(Shown("ZoomBar"));
    }

    [Fact]
    public void EnemiesHitThePlayerLoweringHealthAndTheBarAndFlashingTheDamageImage()
    {
        Start(1);
        Do("wait 3.1");
        Assert.Equal(70, Get<PlayerHealthScript>("Player").currentHealth);
        Assert.Equal(70, Get<Slider>("HealthBar").value);
        Assert.True(Get<Image>("Damage").color.a > 0);
    }

    [Fact]
    public void PlayerIsPlacedAtTheSpawnPointAndWalksToTheFiringPoint()
    {
        Start(1);
        Assert.Equal(-10, Get<Transform>("Player").position.z);
        Do("wait 1");
        Assert.InRange(Get<Transform>("Player").position.z, -7, -6);
        Do("wait 2");
        Assert.Equal(0, Get<Transform>("Player").position.z);
        Assert.False(Get<NavMeshAgent>("Player").enabled);
    }

    [Fact]
    public void WinningShowsTheWinScreenUnlocksTheNextLevelAndMovesOn()
    {
        Start(1);
        // After the walk, each group of three shots kills the enemy in view and the drags turn
        // between the three enemies. The third kill must bring up the win screen and open level 2,
        // which loads 5 seconds later.
        Do("wait 3");
        ShootTimes(3);
        Do("drag 1100 360 200 360");
        ShootTimes(3);
        Do("drag 200 360 1100 360", "drag 200 360 1100 360");
        ShootTimes(3);
        Assert.True(Shown("LevelComplete"));
        Assert.False(Shown("HUD"));
        Assert.Equal(2, PreferenceManager.OpenedLevel);
        Do("wait 5");
        Assert.Equal(2, PreferenceManager.SelectedLevel);
        Assert.False(Shown("LevelComplete"));
        Assert.True(Shown("Enemy1"));

        // Forcing the kill count to 3 and running an empty line brings the win screen back without
        // shooting, so Retry and Menu can be checked on level 2.
        EnemyScript.enemydie = 3;
        Do("", "LevelComplete OnRetryClicked");
        Assert.Equal(2, PreferenceManager.SelectedLevel);
        Assert.True(Shown("HUD"));
        EnemyScript.enemydie = 3;
        Do("", "LevelComplete OnMenuClicked");
        Assert.True(Shown("MainMenu"));
    }

    [Fact]
    public void LosingStopsTheLookShowsTheLossScreenAndRestartsTheLevel()
    {
        Start(1);
        // Thirteen seconds of enemy hits without any shooting must end in the loss screen with the
        // look script disabled; 5 seconds later the level restarts at full health.
        Do("wait 13");
        Assert.True(Shown("LevelOver"));
        Assert.False(Shown("HUD"));
        Assert.False(Get<PlayerControlScript>("Player").enabled);
        Do("wait 5");
        Assert.False(Shown("LevelOver"));
        Assert.Equal(100, Get<Slider>("HealthBar").value);

        Do("wait 13", "LevelOver OnMenuClicked");
        Assert.True(Shown("MainMenu"));
    }
}
