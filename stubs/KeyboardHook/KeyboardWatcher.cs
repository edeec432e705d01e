// A stand-in for KeyboardHook, a device library (a system-wide keyboard hook that tells which
// keyboard sent each key) that is not served and has no Windows hook under Mono. It holds the
// types and members the callers use; the watcher installs no hook, so its events are never raised.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace KeyboardHook
{
    public delegate void KeyboardWatcherHandler(object sender, KeyboardWatcherArgs e);

    public class KeyboardWatcherArgs : EventArgs
    {
        public enum KeyEvents
        {
            KeyDown,
            KeyUp
        }

        public KeyboardWatcherArgs(string deviceName, KeyEvents keyEvent, Keys keyPressed, char keyChar)
        {
            DeviceName = deviceName;
            KeyEvent = keyEvent;
            KeyPressed = keyPressed;
            KeyChar = keyChar;
        }

        /// <summary>Name of the keyboard device that sent the key.</summary>
        public string DeviceName { get; private set; }

        public KeyEvents KeyEvent { get; private set; }

        public Keys KeyPressed { get; private set; }

        public char KeyChar { get; private set; }

        /// <summary>Set by a handler to keep the key from reaching the other windows.</summary>
        public bool SupressKey { get; set; }
    }

    public class KeyboardWatcher : Component
    {
        public KeyboardWatcher()
        {
        }

        public KeyboardWatcher(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        /// <summary>Keys typed while the owner's window has the focus.</summary>
        public event KeyboardWatcherHandler OnKeyEvent;

        /// <summary>Keys typed anywhere on the machine.</summary>
        public event KeyboardWatcherHandler OnUniversalKeyEvent;
    }
}
