// Stand-in for the MasterAudio asset (namespace DarkTonic.MasterAudio): there is no audio here, so it
// prints the sound that would play and whether the background music plays or is muted.
using System;

namespace DarkTonic.MasterAudio
{
    public static class MasterAudio
    {
        static bool muted;

        public static void PlaySound(string soundName)
        {
            Console.WriteLine("sound: " + soundName);
        }

        public static bool PlaylistsMuted
        {
            get => muted;
            set
            {
                if (value == muted) return;
                muted = value;
                Console.WriteLine(muted ? "music: muted" : "music: playing");
            }
        }
    }
}
