using System;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsLib.NumericKeyboard
{
    /// <summary>
    /// On-screen numeric keypad for touch screens: digits 0-9, "Apagar" (removes the last digit)
    /// and "Entrar". NumericText holds the digits typed, at most MaxLenght of them;
    /// OnChangeNumericText is raised after each change and OnNumericKeyboardEnter on "Entrar".
    /// </summary>
    public class NumericKeyboard : UserControl
    {
        private string _numericText = string.Empty;

        public event EventHandler OnChangeNumericText;
        public event EventHandler OnNumericKeyboardEnter;

        public NumericKeyboard()
        {
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 4 };
            for (int i = 0; i < 3; i++)
                layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / 3));
            for (int i = 0; i < 4; i++)
                layout.RowStyles.Add(new RowStyle(SizeType.Percent, 25f));

            // Listed row by row, the 3x4 table lays the keys out as on a phone: 7 8 9 on top and
            // Apagar 0 Entrar at the bottom.
            string[] keys = { "7", "8", "9", "4", "5", "6", "1", "2", "3", "Apagar", "0", "Entrar" };
            foreach (var key in keys)
            {
                // Tag holds the key text and OnKeyClick reads the key from it.
                var button = new Button { Text = key, Dock = DockStyle.Fill, Font = new Font("Tahoma", 14F, FontStyle.Bold), Tag = key };
                button.Click += OnKeyClick;
                layout.Controls.Add(button);
            }
            Controls.Add(layout);
            Size = new Size(174, 290);
        }

        public int MaxLenght { get; set; } = int.MaxValue;

        public string NumericText
        {
            get { return _numericText; }
            // Null is stored as empty. Setting the text raises no event and does not enforce
            // MaxLenght.
            set { _numericText = value ?? string.Empty; }
        }

        private void OnKeyClick(object sender, EventArgs e)
        {
            var key = (string)((Button)sender).Tag;
            if (key == "Entrar")
            {
                // Entrar leaves the text as it is and raises no change event.
                OnNumericKeyboardEnter?.Invoke(this, EventArgs.Empty);
                return;
            }

            if (key == "Apagar")
            {
                // Apagar on an empty text does nothing.
                if (_numericText.Length > 0)
                    _numericText = _numericText.Substring(0, _numericText.Length - 1);
            }
            else if (_numericText.Length < MaxLenght)
            {
                _numericText += key;
            }
            // Raised after every key but Entrar, even when Apagar met an empty text or a digit was
            // refused at MaxLenght.
            OnChangeNumericText?.Invoke(this, EventArgs.Empty);
        }
    }
}
