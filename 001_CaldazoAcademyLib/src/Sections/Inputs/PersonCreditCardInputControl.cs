/*
 * A WinForms input control for adding or editing one credit card of a person. For an edit,
 * LoadFields decrypts the stored number and security code with AllThingsManager.CriptoKey and
 * fills the fields. On confirm, ValidateFields runs first, then Insert or Update based on
 * InputRole; both encrypt the fields with the same key and pass the card to
 * PersonUtil.RealignCreditCardPriorities. OnLoad runs Initialize to set the priority bounds. When
 * the copy checkbox is ticked, choosing another person lists that person's cards by priority, and
 * choosing one copies its decrypted data into the fields.
 */
using System;
using System.Collections.Generic;
using TalnoZa;
using Caldazo.Academy.Lib.DataObjects;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.EnumsUtil;
using System.Linq;
using Bridevan.Biblioteca.DatabaseLib.Util;
using SoftwareERP.Lib.Security;
using TalnoZa.KurupiText;

namespace Caldazo.Academy.Lib.Sections.Inputs
{
    public class PersonCreditCardInputControl : InputControl
    {

        /// <summary>
        /// Set only by LoadFields; Update changes this instance in place, so an edit must have
        /// loaded a record first or Update will dereference null.
        /// </summary>
        private PersonCreditCard _personCreditCard;
        /// <summary>
        /// Insert saves only when this is above zero, and Initialize uses it to size the priority
        /// range.
        /// </summary>
        public long PersonId { get; set; }
        private System.ComponentModel.IContainer components;
        protected Label lblCardNumber;
        protected Label label2;
        protected Label label3;
        protected Label label4;
        protected Label label1;
        private NumericUpDown numPriority;
        private TalnoZa.KurupiText.KurupiTextBox ktbBrandName;
        private TalnoZa.KurupiText.KurupiTextBox htbSecurityCode;
        private TalnoZa.KurupiText.KurupiTextBox htbCardNumber;
        protected TalnoZa.KurupiText.KurupiTextBox htbExpirationDate;
        private System.Windows.Forms.CheckBox chkCopy;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbPerson1;
        protected TalnoZa.KurupiText.KurupiTextBox ktbRepeatingMethod;
        protected Label lbName;
        protected Label lbCreditCard;

        public PersonCreditCardInputControl()
        {
            InitializeComponent();
        }

        public PersonCreditCardInputControl(long personId)
        {
            this.PersonId = personId;
            InitializeComponent();
        }

        /// <summary>
        /// Builds the record from the id converted to Int64; LoadFields casts its argument back to
        /// PersonCreditCard.
        /// </summary>
        protected override object AsyncLoadData(object id)
        {
            PersonCreditCard obj = new PersonCreditCard(System.Convert.ToInt64(id));
            return obj;
        }

        protected override void LoadFields(object obj)
        {
            // Carrego os dados padrões
            base.LoadFields();
            this._personCreditCard = obj as PersonCreditCard;
            // Decryption needs the same key that Insert and Update use to encrypt, or the fields
            // get wrong text.
            this.htbSecurityCode.Text = RijnDaelEncryption.Decrypt(this._personCreditCard.SecurityCode, AllThingsManager.CriptoKey);
            this.htbCardNumber.Text = RijnDaelEncryption.Decrypt(this._personCreditCard.CardNumber, AllThingsManager.CriptoKey);
            this.numPriority.Value = this._personCreditCard.Priority;
            // Uses day 1 only to format month and year, e.g. month 3 gives "03/" plus the
            // four-digit year, which fits the 00/0000 mask on the field.
            this.htbExpirationDate.Text = new DateTime(this._personCreditCard.ExpirationYear, this._personCreditCard.ExpirationMonth, 1).ToString("MM/yyyy");
            // The brand is chosen by matching the enum's description text, so that text must equal
            // an item's text in the list filled by Initialize.
            this.ktbBrandName.SelectItemByText(((EnumsUtil.EnumCreditCardBrand)this._personCreditCard.CreditCardBrand).GetDescription());
        }

