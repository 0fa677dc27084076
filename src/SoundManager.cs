using UnityEngine;
using DarkTonic.MasterAudio;

/// <summary>
/// Plays the button, win and fail sounds while sound is on; the background music follows the music
/// setting every frame, so the Settings toggles take effect at once.
/// </summary>
public class SoundManager : MonoBehaviour
{
    void Update()
    {
        MasterAudio.PlaylistsMuted = !PreferenceManager.MusicEnabled;
    }

    public void OnButtonClick()
    {
        play("ButtonClick");
    }

    public void LevelComplete()
    {
        play("LevelComplete");
    }

    public void LevelFail()
    {
        play("LevelFail");
    }

    void play(string sound)
    {
        if (PreferenceManager.SoundEnabled)
        {
            MasterAudio.PlaySound(sound);
        }
    }
}
