/*
 * Lets the user pick one fingerprint captor from a list box and hands that choice back to the
 * caller. The caller fills the list with Load before showing the dialog and reads SelectedCaptor
 * after it closes; closing with OK while nothing is selected is cancelled, and an error message is
 * shown instead.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TalnoZa.ComboBox;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.EquipmentIntegrationPlugin.Properties;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Sections.Dialogs
{
    public partial class DlgSelectBioCaptorProvider : Form
    {
        public DlgSelectBioCaptorProvider()
        {
            InitializeComponent();
        }

        public void Load(List<IFingerPrintCaptor> captors)
        {
            foreach (var captor in captors)
            {
                // Each entry shows the provider name and keeps the captor object itself as the
                // item's Id, which SelectedCaptor casts back.
                listBoxProvidersName.Items.Add(new ComboBoxItem(captor.ProviderName, captor));
            }
        }

        public IFingerPrintCaptor SelectedCaptor
        {
            get
            {
                if (listBoxProvidersName.SelectedItem == null)
                {
                    return null;
                }
                return ((ComboBoxItem)listBoxProvidersName.SelectedItem).Id as IFingerPrintCaptor;
            }
        }

        private void DlgSelectProvider_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK && (listBoxProvidersName.SelectedItem == null))
            {
                ShowErrorMessage("Selecione um dos controles de acesso");
                // Cancelling the close keeps the dialog open, so the user can still pick an entry
                // or choose Cancel.
                e.Cancel = true;
            }
        }

        private void ShowErrorMessage(string message)
        {
            msgControl.Hide();
            msgControl.Message = message;
            msgControl.Show();
        }

        
        private void listBoxProvidersName_DoubleClick(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form starts closing it, so a double-click goes
            // through the same FormClosing check as the OK button.
            DialogResult = DialogResult.OK;
        }
    }
}
