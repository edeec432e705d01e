/*
 * Wires TextBox behaviours: selecting all text when the box gets focus, and replacing a typed
 * "localhost" with this machine's host name.
 */
using System;
using System.Net;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.Extensions
{
    public static class TextBoxExtensions
    {
        public static void SelectAllOnFocus(this TextBox textBox)
        {
            textBox.Enter += (sender, args) => { textBox.SelectAll(); };
        }

        public static void DiscoverLocalhost(this TextBox textBox)
        {
            textBox.TextChanged += (sender, args) =>
            {
                // Trimmed and lowercased, so " LocalHost " also matches.
                var trimmedText = textBox.Text.Trim().ToLower();
                if (trimmedText == "localhost")
                {
                    textBox.Text = Dns.GetHostName();
                    // Puts the caret after the inserted host name.
                    textBox.Select(textBox.TextLength, 1);
                }
            };
        }
    }
}
