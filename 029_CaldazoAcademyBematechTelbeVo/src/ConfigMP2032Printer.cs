using System;
using System.Linq;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.Util;
using TalnoZa.Extensions;
using Caldazo.Academy.Lib.Extensions;
namespace Caldazo.Academy.Bematech.TelbeVo
{
    /// <summary>
    /// A Windows form for configuring the Bematech MP2032 printer settings including port, model, and formatting options.
    /// </summary>
    public partial class ConfigMP2032Printer : Form
    {
        /// <summary>
        /// Initializes a new instance of the ConfigMP2032Printer form and sets up UI initialization and border styling.
        /// </summary>
        public ConfigMP2032Printer()
        {
            InitializeComponent();
            // Runs after InitializeComponent because the combo boxes only exist from then on. It
            // must also run before any property setter, since PrinterModel can only select items
            // that are already in the list.
            Initialize();
            // The panels are created in InitializeComponent, so their borders can only be drawn
            // after it.
            this.panelPort.ControlBorderEx(Border3DSide.Bottom, Border3DStyle.Etched);
            this.panelFormat.ControlBorderEx(Border3DSide.Bottom, Border3DStyle.Etched);
            this.txtIpImpressora.TextChanged += (s, e) => RefreshButtonStates();
        }
        /// <summary>
        /// Gets or sets the print port for the printer configuration.
        /// </summary>
        /// <value>A string representing the communication port (USB, COM1-4, LPT1-3, or ETHERNET).</value>
        public string PrintPort
        {
            get { return ktbPorta.Text; }
            set
            {
                try
                {
                    this.ktbPorta.Text = value;
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Gets or sets the left margin value for the printer output.
        /// </summary>
        /// <value>An integer representing the number of spaces to insert on the left side of printed content.</value>
        public int LeftMargin
        {
            get { return leftMargin.Value.ToInt32(); }
            set
            {
                try
                {
                    // NumericUpDown throws when the value falls outside Minimum..Maximum, which
                    // the designer leaves at the defaults 0..100. A value of 150 is therefore
                    // swallowed here, and the control keeps its previous value.
                    this.leftMargin.Value = value;
                }
                catch (Exception) { }

            }
        }

        /// <summary>
        /// Gets or sets the IP address of the printer (used when connection type is ETHERNET).
        /// </summary>
        /// <value>A string containing the IP address of the network printer.</value>
        public string PrinterIp
        {
            get { return txtIpImpressora.Text; }
            set
            {
                try
                {
                    this.txtIpImpressora.Text = value;
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Gets or sets the model of the Bematech printer.
        /// </summary>
        /// <value>A string representing the printer model (MP 20 CI, MP 20 MI, MP 20 TH, etc.).</value>
        public string PrinterModel
        {
            get { return cbModeloImp.Text; }
            set
            {
                try
                {
                    // Matches by exact, case-sensitive ToString text. With no match FirstOrDefault
                    // yields null, which clears the selection, so the getter then returns an empty
                    // string.
                    cbModeloImp.SelectedItem = cbModeloImp.Items.Cast<Object>().FirstOrDefault(x => x != null && x.ToString() == value);
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Gets or sets whether text formatting is enabled for printer output.
        /// </summary>
        /// <value>A string representation of the formatting state ("True" or "False").</value>
        public string PrinterFormatting
        {
            // bool.ToString gives "True" or "False", which is the text the setter converts back.
            get { return chkFormatting.Checked.ToString(); }
            set
            {
                try
                {
                    // If the conversion throws, the checkbox keeps its previous state.
                    this.chkFormatting.Checked = value.To<Boolean>();
                }
                catch { }
            }
        }
        /// <summary>
        /// Gets or sets whether the printer has an auto-cut feature (guillotine knife).
        /// </summary>
        /// <value>True if the printer has auto-cut capability; otherwise, False.</value>
        public bool AutoCut
        {
            get { return chkAutoCut.Checked; }
            set
            {
                this.chkAutoCut.Checked = value.To<bool>().ToBoolean();
            }
        }
        #region Private Methods
        /// <summary>
        /// Initializes printer model options and communication port settings.
        /// </summary>
        private void Initialize()
        {
            // These strings are both what PrinterModel returns and what its setter matches, so
            // renaming one stops older stored values from selecting it.
            this.cbModeloImp.Items.Add("MP 20 CI");
            this.cbModeloImp.Items.Add("MP 20 MI");
            this.cbModeloImp.Items.Add("MP 20 TH");
            this.cbModeloImp.Items.Add("MP 2000 CI");
            this.cbModeloImp.Items.Add("MP 2000 TH");
            this.cbModeloImp.Items.Add("MP 2100 TH");
            this.cbModeloImp.Items.Add("MP 2500 TH");
            this.cbModeloImp.Items.Add("MP 4000 TH");
            this.cbModeloImp.Items.Add("MP 4200 TH");

            this.ktbPorta.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("USB"));
            this.ktbPorta.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("COM1"));
            this.ktbPorta.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("COM2"));
            this.ktbPorta.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("COM3"));
            this.ktbPorta.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("COM4"));
            this.ktbPorta.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("LPT1"));
            this.ktbPorta.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("LPT2"));
            this.ktbPorta.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("LPT3"));
            // IsEthernetSelected compares against this literal, so both must stay identical.
            this.ktbPorta.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("ETHERNET"));
        }
      
        /// <summary>
        /// Handles the Cancel button click event to close the dialog with Cancel result.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modally shown form closes it.
            this.DialogResult = DialogResult.Cancel;
            
        }

        /// <summary>
        /// Handles the OK button click event to close the dialog with OK result.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Handles the port selection change event to show/hide IP address input for ETHERNET connections.
        /// </summary>
        private void ktbPorta_SelectionChanged(object sender, EventArgs e)
        {
            bool selecionouEthernet = IsEthernetSelected();
            // The IP box visibility is refreshed only from this handler; the OK button state is also refreshed when the IP text changes.
            this.txtIpImpressora.Visible = selecionouEthernet;
            RefreshButtonStates();
        }

        /// <summary>
        /// Determines whether the ETHERNET port option is currently selected.
        /// </summary>
        /// <returns>True if ETHERNET is selected; otherwise, False.</returns>
        private bool IsEthernetSelected()
        {
            // This is an exact, case-sensitive comparison, so typed text such as "ethernet" does
            // not count.
            return this.ktbPorta.Text == "ETHERNET";
        }

        /// <summary>
        /// Refreshes the enabled state of the OK button based on whether a valid IP address is provided when ETHERNET is selected.
        /// </summary>
        private void RefreshButtonStates()
        {
            var validIp = true;
            if (IsEthernetSelected())
            {
                // The only check is that the text is not empty; its format is not checked.
                validIp &= !this.txtIpImpressora.Text.IsEmpty();
            }

            this.btnOk.Enabled = validIp;
        }
        #endregion
    }
}
