// Stand-in for Windows Media Player's WMPLib COM library, compiled outside Windows where that
// library is missing. It holds only the members Game calls and keeps the player's state (the
// URL, the loop mode, playing or stopped); it plays no sound.
namespace WMPLib
{
    class WindowsMediaPlayer
    {
        public string URL;
        public readonly Settings settings = new Settings();
        public readonly Controls controls = new Controls();
    }

    class Settings
    {
        public bool loop { get; private set; }

        public void setMode(string mode, bool enabled)
        {
            if (mode == "loop")
                loop = enabled;
        }
    }

    class Controls
    {
        public bool playing { get; private set; }

        public void play()
        {
            playing = true;
        }

        public void stop()
        {
            playing = false;
        }
    }
}
