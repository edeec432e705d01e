/*
 * A WinForms settings dialog that exposes fingerprint capture settings as typed properties read
 * from and written to its controls: three image-quality text boxes, a security-level list, a
 * template-format list and a device selector. Every property except Identifier keeps no state of
 * its own and goes through the current control values. The constructor builds the controls, fills
 * security levels 1 to 9 and lists attached SecuGen devices by serial number.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using static Caldazo.Academy.Lib.Util.FingerPrint;
using TalnoZa.ComboBox;
using SecuGen.SecuBSPPro.Windows;
using Bridevan.Biblioteca.DatabaseLib.Util;
using ComboBox = System.Windows.Forms.ComboBox;

namespace Caldazo.Academy.Secugen.PelreVel {
    public class ConfigForm : Form {
        private string _identifier;
        private bool _canSetIdentifier;
        private IContainer components;
        private TextBox tbEnrollImageQuality;
        private Button btnOk;
        private Button button1;
        private Label label1;
        private Label label2;
        private TextBox tbIdentifyImageQuality;
        private Label label3;
        private TextBox tbVerifyImageQuality;
        private Label label4;
        private ComboBox cbmSecurityLevel;
        private ComboBox cmbIdentifier;
        private Label label5;
        private Label label6;
        private ComboBox comboBox1;

        public EnumTemplateType FirstTemplateType {
            get {
                // Index 0 maps to Bridevan; indexes 1 and 2 both map to SecuGen.
                return comboBox1.SelectedIndex == 0 ? EnumTemplateType.Bridevan : EnumTemplateType.Secugen;
            }
            set {
                if (value == EnumTemplateType.Secugen) {
                    // Reads the current selection: if it is already index 2, SecondTemplateType
                    // returns Suprema and index 2 is kept.
                    comboBox1.SelectedIndex = SecondTemplateType == null ? 1 : 2;
                    return;
                }
                comboBox1.SelectedIndex = 0;
            }
        }

        public EnumTemplateType? SecondTemplateType {
            get { return comboBox1.SelectedIndex == 2 ? EnumTemplateType.Suprema : new EnumTemplateType?(); }
            // Only Suprema changes the selection; null or any other value leaves it unchanged.
            set {
                if (value == EnumTemplateType.Suprema) {
                    comboBox1.SelectedIndex = 2;
                }
            }
        }

        public uint VerifyImageQuality
        {
            get { return (uint)DataConvert.ToInt64(tbVerifyImageQuality.Text, 0L); }
            set { tbVerifyImageQuality.Text = value.ToString(); }
        }

        public uint IdentifyImageQuality
        {
            get { return (uint)DataConvert.ToInt64(tbIdentifyImageQuality.Text, 0L); }
            set { tbIdentifyImageQuality.Text = value.ToString(); }
        }

        public uint EnrollImageQuality
        {
            get { return (uint) DataConvert.ToInt64(tbEnrollImageQuality.Text, 0L); }
            set { tbEnrollImageQuality.Text = value.ToString(); }
        }
        public uint SecurityLevel
        {
            // Items "1" to "9" sit at indexes 0 to 8, so the level is index plus one; with nothing
            // selected, -1 yields 0.
            get { return (uint) (cbmSecurityLevel.SelectedIndex + 1); }
            set
            {
                // A value of 0 gives -1 and clears the selection; 10 or more gives an out-of-range
                // index, whose exception is swallowed, so the old selection stays.
                try {
                    cbmSecurityLevel.SelectedIndex = (int)value - 1;
                }
                catch { }
            }
        }

        public bool CanSetIdentifier {
            get { return _canSetIdentifier; }
            set {
                // The selector and its label are shown or hidden together with the flag.
                cmbIdentifier.Visible = label5.Visible = _canSetIdentifier = value;
            }
        }

        public string Identifier {
            get {
                // Falls back to the stored value when selection is disabled or nothing is
                // selected.
                return CanSetIdentifier && cmbIdentifier.SelectedItem != null
                    ? DataConvert.ToString(((ComboBoxItem) cmbIdentifier.SelectedItem).Id, "")
                    : _identifier;
            }
            set
            {
                // Stored even when no item matches; then the combo selection is left as it was.
                _identifier = value;
                for(var i = 0; i < cmbIdentifier.Items.Count; i++) {
                    if(DataConvert.ToString(((ComboBoxItem)cmbIdentifier.Items[i]).Id, "") == value) {
                        cmbIdentifier.SelectedIndex = i;
                        return;
                    }
                }
            }
        }
        public ConfigForm() {
            InitializeComponent();
            for(var i = 1; i < 10; i++) {
                cbmSecurityLevel.Items.Add(i.ToString());
            }

            var bsp = new SecuBSPMx();

            cmbIdentifier.Items.Clear();
            // The auto-detect entry is always at index 0, even if device enumeration fails.
            cmbIdentifier.Items.Add(new ComboBoxItem("Autodetectar", 0));
            if(bsp.EnumerateDevice() == BSPError.ERROR_NONE) {
                for (var i = 0; i < bsp.DeviceNum; i++) {
                    var id = bsp.GetDeviceID(i);
                    // DeviceID must be set before OpenDevice so that the open targets device i;
                    // devices that fail to open are skipped.
                    bsp.DeviceID = id;
                    if (bsp.OpenDevice() == BSPError.ERROR_NONE) {
                        var device = new DeviceInfo();
                        bsp.GetDeviceInfo(device);
                        var displayName = $"Serial: {System.Text.Encoding.ASCII.GetString(device.DeviceSN)}";

                        // The ASCII serial string is the item Id, which the Identifier setter
                        // compares against.
                        cmbIdentifier.Items.Add(new ComboBoxItem(displayName, System.Text.Encoding.ASCII.GetString(device.DeviceSN)));

                        // Closed right after reading its info, so the dialog does not keep the
                        // scanner open.
                        bsp.CloseDevice();
                    }
                }
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order of comboBox1's three items fixes the index mapping used by the template-type
        /// properties.
        /// </summary>
        private void InitializeComponent() {
            this.tbEnrollImageQuality = new TextBox();
            this.btnOk = new Button();
            this.button1 = new Button();
            this.label1 = new Label();
            this.label2 = new Label();
            this.tbIdentifyImageQuality = new TextBox();
            this.label3 = new Label();
            this.tbVerifyImageQuality = new TextBox();
            this.label4 = new Label();
            this.cbmSecurityLevel = new ComboBox();
            this.cmbIdentifier = new ComboBox();
            this.label5 = new Label();
            this.label6 = new Label();
            this.comboBox1 = new ComboBox();
            this.SuspendLayout();
            // 
            // tbEnrollImageQuality
            // 
            this.tbEnrollImageQuality.Location = new Point(173, 9);
            this.tbEnrollImageQuality.Name = "tbEnrollImageQuality";
            this.tbEnrollImageQuality.Size = new Size(94, 20);
            this.tbEnrollImageQuality.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(74, 215);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.DialogResult = DialogResult.Cancel;
            this.button1.Location = new Point(155, 215);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "Cancelar";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(155, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Qualidade para cadastramento:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 40);
            this.label2.Name = "label2";
            this.label2.Size = new Size(145, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Qualidade para identificação:";
            // 
            // tbIdentifyImageQuality
            // 
            this.tbIdentifyImageQuality.Location = new Point(173, 37);
            this.tbIdentifyImageQuality.Name = "tbIdentifyImageQuality";
            this.tbIdentifyImageQuality.Size = new Size(94, 20);
            this.tbIdentifyImageQuality.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 69);
            this.label3.Name = "label3";
            this.label3.Size = new Size(137, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Qualidade para verificação:";
            // 
            // tbVerifyImageQuality
            // 
            this.tbVerifyImageQuality.Location = new Point(173, 66);
            this.tbVerifyImageQuality.Name = "tbVerifyImageQuality";
            this.tbVerifyImageQuality.Size = new Size(94, 20);
            this.tbVerifyImageQuality.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(12, 101);
            this.label4.Name = "label4";
            this.label4.Size = new Size(152, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Segurança para identificação: ";
            // 
            // cbmSecurityLevel
            // 
            this.cbmSecurityLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbmSecurityLevel.FormattingEnabled = true;
            this.cbmSecurityLevel.Location = new Point(170, 93);
            this.cbmSecurityLevel.Name = "cbmSecurityLevel";
            this.cbmSecurityLevel.Size = new Size(121, 21);
            this.cbmSecurityLevel.TabIndex = 9;
            // 
            // cmbIdentifier
            // 
            this.cmbIdentifier.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbIdentifier.FormattingEnabled = true;
            this.cmbIdentifier.Location = new Point(15, 181);
            this.cmbIdentifier.Name = "cmbIdentifier";
            this.cmbIdentifier.Size = new Size(279, 21);
            this.cmbIdentifier.TabIndex = 11;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(12, 165);
            this.label5.Name = "label5";
            this.label5.Size = new Size(71, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Identificador: ";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(12, 125);
            this.label6.Name = "label6";
            this.label6.Size = new Size(48, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "Formato:";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
                "Somente Secugen",
                "Somente IntelliPrint",
                "IntelliPrint principal e Secugen secundário"});
            this.comboBox1.Location = new Point(15, 141);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new Size(279, 21);
            this.comboBox1.TabIndex = 12;
            // 
            // ConfigForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(303, 250);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.cmbIdentifier);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cbmSecurityLevel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbVerifyImageQuality);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbIdentifyImageQuality);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tbEnrollImageQuality);
            this.Name = "ConfigForm";
            this.Text = "Configurações";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