        /// <summary>
        /// Inicializa alguns campos importantes
        /// </summary>
        private void Initialize()
        {
            this.ktbBrandName.FillWithEnum<EnumsUtil.EnumCreditCardBrand>();

            // With no person id, priority keeps the designer range of 1 to 10000 and value 1.
            if (this.PersonId > 0)
            {
                ///seleciono o cartão que estava sendo mostrado atualmente
                List<PersonCreditCard> lstCreditCard = PersonCreditCard.SelectByPersonId(this.PersonId);


                if (lstCreditCard.IsNotNull())
                {
                    //se o credirCard for null é um novo cartão 
                    //faço isso para poder corrigir as prioridades
                    if (this.InputRole == InputRoles.Edit)
                    {
                        // While editing, the card stays within the existing slots, e.g. 3 cards
                        // allow priorities 1 to 3.
                        this.numPriority.Maximum = lstCreditCard.Count;
                    }
                    else
                    {
                        // A new card gets one extra slot and defaults to last, e.g. 3 cards give a
                        // maximum and value of 4.
                        this.numPriority.Maximum = lstCreditCard.Count + 1;
                        this.numPriority.Value = this.numPriority.Maximum;
                    }
                }
                else
                {
                    ///desabilito a troca de prioridades pois é um novo cliente 
                    ///e não possui ainda cartões
                    this.numPriority.Maximum = 1;
                }
            }
        }

        /// <summary>
        /// Clears any earlier message and stops at the first failing check, so only one error is
        /// shown at a time.
        /// </summary>
        protected virtual bool ValidateFields()
        {
            this.HideMessage();

            if (this.ErrorOnTextEmpty(this.htbCardNumber, true, true, "É necessário preencher o campo do numero do cartão."))
                 return false;

            Regex regCVC = new Regex(@"^(?:4[0-9]{12}(?:[0-9]{3})?|5[1-5][0-9]{14}|3[47][0-9]{13}|3(?:0[0-5]|[68][0-9])[0-9]{11}|6(?:011|5[0-9]{2})[0-9]{12}|(?:2131|1800|35\d{3})\d{11}|(((636368)|(438935)|(504175)|(451416)|(509048)|(509067)|(509049)|(509069)|(509050)|(509074)|(509068)|(509040)|(509042)|(509052)|(509043)|(509064)|(509040)|(509045)|(509051)|(509046)|(509066)|(509047))\d{0,10})|((5067)|(4576)|(4011))\d{0,12}|(606282\d{10}(\d{3})?)|(3841\d{15})|50[0-9]{17})$");


            // Non-digits are stripped before matching, so spaces or dashes typed in the number
            // don't cause a rejection, but the unstripped text is what gets encrypted and stored.
            if (!regCVC.IsMatch(Caldazo.Academy.Lib.Util.StringUtil.GetOnlyNumbers(this.htbCardNumber.Text)))
            {
                ShowMessage(MessageTypes.Error, "O número de cartão digitado é inválido !!!");
                return false;
            }
            if (this.ErrorOnTextEmpty(this.htbSecurityCode, true, true, "É necessário preencher o campo do código de segurança."))
                return false;

            // The security code is checked on the raw text and must be exactly 3 or 4 digits with
            // nothing else.
            regCVC = new Regex("^[0-9]{3,4}$");
            if (!regCVC.IsMatch(this.htbSecurityCode.Text))
            {
                ShowMessage(MessageTypes.Error, "O código de segurança é inválido !!!");
                return false;
            }

            // DataConvert.ToDateTime returning DateTime.MinValue is taken as a failed parse of the
            // masked text.
            if (this.ErrorOnCondition( DataConvert.ToDateTime(this.htbExpirationDate.Text) == DateTime.MinValue, this.htbExpirationDate, true, "É necessário colocar uma data de expiração válida para o cartão."))
                return false;



            return true;
        }

        protected override void OnConfirmClicked()
        {
            if (!this.ValidateFields())
                return;

            // Roles other than Insert and Edit pass validation and then do nothing.
            switch (this.InputRole)
            {
                case InputRoles.Insert:
                    this.Insert();
                    break;
                case InputRoles.Edit:
                    this.Update();
                    break;
                default:
                    break;
            }
        }

