// Replacement for the Master Audio plugin's bus: a named volume group that can be paused.
using System;

namespace DarkTonic.MasterAudio
{
    [Serializable]
    public class GroupBus
    {
        public string busName;
        public float volume = 1f;
        public bool isPaused;
    }
}
