// Stand-in for Unity's video player. A clip is prepared once its file exists; the placeholder clip
// is blank, so a played clip ends on the next frame.
using System.IO;

namespace UnityEngine.Video
{
    public sealed class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);

        public event EventHandler loopPointReached;

        bool m_prepareAsked;
        int m_playFrames = -1;

        public string url { get; set; }

        public bool isPrepared => m_prepareAsked && File.Exists(url);

        public bool isPlaying => m_playFrames >= 0;

        public void Prepare() => m_prepareAsked = true;

        public void Play() => m_playFrames = 0;

        public void Stop() => m_playFrames = -1;

        void Update()
        {
            if (isPlaying && ++m_playFrames > 1)
            {
                Stop();
                loopPointReached?.Invoke(this);
            }
        }
    }
}
