// A stand-in for KeyboardHook, a device library (a system-wide keyboard hook that tells which
// keyboard sent each key) that is not served and has no Windows hook under Mono. It holds the
// types and members the callers use. Its watchers see the keys the program's own windows receive,
// through a message filter on the program's message loops (Mono calls it for every thread's loop
// and for DoEvents): key down and key up, the key's character, and a key a handler suppresses does
// not reach the window. What it can't do: see keys typed into other programs, or tell one keyboard
// from another (X gives no per-keyboard name here), so every key comes from the one device
// "Teclado do computador". KeyChar is taken from the key itself (digits, keypad, letters with
// Shift, space and a few control keys), not from the keyboard layout.
using System;
using System.Collections.Generic;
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
        private const string MachineKeyboardName = "Teclado do computador";
        private const int WmKeyDown = 0x100, WmKeyUp = 0x101, WmSysKeyDown = 0x104, WmSysKeyUp = 0x105;

        // One filter for all watchers, so each of them sees a key even when another suppresses it.
        private static readonly List<KeyboardWatcher> Watchers = new List<KeyboardWatcher>();

        static KeyboardWatcher()
        {
            Application.AddMessageFilter(new KeyFilter());
        }

        public KeyboardWatcher()
        {
            lock (Watchers)
                Watchers.Add(this);
        }

        public KeyboardWatcher(IContainer container) : this()
        {
            if (container != null)
                container.Add(this);
        }

        protected override void Dispose(bool disposing)
        {
            lock (Watchers)
                Watchers.Remove(this);
            base.Dispose(disposing);
        }

        private class KeyFilter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                KeyboardWatcherArgs.KeyEvents keyEvent;
                if (m.Msg == WmKeyDown || m.Msg == WmSysKeyDown)
                    keyEvent = KeyboardWatcherArgs.KeyEvents.KeyDown;
                else if (m.Msg == WmKeyUp || m.Msg == WmSysKeyUp)
                    keyEvent = KeyboardWatcherArgs.KeyEvents.KeyUp;
                else
                    return false;

                var key = (Keys)((int)m.WParam.ToInt64() & (int)Keys.KeyCode);
                var args = new KeyboardWatcherArgs(MachineKeyboardName, keyEvent, key, KeyChar(key));
                List<KeyboardWatcher> watchers;
                lock (Watchers)
                    watchers = new List<KeyboardWatcher>(Watchers);
                foreach (var watcher in watchers)
                {
                    // The program has the focus whenever its windows receive a key.
                    watcher.OnKeyEvent?.Invoke(watcher, args);
                    watcher.OnUniversalKeyEvent?.Invoke(watcher, args);
                }
                return args.SupressKey;
            }

            private static char KeyChar(Keys key)
            {
                bool shift = (Control.ModifierKeys & Keys.Shift) != 0;
                if (key >= Keys.D0 && key <= Keys.D9 && !shift)
                    return (char)('0' + (key - Keys.D0));
                if (key >= Keys.NumPad0 && key <= Keys.NumPad9)
                    return (char)('0' + (key - Keys.NumPad0));
                if (key >= Keys.A && key <= Keys.Z)
                    return shift ? (char)key : char.ToLowerInvariant((char)key);
                switch (key)
                {
                    case Keys.Space: return ' ';
                    case Keys.Return: return '\r';
                    case Keys.Back: return '\b';
                    case Keys.Tab: return '\t';
                    case Keys.Escape: return (char)27;
                    case Keys.Add: return '+';
                    case Keys.Subtract: return '-';
                    case Keys.Multiply: return '*';
                    case Keys.Divide: return '/';
                    case Keys.Decimal: return '.';
                    default: return '\0';
                }
            }
        }

        /// <summary>Keys typed while the program has the focus.</summary>
        public event KeyboardWatcherHandler OnKeyEvent;

        /// <summary>Keys typed anywhere on the machine (here: into the program's windows).</summary>
        public event KeyboardWatcherHandler OnUniversalKeyEvent;
    }
}
