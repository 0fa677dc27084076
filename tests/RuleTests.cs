/*
 * Checks edge rules: level unlocking, locked levels and page limits in the picker, a single game
 * over, freezing while paused, empty ammo, and angle clamping. Every test but the ClampAngle one
 * starts from wiped preferences through Start.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RuleTests : Game
{
    /// <summary>
    /// Rows are selected and opened level, then expected opened and selected: winning 1 with 1 open
    /// opens 2; winning 1 with 3 open leaves 3; winning 27 opens nothing more.
    /// </summary>
    [Theory]
    [InlineData(1, 1, 2, 2)]
    [InlineData(1, 3, 3, 2)]
    [InlineData(27, 27, 27, 27)]
    public void AWinUnlocksOneLevelOnlyWhenTheNewestOpenLevelIsWonAndNothingPassesTheLast(int selected, int opened, int openedAfter, int selectedAfter)
    {
        Start(1);
        PreferenceManager.SelectedLevel = selected;
        PreferenceManager.OpenedLevel = opened;
        EnemyScript.enemydie = 3;
        Do("", "");
        Assert.True(Shown("LevelComplete"));
        Assert.Equal(openedAfter, PreferenceManager.OpenedLevel);
        Do("wait 5");
        Assert.Equal(selectedAfter, PreferenceManager.SelectedLevel);
    }

    [Fact]
    public void ALockedLevelHidesPlayAndKeepsTheSelectionAndThePagesHoldAtOneAndThree()
    {
        Start(0);
        // Level 2 is locked after wiped preferences, so it shows its reward but hides Play and
        // keeps level 1 selected.
        Do("MainMenu OnNextClicked", "ModePanel OnClassicClicked", "ClassicMode button 1", "ClassicMode button 2");
        Assert.Equal("40", Text("Reward"));
        Assert.False(Shown("Play"));
        Assert.Equal(1, PreferenceManager.SelectedLevel);

        // Back on page 1 stays there, so one Next gives page 2; two Nexts stop at page 3, and Back
        // returns to page 2.
        Do("ClassicMode backPage", "ClassicMode nextPage");
        Assert.True(Shown("Page2"));
        Do("ClassicMode nextPage", "ClassicMode nextPage", "ClassicMode backPage");
        Assert.True(Shown("Page2"));
    }

    [Fact]
    public void GameOverIsRaisedOnceHoweverManyHitsLandAfterZero()
    {
        Start(1);
        int gameOvers = 0;
        Get<PlayerHealthScript>("Player").OnGameOver += () => gameOvers++;
        PlayerManager player = Get<PlayerManager>("Player");
        // Three 60 point hits take health from 100 to -80, which the bar shows unclamped, yet the
        // game over event fires only once, on the hit that crossed zero.
        player.setDamage(60);
        Assert.Equal(0, gameOvers);
        player.setDamage(60);
        player.setDamage(60);
        Assert.Equal(1, gameOvers);
        Assert.Equal(-80, Get<Slider>("HealthBar").value);
    }

    [Fact]
    public void WhilePausedNeitherTheLookNorTheWalkMoves()
    {
        Start(1);
        Get<PlayerControlScript>("Player").useMouse = true;
        Do("HUD OnPauseClicked");
        Vector3 at = Get<Transform>("Player").position;
        Input.SetAxis("Mouse X", 30);
        Do("wait 1");
        Input.SetAxis("Mouse X", 0);
        Assert.Equal(0, Facing().x);
        Assert.Equal(at, Get<Transform>("Player").position);
    }

    [Fact]
    public void AnEmptyMagazineFiresNothingAndReloadWithAnEmptyReserveChangesNothing()
    {
        Start(1, GC.Weapon.L96A1);
        Get<WeaponController>("WeaponController").reserve[(int)GC.Weapon.L96A1] = 0;
        Get<EnemyScript>("Enemy1").health = 1000;
        // Each sniper shot takes 100, so five shots empty the 5 round magazine and take 1000 to
        // 500; the sixth only shows Reload, and reloading from an empty reserve leaves 0/0.
        Do("Player OnFireDown", "Player OnFireDown", "Player OnFireDown", "Player OnFireDown", "Player OnFireDown");
        Assert.Equal(500, Get<EnemyScript>("Enemy1").health);
        Assert.False(Get<Text>("Reload").enabled);

        Do("Player OnFireDown");
        Assert.Equal(500, Get<EnemyScript>("Enemy1").health);
        Assert.True(Get<Text>("Reload").enabled);
        Do("Player OnReloadClicked");
        Assert.Equal("0/0", Text("Bullets"));
        Assert.True(Get<Text>("Reload").enabled);
    }

    [Fact]
    public void ClampAngleWrapsPastAFullTurnBeforeClamping()
    {
        Assert.Equal(10, Methods.ClampAngle(370, -60, 60));
        Assert.Equal(-10, Methods.ClampAngle(-370, -60, 60));
        Assert.Equal(60, Methods.ClampAngle(100, -60, 60));
    }
}