        public void Insert()
        {


            // With no person id nothing is built or saved, yet the form is still refreshed and
            // cleared below.
            if (this.PersonId > 0)
            {
                PersonCreditCard credCard = new PersonCreditCard();
                credCard.PersonId = this.PersonId;
                credCard.CreditCardBrand = DataConvert.ToInt64(this.ktbBrandName.SelectedValue, (Int64)0);
                credCard.CardNumber = RijnDaelEncryption.Encrypt(this.htbCardNumber.Text, AllThingsManager.CriptoKey);
                // Splitting on '/' relies on the 00/0000 mask: part 0 is the month and part 1 the
                // year, each falling back to 0 when it can't be converted.
                credCard.ExpirationMonth = DataConvert.ToInt16(this.htbExpirationDate.Text.Split('/')[0],0);
                credCard.ExpirationYear = DataConvert.ToInt16(this.htbExpirationDate.Text.Split('/')[1],0);
                credCard.SecurityCode = RijnDaelEncryption.Encrypt(this.htbSecurityCode.Text, AllThingsManager.CriptoKey);
                string decryptData = RijnDaelEncryption.Decrypt(credCard.SecurityCode, AllThingsManager.CriptoKey);
                
                // No save call is made here; the new card and the chosen priority go to
                // RealignCreditCardPriorities with the Insert mode.
                PersonUtil.RealignCreditCardPriorities(credCard, EnumTypeOfCreditCardRealignment.Insert, DataConvert.ToInt32(this.numPriority.Value, 0));
            }

            // Only the card number is cleared, and focus returns to it so the next card can be
            // typed quickly.
            this.RefreshTable();
            this.ClearFields();
            this.HideMessage();
            this.htbCardNumber.Focus();
        }

        public void Update()
        {

            this._personCreditCard.CreditCardBrand = DataConvert.ToInt64(this.ktbBrandName.SelectedValue, (Int64)0);
            this._personCreditCard.CardNumber = RijnDaelEncryption.Encrypt(this.htbCardNumber.Text, AllThingsManager.CriptoKey);
            this._personCreditCard.ExpirationMonth = DataConvert.ToInt16(this.htbExpirationDate.Text.Split('/')[0], 0);
            this._personCreditCard.ExpirationYear = DataConvert.ToInt16(this.htbExpirationDate.Text.Split('/')[1], 0);
            this._personCreditCard.SecurityCode = RijnDaelEncryption.Encrypt(this.htbSecurityCode.Text, AllThingsManager.CriptoKey);


            /// este método controla a troca de prioridades pois eu considero que para a função
            /// funcionar bem (manter-se transparente) na hora de carregar os cartões do 
            /// cliente no grid, ele deve ser carregado por prioridade dos menores
            /// os prioritários (o 1) que é o que deve ser tratado como principal em qqr retorno
            /// pq algum bug pode desprioritizar (por culpa do programador) a escolha do cartão certo.
            PersonUtil.RealignCreditCardPriorities(this._personCreditCard, EnumTypeOfCreditCardRealignment.Update, DataConvert.ToInt32(this.numPriority.Value, 0));

            // The table is refreshed and the edited row is redrawn from InputDataRow so the grid
            // shows the new values.
            this.RefreshTable();
            this.RefreshRow(this.InputDataRow);
            this.HideMessage();
            this.htbCardNumber.Focus();
        }

        /// <summary>
        /// Brand, security code and expiration date are kept, so consecutive inserts reuse them
        /// unless changed.
        /// </summary>
        protected void ClearFields()
        {
            this.htbCardNumber.Text = string.Empty;
        }

        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first, then Initialize, which reads InputRole to pick the
            // priority bounds.
            base.OnLoad(e);
            this.Initialize();
            // Applies the checkbox's starting state, so the copy controls start disabled when it
            // is unchecked.
            this.UpdateCopyCredictCardControls();
        }

        private void ktbPerson1_SelectionChanged(object sender, EventArgs e)
        {
            this.LoadRepeatingItems();
        }

