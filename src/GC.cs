/// <summary>
/// Game state shared by the scripts and kept between scenes.
/// </summary>
public static class GC
{
    public enum GameMode { Classic, Timed, Survival }

    public enum Weapon { Pistol, Ak47, F2000, L96A1, M21 }

    public static GameMode selectedMode;
    public static Weapon currentWeapon;
    public static int CURRENT_LEVEL = 1;
    public static bool isGamePaused;
    public static bool isFireDown;
}
