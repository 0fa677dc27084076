/*
 * Reads and writes saved ints under fixed keys, with first-run defaults of no cash or XP, level 1
 * both unlocked and selected, and sound and music on. The two settings are stored as 1 or 0, and
 * any stored value other than 1 reads as off. Cash and XP are only read here.
 */
using UnityEngine;

/// <summary>
/// Saved progress and settings, kept in PlayerPrefs.
/// </summary>
public static class PreferenceManager
{
    /// <summary>
    /// The levels of ClassicModePanel.
    /// </summary>
    public const int totalLevels = 27;

    public static int PlayerCash
    {
        get { return PlayerPrefs.GetInt("PlayerCash", 0); }
    }

    public static int PlayerXp
    {
        get { return PlayerPrefs.GetInt("PlayerXp", 0); }
    }

    /// <summary>
    /// The highest unlocked level.
    /// </summary>
    public static int OpenedLevel
    {
        get { return PlayerPrefs.GetInt("OpenedLevel", 1); }
        set { PlayerPrefs.SetInt("OpenedLevel", value); }
    }

    public static int SelectedLevel
    {
        get { return PlayerPrefs.GetInt("SelectedLevel", 1); }
        set { PlayerPrefs.SetInt("SelectedLevel", value); }
    }

    public static bool SoundEnabled
    {
        get { return PlayerPrefs.GetInt("SoundEnabled", 1) == 1; }
        set { PlayerPrefs.SetInt("SoundEnabled", value ? 1 : 0); }
    }

    public static bool MusicEnabled
    {
        get { return PlayerPrefs.GetInt("MusicEnabled", 1) == 1; }
        set { PlayerPrefs.SetInt("MusicEnabled", value ? 1 : 0); }
    }
}
