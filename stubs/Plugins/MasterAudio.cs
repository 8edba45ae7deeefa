// Stand-in for the MasterAudio plug-in: sounds, the playlist and the mixer's pause are written to
// the log; no sound is made.
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public static class MasterAudio
    {
        public static PlaylistController OnlyPlaylistController { get; } = new PlaylistController();

        public static void PlaySound(string sType)
        {
            Debug.Log("Sound: " + sType);
        }

        public static void PauseMixer()
        {
            Debug.Log("Audio mixer paused");
        }

        public static void UnpauseMixer()
        {
            Debug.Log("Audio mixer resumed");
        }
    }

    public class PlaylistController
    {
        public void StartPlaylist(string playlistName)
        {
            Debug.Log("Playlist started: " + playlistName);
        }
    }
}
