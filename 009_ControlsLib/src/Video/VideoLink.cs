using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace ControlsLib.Video
{
    /// <summary>
    /// A link to a help video: clicking it opens UrlVideo in the browser. Without a URL it does
    /// nothing.
    /// </summary>
    public class VideoLink : LinkLabel
    {
        public VideoLink()
        {
            Text = "Assistir vídeo de ajuda";
            AutoSize = true;
        }

        public string UrlVideo { get; set; }

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);
            if (string.IsNullOrEmpty(UrlVideo))
                return;
            try
            {
                Process.Start(UrlVideo);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Não foi possível abrir o vídeo: " + ex.Message, "Vídeo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
