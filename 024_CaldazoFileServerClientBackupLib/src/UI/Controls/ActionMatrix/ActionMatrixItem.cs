/*
 * Plain data holder pairing a caption and image with an arbitrary tag.
 */
using System.Drawing;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Controls.ActionMatrix
{
    internal class ActionMatrixItem
    {
        public string Text { get; set; }
        public Image Image { get; set; }
        public object Tag { get; set; }
    }
}