        /// <summary>
        /// Rebuilds the card list for the chosen person; with no person selected the id becomes 0
        /// and the list holds whatever that id returns.
        /// </summary>
        private void LoadRepeatingItems()
        {
            this.ktbRepeatingMethod.Items.Clear();
            Int64 personId = DataConvert.ToInt64(this.ktbPerson1.SelectedValue, 0);

            // Ascending priority puts the card with priority 1 first.
            List<PersonCreditCard> lst = PersonCreditCard.SelectByPersonId(DataConvert.ToInt64(personId, (Int64)0)).OrderBy(card => card.Priority).ToList();

            for (int i = 0; i < lst.Count; i++)
            {
                // Each item reads "priority - brand - masked number - MM/yyyy" and carries the
                // card id as its value, which LoadOtherCard reads back.
                string condDesc = lst[i].Priority.ToString() + " - " + ((EnumsUtil.EnumCreditCardBrand)lst[i].CreditCardBrand).GetDescription() + " - " + PersonCreditCard.MaskCardNumber(RijnDaelEncryption.Decrypt(lst[i].CardNumber, AllThingsManager.CriptoKey)) + " - " + DataConvert.ToDateTime(lst[i].ExpirationMonth + "/" + lst[i].ExpirationYear).ToString("MM/yyyy");
                this.ktbRepeatingMethod.Items.Add(new KurupiTextItem(condDesc, lst[i].Id));

                // Auto-selects the first card, the one with the lowest priority number.
                if (i == 0)
                {
                    this.ktbRepeatingMethod.SelectItemByText(condDesc);
                }
            }
        }

        private void ktbRepeatingMethod_SelectionChanged(object sender, EventArgs e)
        {
            this.LoadOtherCard();
        }

        private void LoadOtherCard()
        {
            // An empty selection converts to id 0; an Id above zero on the loaded object is the
            // test for a real card.
            PersonCreditCard otherCard = new PersonCreditCard(DataConvert.ToInt64(this.ktbRepeatingMethod.SelectedValue, 0));

            if (otherCard.Id > 0)
            {
                this.ktbBrandName.SelectItemByText(((EnumsUtil.EnumCreditCardBrand)otherCard.CreditCardBrand).GetDescription());
                // Copied values overwrite whatever the user had typed in these fields.
                this.htbCardNumber.Text = RijnDaelEncryption.Decrypt(otherCard.CardNumber, AllThingsManager.CriptoKey);
                this.htbSecurityCode.Text = RijnDaelEncryption.Decrypt(otherCard.SecurityCode, AllThingsManager.CriptoKey);
                this.htbExpirationDate.Text = DataConvert.ToDateTime(otherCard.ExpirationMonth + "/" + otherCard.ExpirationYear).ToString("MM/yyyy");
            }
            else
            {
                ///limpo os campos
                this.ktbBrandName.Clear();
                this.htbCardNumber.Clear();
                this.htbSecurityCode.Clear();
                this.htbExpirationDate.Clear();
            }
        }

