using System.Drawing;

namespace UpdateClient.Properties
{
    /// <summary>
    /// The state pictures of FrmMain (working, done, failed), each drawn here: a coloured mark and
    /// a caption, in the picture boxes' size.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap Updater
        {
            get { return Draw(Color.SteelBlue, "…", "Atualizando"); }
        }

        internal static Bitmap UpdaterOk
        {
            get { return Draw(Color.ForestGreen, "✓", "Atualização concluída"); }
        }

        internal static Bitmap UpdaterError1
        {
            get { return Draw(Color.Firebrick, "✗", "Erro na atualização"); }
        }

        private static Bitmap Draw(Color color, string mark, string caption)
        {
            Bitmap bitmap = new Bitmap(237, 50);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Brush brush = new SolidBrush(color))
            using (Font markFont = new Font(FontFamily.GenericSansSerif, 20, FontStyle.Bold))
            using (Font captionFont = new Font(FontFamily.GenericSansSerif, 10))
            {
                g.Clear(Color.White);
                g.FillEllipse(brush, 4, 5, 40, 40);
                g.DrawString(mark, markFont, Brushes.White, 9, 9);
                g.DrawString(caption, captionFont, brush, 52, 16);
            }
            return bitmap;
        }
    }
}
