/*
 * Shows and edits the invoice settings. The construction order is layout, then the special-tax
 * list, then loading values. Most values live in the first AcademyInfo record in the database. The
 * CPF-required, address-required and search-condition flags live in the AppRegistry singleton.
 * InitialLoad and FlushInformation each get a context from the AllThingsManager singleton, read
 * that first record and call Free on the context when done.
 */
using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Controls;
using Caldazo.Academy.Lib.Entities;
using Caldazo.Academy.Lib.Entities.EntityQueries.Extensions;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.Extensions;
using TalnoZa.KurupiText;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.EnumsUtil;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.SystemSettings.Controls
{
    [SettingsPage("Notas Fiscais", "Configuração de Notas Fiscais", 10)]
    public class TicketSaleSettingsPage : SettingsPageUserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label2;
        private KurupiTextBox htbCityRegister;
        private System.Windows.Forms.Label label3;
        private KurupiTextBox htbStateRegister;
        private System.Windows.Forms.Label lblCnpj;
        private KurupiTextBox htbCnpj;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbTicketSaleMessage;
        private System.Windows.Forms.Label label4;
        private KurupiTextBox ktbTicketsaletaxe;
        private System.Windows.Forms.CheckBox chkTicketSaleDetails;
        private System.Windows.Forms.CheckBox chkSimple;
        /// <summary>
        /// Holds the special tax regime options. The selected value is stored as an Int16 in
        /// TicketSaleSpecialTax.
        /// </summary>
        private KurupiTextBox ktbSpecial;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox chkTicketSaleCfpMandatory;
        private System.Windows.Forms.CheckBox chkTicketSaleAddressMandatory;
        private ControlsLib.Video.VideoLink videoLink1;
        /// <summary>
        /// When checked, the invoice screen search combines conditions with "and"; when unchecked,
        /// with "or", as its label says.
        /// </summary>
        private System.Windows.Forms.CheckBox chkLogicConditionAnd;

        public TicketSaleSettingsPage()
        {
            InitializeComponent();
            // Must run after InitializeComponent, so that ktbSpecial exists. It must also run
            // before InitialLoad, which selects an item in that list by its text.
            InitializeHyperTextBoxes();
            InitialLoad();
            InitializeLicensePrmissions();
        }

        private void InitializeLicensePrmissions()
        {

        }

        private void InitializeHyperTextBoxes()
        {
            ktbSpecial.FillWithEnum<EnumTicketSaleSpecialTax>();
        }

        /// <summary>
        /// Always returns true, so this page never blocks a save.
        /// </summary>
        public override bool ValidateFields()
        {
            return true;
        }

        public override void FlushInformation()
        {
            IntelliContext intelliContext = SingletonPattern<AllThingsManager>.Instance.GetIntelliContext();
            AcademyEntities context = intelliContext.Context;
            // Both stores are written only when this record exists. With no record, nothing from
            // the page is saved, including the registry flags, but SaveChanges below still runs.
            AcademyInfo academyInfo = context.AcademyInfos.FirstOrDefaultWithRetry();

            if (academyInfo != null)
            {
                academyInfo.Cnpj = htbCnpj.Text;
                academyInfo.CityRegister = htbCityRegister.Text;
                academyInfo.StateRegister = htbStateRegister.Text;
                SingletonPattern<AppRegistry>.Instance.TicketSaleCpfMandatory = chkTicketSaleCfpMandatory.Checked;
                SingletonPattern<AppRegistry>.Instance.TicketSaleAddressMandatory = chkTicketSaleAddressMandatory.Checked;

                // condição lógica para pesquisa na tela de notas fiscais.
                SingletonPattern<AppRegistry>.Instance.LogicConditionForTicketSaleSearch = chkLogicConditionAnd.Checked;

                // Converts the rate text back to decimal. InitialLoad wrote it with the "n"
                // format, so the text may contain group and decimal separators.
                academyInfo.TicketSaleTaxe = DataConvert.ToDecimal(ktbTicketsaletaxe.Text);

                academyInfo.TicketSaleDetails = chkTicketSaleDetails.Checked;
                academyInfo.TicketSaleMessage = tbTicketSaleMessage.Text;
                academyInfo.TicketSaleSimple = chkSimple.Checked;

                academyInfo.TicketSaleSpecialTax = DataConvert.ToInt16(ktbSpecial.SelectedValue);

                // Attaching the record and marking it Modified makes SaveChanges write every
                // column of the record, not just the ones it saw change.
                context.AcademyInfos.Attach(academyInfo);
                context.Entry(academyInfo).State = System.Data.Entity.EntityState.Modified;
           
            }

            context.SaveChanges();
            // The context is released only after SaveChanges has been called.
            intelliContext.Free();
        }

        /// <summary>
        /// Carrega os dados ao iniciar a tela.
        /// </summary>
        protected void InitialLoad()
        {
            try
            {
                IntelliContext intelliContext = SingletonPattern<AllThingsManager>.Instance.GetIntelliContext();
                AcademyEntities context = intelliContext.Context;
                AcademyInfo academyInfo = context.AcademyInfos.FirstOrDefaultWithRetry();
                if (academyInfo != null)
                {
                    // A null CNPJ becomes an empty string before it reaches the masked box.
                    htbCnpj.Text = academyInfo.Cnpj ?? string.Empty;
                    htbCityRegister.Text = academyInfo.CityRegister;
                    htbStateRegister.Text = academyInfo.StateRegister;
                    // The "n" format gives a culture-formatted number with two decimals. For
                    // example, 5 appears as "5.00" in an invariant-style culture.
                    ktbTicketsaletaxe.Text = DataConvert.ToDecimal(academyInfo.TicketSaleTaxe).ToString("n");
                    chkTicketSaleDetails.Checked = DataConvert.ToBoolean(academyInfo.TicketSaleDetails);
                    tbTicketSaleMessage.Text = academyInfo.TicketSaleMessage;
                    // A null regime defaults to enum value 1. The item is matched by its
                    // description text, so it depends on the list filled in the constructor.
                    ktbSpecial.SelectItemByText(((EnumTicketSaleSpecialTax)(academyInfo.TicketSaleSpecialTax ?? 1)).GetDescription());
                    chkSimple.Checked = DataConvert.ToBoolean(academyInfo.TicketSaleSimple);
                    chkTicketSaleCfpMandatory.Checked = SingletonPattern<AppRegistry>.Instance.TicketSaleCpfMandatory;
                    chkTicketSaleAddressMandatory.Checked = SingletonPattern<AppRegistry>.Instance.TicketSaleAddressMandatory;
                    chkLogicConditionAnd.Checked = SingletonPattern<AppRegistry>.Instance.LogicConditionForTicketSaleSearch;
                }
                intelliContext.Free();
            }
            catch (Exception)
            {
                throw;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and sets each control's position and tab index.
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.htbCityRegister = new KurupiTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.htbStateRegister = new KurupiTextBox();
            this.lblCnpj = new System.Windows.Forms.Label();
            this.htbCnpj = new KurupiTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbTicketSaleMessage = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.ktbTicketsaletaxe = new KurupiTextBox();
            this.chkTicketSaleDetails = new System.Windows.Forms.CheckBox();
            this.chkSimple = new System.Windows.Forms.CheckBox();
            this.ktbSpecial = new KurupiTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.chkTicketSaleCfpMandatory = new System.Windows.Forms.CheckBox();
            this.chkTicketSaleAddressMandatory = new System.Windows.Forms.CheckBox();
            this.videoLink1 = new ControlsLib.Video.VideoLink();
            this.chkLogicConditionAnd = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(29, 132);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(98, 13);
            this.label2.TabIndex = 27;
            this.label2.Text = "Inscrição Municipal";
            // 
            // htbCityRegister
            // 
            this.htbCityRegister.Blocked = false;
            this.htbCityRegister.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbCityRegister.DontProcessValidating = false;
            this.htbCityRegister.DontValidate = false;
            this.htbCityRegister.EnableAsyncSearch = false;
            this.htbCityRegister.InputType = KurupiTextBox.InputTypes.String;
            this.htbCityRegister.IsDigits = false;
            this.htbCityRegister.IsDropDown = false;
            this.htbCityRegister.IsFloat = false;
            this.htbCityRegister.Location = new System.Drawing.Point(32, 148);
            this.htbCityRegister.MaxTextLength = int.MaxValue;
            this.htbCityRegister.Name = "htbCityRegister";
            this.htbCityRegister.PopupTimeout = 1000;
            this.htbCityRegister.SelectedItem = null;
            this.htbCityRegister.ShowPopDown = false;
            this.htbCityRegister.ShowPopupOnEnter = true;
            this.htbCityRegister.Size = new System.Drawing.Size(110, 20);
            this.htbCityRegister.TabIndex = 26;
            this.htbCityRegister.UseItemsAsHeader = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(29, 78);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(94, 13);
            this.label3.TabIndex = 25;
            this.label3.Text = "Inscrição Estadual";
            // 
            // htbStateRegister
            // 
            this.htbStateRegister.Blocked = false;
            this.htbStateRegister.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbStateRegister.DontProcessValidating = false;
            this.htbStateRegister.DontValidate = false;
            this.htbStateRegister.EnableAsyncSearch = false;
            this.htbStateRegister.InputType = KurupiTextBox.InputTypes.String;
            this.htbStateRegister.IsDigits = false;
            this.htbStateRegister.IsDropDown = false;
            this.htbStateRegister.IsFloat = false;
            this.htbStateRegister.Location = new System.Drawing.Point(32, 94);
            this.htbStateRegister.MaxTextLength = int.MaxValue;
            this.htbStateRegister.Name = "htbStateRegister";
            this.htbStateRegister.PopupTimeout = 1000;
            this.htbStateRegister.SelectedItem = null;
            this.htbStateRegister.ShowPopDown = false;
            this.htbStateRegister.ShowPopupOnEnter = true;
            this.htbStateRegister.Size = new System.Drawing.Size(110, 20);
            this.htbStateRegister.TabIndex = 24;
            this.htbStateRegister.UseItemsAsHeader = false;
            // 
            // lblCnpj
            // 
            this.lblCnpj.AutoSize = true;
            this.lblCnpj.Location = new System.Drawing.Point(29, 27);
            this.lblCnpj.Name = "lblCnpj";
            this.lblCnpj.Size = new System.Drawing.Size(34, 13);
            this.lblCnpj.TabIndex = 23;
            this.lblCnpj.Text = "CNPJ";
            // 
            // htbCnpj
            // 
            this.htbCnpj.Blocked = false;
            this.htbCnpj.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbCnpj.DontProcessValidating = false;
            this.htbCnpj.DontValidate = false;
            this.htbCnpj.EnableAsyncSearch = false;
            this.htbCnpj.InputType = KurupiTextBox.InputTypes.String;
            this.htbCnpj.IsDigits = false;
            this.htbCnpj.IsDropDown = false;
            this.htbCnpj.IsFloat = false;
            this.htbCnpj.Location = new System.Drawing.Point(32, 43);
            this.htbCnpj.Mask = "00,000,000/0000-00";
            this.htbCnpj.MaxTextLength = int.MaxValue;
            this.htbCnpj.Name = "htbCnpj";
            this.htbCnpj.PopupTimeout = 1000;
            this.htbCnpj.SelectedItem = null;
            this.htbCnpj.ShowPopDown = false;
            this.htbCnpj.ShowPopupOnEnter = true;
            this.htbCnpj.Size = new System.Drawing.Size(110, 20);
            this.htbCnpj.TabIndex = 22;
            this.htbCnpj.UseItemsAsHeader = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(29, 299);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(159, 13);
            this.label1.TabIndex = 29;
            this.label1.Text = "Observações adicionais da nota";
            // 
            // tbTicketSaleMessage
            // 
            this.tbTicketSaleMessage.AcceptsReturn = true;
            this.tbTicketSaleMessage.Location = new System.Drawing.Point(32, 316);
            this.tbTicketSaleMessage.Multiline = true;
            this.tbTicketSaleMessage.Name = "tbTicketSaleMessage";
            this.tbTicketSaleMessage.Size = new System.Drawing.Size(413, 58);
            this.tbTicketSaleMessage.TabIndex = 30;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(29, 171);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 13);
            this.label4.TabIndex = 32;
            this.label4.Text = "Aliquota";
            // 
            // ktbTicketsaletaxe
            // 
            this.ktbTicketsaletaxe.Blocked = false;
            this.ktbTicketsaletaxe.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbTicketsaletaxe.DontProcessValidating = false;
            this.ktbTicketsaletaxe.DontValidate = false;
            this.ktbTicketsaletaxe.EnableAsyncSearch = false;
            this.ktbTicketsaletaxe.InputType = KurupiTextBox.InputTypes.String;
            this.ktbTicketsaletaxe.IsDigits = false;
            this.ktbTicketsaletaxe.IsDropDown = false;
            this.ktbTicketsaletaxe.IsFloat = false;
            this.ktbTicketsaletaxe.Location = new System.Drawing.Point(32, 187);
            this.ktbTicketsaletaxe.MaxTextLength = int.MaxValue;
            this.ktbTicketsaletaxe.Name = "ktbTicketsaletaxe";
            this.ktbTicketsaletaxe.PopupTimeout = 1000;
            this.ktbTicketsaletaxe.SelectedItem = null;
            this.ktbTicketsaletaxe.ShowPopDown = false;
            this.ktbTicketsaletaxe.ShowPopupOnEnter = true;
            this.ktbTicketsaletaxe.Size = new System.Drawing.Size(69, 20);
            this.ktbTicketsaletaxe.TabIndex = 31;
            this.ktbTicketsaletaxe.UseItemsAsHeader = false;
            // 
            // chkTicketSaleDetails
            // 
            this.chkTicketSaleDetails.AutoSize = true;
            this.chkTicketSaleDetails.Location = new System.Drawing.Point(32, 391);
            this.chkTicketSaleDetails.Name = "chkTicketSaleDetails";
            this.chkTicketSaleDetails.Size = new System.Drawing.Size(177, 17);
            this.chkTicketSaleDetails.TabIndex = 33;
            this.chkTicketSaleDetails.Text = "Detalhar descrição dos serviços";
            this.chkTicketSaleDetails.UseVisualStyleBackColor = true;
            // 
            // chkSimple
            // 
            this.chkSimple.AutoSize = true;
            this.chkSimple.Location = new System.Drawing.Point(32, 222);
            this.chkSimple.Name = "chkSimple";
            this.chkSimple.Size = new System.Drawing.Size(107, 17);
            this.chkSimple.TabIndex = 34;
            this.chkSimple.Text = "Simples Nacional";
            this.chkSimple.UseVisualStyleBackColor = true;
            // 
            // ktbSpecial
            // 
            this.ktbSpecial.Blocked = false;
            this.ktbSpecial.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbSpecial.DontProcessValidating = false;
            this.ktbSpecial.DontValidate = false;
            this.ktbSpecial.EnableAsyncSearch = false;
            this.ktbSpecial.InputType = KurupiTextBox.InputTypes.String;
            this.ktbSpecial.IsDigits = false;
            this.ktbSpecial.IsDropDown = false;
            this.ktbSpecial.IsFloat = false;
            this.ktbSpecial.Location = new System.Drawing.Point(32, 268);
            this.ktbSpecial.MaxTextLength = int.MaxValue;
            this.ktbSpecial.Name = "ktbSpecial";
            this.ktbSpecial.PopupTimeout = 1000;
            this.ktbSpecial.SelectedItem = null;
            this.ktbSpecial.ShowPopDown = true;
            this.ktbSpecial.ShowPopupOnEnter = false;
            this.ktbSpecial.Size = new System.Drawing.Size(223, 20);
            this.ktbSpecial.TabIndex = 35;
            this.ktbSpecial.UseItemsAsHeader = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(29, 252);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 13);
            this.label5.TabIndex = 36;
            this.label5.Text = "Regime Especial:";
            // 
            // chkTicketSaleCfpMandatory
            // 
            this.chkTicketSaleCfpMandatory.AutoSize = true;
            this.chkTicketSaleCfpMandatory.Location = new System.Drawing.Point(32, 414);
            this.chkTicketSaleCfpMandatory.Name = "chkTicketSaleCfpMandatory";
            this.chkTicketSaleCfpMandatory.Size = new System.Drawing.Size(227, 17);
            this.chkTicketSaleCfpMandatory.TabIndex = 37;
            this.chkTicketSaleCfpMandatory.Text = "Gerar notas somente de pessoas com CPF";
            this.chkTicketSaleCfpMandatory.UseVisualStyleBackColor = true;
            // 
            // chkTicketSaleAddressMandatory
            // 
            this.chkTicketSaleAddressMandatory.AutoSize = true;
            this.chkTicketSaleAddressMandatory.Location = new System.Drawing.Point(32, 437);
            this.chkTicketSaleAddressMandatory.Name = "chkTicketSaleAddressMandatory";
            this.chkTicketSaleAddressMandatory.Size = new System.Drawing.Size(252, 17);
            this.chkTicketSaleAddressMandatory.TabIndex = 38;
            this.chkTicketSaleAddressMandatory.Text = "Gerar notas somente de pessoas com endereço";
            this.chkTicketSaleAddressMandatory.UseVisualStyleBackColor = true;
            // 
            // videoLink1
            // 
            this.videoLink1.Location = new System.Drawing.Point(476, 4);
            this.videoLink1.Name = "videoLink1";
            this.videoLink1.Size = new System.Drawing.Size(23, 19);
            this.videoLink1.TabIndex = 39;
            this.videoLink1.UrlVideo = "https://www.youtube.com/watch?v=EXAMPLEVID0";
            // 
            // chkLogicConditionAnd
            // 
            this.chkLogicConditionAnd.AutoSize = true;
            this.chkLogicConditionAnd.Location = new System.Drawing.Point(32, 458);
            this.chkLogicConditionAnd.Name = "chkLogicConditionAnd";
            this.chkLogicConditionAnd.Size = new System.Drawing.Size(457, 17);
            this.chkLogicConditionAnd.TabIndex = 40;
            this.chkLogicConditionAnd.Text = "Condição lógica de pesquisa na tela de notas fiscais com \"e\" (marcado) \"ou\" (desmarcado)";
            this.chkLogicConditionAnd.UseVisualStyleBackColor = true;
            // 
            // TicketSaleSettingsPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkLogicConditionAnd);
            this.Controls.Add(this.videoLink1);
            this.Controls.Add(this.chkTicketSaleAddressMandatory);
            this.Controls.Add(this.chkTicketSaleCfpMandatory);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.ktbSpecial);
            this.Controls.Add(this.chkSimple);
            this.Controls.Add(this.chkTicketSaleDetails);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.ktbTicketsaletaxe);
            this.Controls.Add(this.tbTicketSaleMessage);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.htbCityRegister);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.htbStateRegister);
            this.Controls.Add(this.lblCnpj);
            this.Controls.Add(this.htbCnpj);
            this.Name = "TicketSaleSettingsPage";
            this.Size = new System.Drawing.Size(550, 509);
            this.Controls.SetChildIndex(this.htbCnpj, 0);
            this.Controls.SetChildIndex(this.lblCnpj, 0);
            this.Controls.SetChildIndex(this.htbStateRegister, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.htbCityRegister, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.tbTicketSaleMessage, 0);
            this.Controls.SetChildIndex(this.ktbTicketsaletaxe, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.chkTicketSaleDetails, 0);
            this.Controls.SetChildIndex(this.chkSimple, 0);
            this.Controls.SetChildIndex(this.ktbSpecial, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.chkTicketSaleCfpMandatory, 0);
            this.Controls.SetChildIndex(this.chkTicketSaleAddressMandatory, 0);
            this.Controls.SetChildIndex(this.videoLink1, 0);
            this.Controls.SetChildIndex(this.chkLogicConditionAnd, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