        private void chkCopy_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateCopyCredictCardControls();
        }

        private void UpdateCopyCredictCardControls()
        {
            // The person and card pickers, with their labels, are usable only while the checkbox
            // is ticked.
            this.lbName.Enabled = this.chkCopy.Checked;
            this.lbCreditCard.Enabled = this.chkCopy.Checked;
            this.ktbPerson1.Enabled = this.chkCopy.Checked;
            this.ktbRepeatingMethod.Enabled = this.chkCopy.Checked;
            
            

            //busco o primeiro preenchimento
            if (this.chkCopy.Checked)
            {
                this.LoadOtherCard();
            }

        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container only on an explicit dispose and only if it
            // was created.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the priority box and its label are hidden, so the value set in
        /// Initialize is what gets saved. The person picker loads id and code-plus-name text
        /// through its SQL query, capped at 10 results.
        /// </summary>
        private void InitializeComponent()
        {
            lblCardNumber = new Label();
            label2 = new Label();
            label3 = new Label();
            label1 = new Label();
            label4 = new Label();
            this.numPriority = new NumericUpDown();
            this.ktbBrandName = new TalnoZa.KurupiText.KurupiTextBox();
            this.htbSecurityCode = new TalnoZa.KurupiText.KurupiTextBox();
            this.htbCardNumber = new TalnoZa.KurupiText.KurupiTextBox();
            this.htbExpirationDate = new TalnoZa.KurupiText.KurupiTextBox();
            this.chkCopy = new System.Windows.Forms.CheckBox();
            this.ktbPerson1 = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.ktbRepeatingMethod = new TalnoZa.KurupiText.KurupiTextBox();
            this.lbName = new System.Windows.Forms.Label();
            this.lbCreditCard = new System.Windows.Forms.Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.plnMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPriority)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.lbName);
            this.pnlUserArea.Controls.Add(this.lbCreditCard);
            this.pnlUserArea.Controls.Add(this.ktbRepeatingMethod);
            this.pnlUserArea.Controls.Add(this.ktbPerson1);
            this.pnlUserArea.Controls.Add(this.chkCopy);
            this.pnlUserArea.Controls.Add(this.htbExpirationDate);
            this.pnlUserArea.Controls.Add(this.htbCardNumber);
            this.pnlUserArea.Controls.Add(this.htbSecurityCode);
            this.pnlUserArea.Controls.Add(this.ktbBrandName);
            this.pnlUserArea.Controls.Add(this.numPriority);
            this.pnlUserArea.Controls.Add(label4);
            this.pnlUserArea.Controls.Add(label1);
            this.pnlUserArea.Controls.Add(label3);
            this.pnlUserArea.Controls.Add(label2);
            this.pnlUserArea.Controls.Add(lblCardNumber);
            this.pnlUserArea.Size = new System.Drawing.Size(625, 179);
            this.pnlUserArea.TabIndex = 0;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 179);
            this.pnlButtons.Size = new System.Drawing.Size(625, 57);
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 208);
            this.msgCtrl.Size = new System.Drawing.Size(625, 28);
            // 
            // plnMain
            // 
            this.plnMain.Size = new System.Drawing.Size(625, 236);
            // 
            // lblCardNumber
            // 
            lblCardNumber.AutoSize = true;
            lblCardNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblCardNumber.Location = new System.Drawing.Point(276, 83);
            lblCardNumber.Name = "lblCardNumber";
            lblCardNumber.Size = new System.Drawing.Size(96, 13);
            lblCardNumber.TabIndex = 41;
            lblCardNumber.Text = "Numero do Cartão:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(18, 83);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(52, 13);
            label2.TabIndex = 44;
            label2.Text = "Bandeira:";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label3.Location = new System.Drawing.Point(18, 125);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(113, 13);
            label3.TabIndex = 47;
            label3.Text = "Código de Segurança:";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(523, 83);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(98, 13);
            label1.TabIndex = 82;
            label1.Text = "Data de Expiração:";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(559, 126);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(57, 13);
            label4.TabIndex = 84;
            label4.Text = "Prioridade:";
            label4.Visible = false;
            // 
            // numPriority
            // 
            this.numPriority.Location = new System.Drawing.Point(562, 142);
            this.numPriority.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numPriority.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPriority.Name = "numPriority";
            this.numPriority.Size = new System.Drawing.Size(54, 20);
            this.numPriority.TabIndex = 6;
            this.numPriority.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPriority.Visible = false;
            // 
            // ktbBrandName
            // 
            this.ktbBrandName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ktbBrandName.Blocked = false;
            this.ktbBrandName.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbBrandName.DontProcessValidating = false;
            this.ktbBrandName.DontValidate = false;
            this.ktbBrandName.EnableAsyncSearch = false;
            this.ktbBrandName.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbBrandName.IsDigits = false;
            this.ktbBrandName.IsDropDown = true;
            this.ktbBrandName.IsFloat = false;
            this.ktbBrandName.Location = new System.Drawing.Point(18, 99);
            this.ktbBrandName.MaxTextLength = 2147483647;
            this.ktbBrandName.Name = "ktbBrandName";
            this.ktbBrandName.PopupTimeout = 1000;
            this.ktbBrandName.SelectedItem = null;
            this.ktbBrandName.ShowPopDown = true;
            this.ktbBrandName.ShowPopupOnEnter = false;
            this.ktbBrandName.Size = new System.Drawing.Size(252, 20);
            this.ktbBrandName.TabIndex = 2;
            this.ktbBrandName.UseItemsAsHeader = false;
            // 
            // htbSecurityCode
            // 
            this.htbSecurityCode.Blocked = false;
            this.htbSecurityCode.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbSecurityCode.DontProcessValidating = false;
            this.htbSecurityCode.DontValidate = false;
            this.htbSecurityCode.EnableAsyncSearch = false;
            this.htbSecurityCode.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbSecurityCode.IsDigits = false;
            this.htbSecurityCode.IsDropDown = false;
            this.htbSecurityCode.IsFloat = false;
            this.htbSecurityCode.Location = new System.Drawing.Point(18, 141);
            this.htbSecurityCode.MaxTextLength = 2147483647;
            this.htbSecurityCode.Name = "htbSecurityCode";
            this.htbSecurityCode.PopupTimeout = 1000;
            this.htbSecurityCode.SelectedItem = null;
            this.htbSecurityCode.ShowPopDown = false;
            this.htbSecurityCode.ShowPopupOnEnter = true;
            this.htbSecurityCode.Size = new System.Drawing.Size(123, 20);
            this.htbSecurityCode.TabIndex = 5;
            this.htbSecurityCode.UseItemsAsHeader = false;
            // 
            // htbCardNumber
            // 
            this.htbCardNumber.Blocked = false;
            this.htbCardNumber.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbCardNumber.DontProcessValidating = false;
            this.htbCardNumber.DontValidate = false;
            this.htbCardNumber.EnableAsyncSearch = false;
            this.htbCardNumber.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbCardNumber.IsDigits = false;
            this.htbCardNumber.IsDropDown = false;
            this.htbCardNumber.IsFloat = false;
            this.htbCardNumber.Location = new System.Drawing.Point(279, 99);
            this.htbCardNumber.MaxTextLength = 2147483647;
            this.htbCardNumber.Name = "htbCardNumber";
            this.htbCardNumber.PopupTimeout = 1000;
            this.htbCardNumber.SelectedItem = null;
            this.htbCardNumber.ShowPopDown = false;
            this.htbCardNumber.ShowPopupOnEnter = true;
            this.htbCardNumber.Size = new System.Drawing.Size(236, 20);
            this.htbCardNumber.TabIndex = 3;
            this.htbCardNumber.UseItemsAsHeader = false;
            // 
            // htbExpirationDate
            // 
            this.htbExpirationDate.Blocked = false;
            this.htbExpirationDate.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbExpirationDate.DontProcessValidating = false;
            this.htbExpirationDate.DontValidate = false;
            this.htbExpirationDate.EnableAsyncSearch = false;
            this.htbExpirationDate.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbExpirationDate.IsDigits = false;
            this.htbExpirationDate.IsDropDown = false;
            this.htbExpirationDate.IsFloat = false;
            this.htbExpirationDate.Location = new System.Drawing.Point(521, 99);
            this.htbExpirationDate.Mask = "00/0000";
            this.htbExpirationDate.MaxTextLength = 2147483647;
            this.htbExpirationDate.Name = "htbExpirationDate";
            this.htbExpirationDate.PopupTimeout = 1000;
            this.htbExpirationDate.SelectedItem = null;
            this.htbExpirationDate.ShowPopDown = true;
            this.htbExpirationDate.ShowPopupOnEnter = true;
            this.htbExpirationDate.Size = new System.Drawing.Size(95, 20);
            this.htbExpirationDate.TabIndex = 4;
            this.htbExpirationDate.UseItemsAsHeader = false;
            // 
            // chkCopy
            // 
            this.chkCopy.AutoSize = true;
            this.chkCopy.Location = new System.Drawing.Point(18, 20);
            this.chkCopy.Name = "chkCopy";
            this.chkCopy.Size = new System.Drawing.Size(226, 17);
            this.chkCopy.TabIndex = 87;
            this.chkCopy.Text = "Copiar os dados do cartão de outro cliente";
            this.chkCopy.UseVisualStyleBackColor = true;
            this.chkCopy.CheckedChanged += new System.EventHandler(this.chkCopy_CheckedChanged);
            // 
            // ktbPerson1
            // 
            this.ktbPerson1.Blocked = false;
            this.ktbPerson1.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbPerson1.DataFieldOrderBy = "";
            this.ktbPerson1.DataFieldText = "description";
            this.ktbPerson1.DataFieldValue = "id";
            this.ktbPerson1.DontProcessValidating = false;
            this.ktbPerson1.DontValidate = false;
            this.ktbPerson1.EnableAsyncSearch = false;
            this.ktbPerson1.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbPerson1.IsDigits = false;
            this.ktbPerson1.IsDropDown = true;
            this.ktbPerson1.IsFloat = false;
            this.ktbPerson1.Limit = 10;
            this.ktbPerson1.Location = new System.Drawing.Point(18, 54);
            this.ktbPerson1.MaxTextLength = 2147483647;
            this.ktbPerson1.Name = "ktbPerson1";
            this.ktbPerson1.PopupTimeout = 1000;
            this.ktbPerson1.QuerySQL = @"select id,description from ( select coalesce(code,'s/cod') || ' - ' || name as description,id from person)";
            this.ktbPerson1.SelectedItem = null;
            this.ktbPerson1.ShowPopDown = true;
            this.ktbPerson1.ShowPopupOnEnter = false;
            this.ktbPerson1.Size = new System.Drawing.Size(252, 20);
            this.ktbPerson1.TabIndex = 0;
            this.ktbPerson1.UseItemsAsHeader = false;
            this.ktbPerson1.SelectionChanged += new System.EventHandler(this.ktbPerson1_SelectionChanged);
            // 
            // ktbRepeatingMethod
            // 
            this.ktbRepeatingMethod.Blocked = false;
            this.ktbRepeatingMethod.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbRepeatingMethod.DontProcessValidating = false;
            this.ktbRepeatingMethod.DontValidate = false;
            this.ktbRepeatingMethod.EnableAsyncSearch = false;
            this.ktbRepeatingMethod.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbRepeatingMethod.IsDigits = false;
            this.ktbRepeatingMethod.IsDropDown = true;
            this.ktbRepeatingMethod.IsFloat = false;
            this.ktbRepeatingMethod.Location = new System.Drawing.Point(279, 54);
            this.ktbRepeatingMethod.MaxTextLength = 2147483647;
            this.ktbRepeatingMethod.Name = "ktbRepeatingMethod";
            this.ktbRepeatingMethod.PopupTimeout = 1000;
            this.ktbRepeatingMethod.SelectedItem = null;
            this.ktbRepeatingMethod.ShowPopDown = true;
            this.ktbRepeatingMethod.ShowPopupOnEnter = true;
            this.ktbRepeatingMethod.Size = new System.Drawing.Size(337, 20);
            this.ktbRepeatingMethod.TabIndex = 1;
            this.ktbRepeatingMethod.UseItemsAsHeader = false;
            this.ktbRepeatingMethod.SelectionChanged += new System.EventHandler(this.ktbRepeatingMethod_SelectionChanged);
            // 
            // lbName
            // 
            this.lbName.AutoSize = true;
            this.lbName.Location = new System.Drawing.Point(18, 38);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(38, 13);
            this.lbName.TabIndex = 148;
            this.lbName.Text = "Nome:";
            // 
            // lbCreditCard
            // 
            this.lbCreditCard.AutoSize = true;
            this.lbCreditCard.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCreditCard.Location = new System.Drawing.Point(276, 38);
            this.lbCreditCard.Name = "lbCreditCard";
            this.lbCreditCard.Size = new System.Drawing.Size(41, 13);
            this.lbCreditCard.TabIndex = 147;
            this.lbCreditCard.Text = "Cartão:";
            // 
            // PersonCreditCardInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "PersonCreditCardInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(625, 236);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.plnMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numPriority)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
