using System;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Controls.ActionMatrix
{
    internal class ItemActivationArgs : EventArgs
    {
        public ItemActivationArgs(ActionMatrixItem item)
        {
            Item = item;
        }

        public ActionMatrixItem Item { get; private set; }
    }
}
