using Caldazo.Academy.Lib.EnumsUtil;
using TalnoZa.KurupiText;

namespace ElleFen.Pupils
{
    public class PupilSchemeMaturityDlg : Caldazo.Academy.Lib.Sections.Reports.DlgReportRazorBase, ElleFen.ReportsManager.IIntelliReport
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Construtor
        /// </summary>
        public PupilSchemeMaturityDlg()
        {
            InitializeComponent();
            LoadFilters();
        }

        private void LoadFilters()
        {
            ktbAccord.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos", -1));
            ktbAccord.SelectItemByText("Todos");

            ktbStatus.FillWithEnum<Caldazo.Academy.Lib.EnumsUtil.EnumPupilStatus>(null);
            ktbStatus.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos", -1));
            ktbStatus.SelectItemByText("Todos");

            ktbSubStatus.FillWithEnum<Caldazo.Academy.Lib.EnumsUtil.EnumPupilSubStatus>(null);
            ktbSubStatus.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos", -1));
            ktbSubStatus.SelectItemByText("Todos");

            ktbEmployee.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos", -1));
            ktbEmployee.SelectItemByText("Todos");

            ktbActivity.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todas", -1));
            ktbActivity.SelectItemByText("Todas");

            ktbLevel.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos", -1));
            ktbLevel.SelectItemByText("Todos");

            ktbRoom.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos", -1));
            ktbRoom.SelectItemByText("Todos");

            ktbSchemeFidelity.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos", -1));
            ktbSchemeFidelity.SelectItemByText("Todos");

            ktbPromoter.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos", -1));
            ktbPromoter.SelectItemByText("Todos");
        }

        private System.DateTime GetDealDate()
        {
            return new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);
        }
        protected override object GetFilter()
        {
            return new Caldazo.Academy.Lib.Sections.Filters.GenericFilter()
            {
                Values = new System.Collections.Hashtable()
                {
                    { "StartDate", dateRangeSelector1.StartDate },
                    { "EndDate", dateRangeSelector1.EndDate },
                    { "ActivityId", Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(ktbActivity.SelectedValue, 0L) },
                    { "LevelId", Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(ktbLevel.SelectedValue, 0L) },
                    { "RoomId", Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(ktbRoom.SelectedValue, 0L) },
                    { "TeacherId", Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(ktbEmployee.SelectedValue, 0L) },
                    { "ContactDetails", chkContactDetails.Checked },
                    { "SchemeFidelity", Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToDouble(ktbSchemeFidelity.SelectedValue, 0d) },
                    { "Status", Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToDouble(ktbStatus.SelectedValue, 0d) },
                    { "Sub_Status", Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToDouble(ktbSubStatus.SelectedValue, 0d) },
                    { "AccordId", Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(ktbAccord.SelectedValue, 0L) },
                    { "PromoterEmployeeId", Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(ktbPromoter.SelectedValue, 0L) },
                }
            };
        }

        protected override void OnBeforeGenerateReport()
        {
            WebChartsLib.Html.BarChart bar = new WebChartsLib.Html.BarChart();
        }

        protected override string GetTemplate()
        {
            return ReportsContainer.PupilSchemeMaturity;
        }

        #region IIntelliReport Members

        public string Title
        {
            get { return "Vencimento de Mensalidades e Planos"; }
        }

        public string Description
        {
            get { return "Relação com dos alunos separados pela data de vencimento de seus planos e mensalidades"; }
        }


        public System.Windows.Forms.Form ReportForm
        {
            get { return this; }
        }

        #endregion

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Método necessário para suporte do Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PupilSchemeMaturityDlg));
            this.dateRangeSelector1 = new ControlsLib.Date.DateRangeSelector();
            this.label3 = new System.Windows.Forms.Label();
            this.chkContactDetails = new System.Windows.Forms.CheckBox();
            this.ktbRoom = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ktbActivity = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ktbEmployee = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ktbLevel = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.lbLevel = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ktbSchemeFidelity = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.ktbStatus = new TalnoZa.KurupiText.KurupiTextBox();
            this.ktbSubStatus = new TalnoZa.KurupiText.KurupiTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.ktbAccord = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.ktbPromoter = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.pnlFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // picIcon
            // 
            this.picIcon.Image = ((System.Drawing.Image)(resources.GetObject("picIcon.Image")));
            // 
            // lblDescription
            // 
            this.lblDescription.Size = new System.Drawing.Size(448, 13);
            this.lblDescription.Text = "Relação com dos alunos separados pela data  de vencimento de seus planos e mensali" +
    "dades";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(299, 13);
            this.lblTitle.Text = "Relatório de Vencimentos de Mensalidades e Planos";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.ktbPromoter);
            this.pnlFilter.Controls.Add(this.label10);
            this.pnlFilter.Controls.Add(this.ktbAccord);
            this.pnlFilter.Controls.Add(this.label8);
            this.pnlFilter.Controls.Add(this.ktbSubStatus);
            this.pnlFilter.Controls.Add(this.ktbStatus);
            this.pnlFilter.Controls.Add(this.label7);
            this.pnlFilter.Controls.Add(this.label6);
            this.pnlFilter.Controls.Add(this.ktbSchemeFidelity);
            this.pnlFilter.Controls.Add(this.label4);
            this.pnlFilter.Controls.Add(this.ktbLevel);
            this.pnlFilter.Controls.Add(this.lbLevel);
            this.pnlFilter.Controls.Add(this.ktbEmployee);
            this.pnlFilter.Controls.Add(this.label2);
            this.pnlFilter.Controls.Add(this.ktbRoom);
            this.pnlFilter.Controls.Add(this.label5);
            this.pnlFilter.Controls.Add(this.ktbActivity);
            this.pnlFilter.Controls.Add(this.label1);
            this.pnlFilter.Controls.Add(this.chkContactDetails);
            this.pnlFilter.Controls.Add(this.dateRangeSelector1);
            this.pnlFilter.Controls.Add(this.label3);
            this.pnlFilter.Size = new System.Drawing.Size(1146, 118);
            // 
            // dateRangeSelector1
            // 
            this.dateRangeSelector1.Location = new System.Drawing.Point(15, 26);
            this.dateRangeSelector1.Name = "dateRangeSelector1";
            this.dateRangeSelector1.Size = new System.Drawing.Size(150, 21);
            this.dateRangeSelector1.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 13);
            this.label3.TabIndex = 95;
            this.label3.Text = "Período:";
            // 
            // chkContactDetails
            // 
            this.chkContactDetails.AutoSize = true;
            this.chkContactDetails.Checked = true;
            this.chkContactDetails.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkContactDetails.Location = new System.Drawing.Point(751, 28);
            this.chkContactDetails.Name = "chkContactDetails";
            this.chkContactDetails.Size = new System.Drawing.Size(133, 17);
            this.chkContactDetails.TabIndex = 5;
            this.chkContactDetails.Text = "Detalhes para contato";
            this.chkContactDetails.UseVisualStyleBackColor = true;
            // 
            // ktbRoom
            // 
            this.ktbRoom.Blocked = true;
            this.ktbRoom.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbRoom.DataFieldText = "description";
            this.ktbRoom.DataFieldValue = "ID";
            this.ktbRoom.DataTable = "room";
            this.ktbRoom.DontProcessValidating = false;
            this.ktbRoom.DontValidate = false;
            this.ktbRoom.EnableAsyncSearch = false;
            this.ktbRoom.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbRoom.IsDigits = false;
            this.ktbRoom.IsDropDown = false;
            this.ktbRoom.IsFloat = false;
            this.ktbRoom.Limit = 10;
            this.ktbRoom.Location = new System.Drawing.Point(635, 26);
            this.ktbRoom.MaxTextLength = 2147483647;
            this.ktbRoom.Name = "ktbRoom";
            this.ktbRoom.PopupTimeout = 1000;
            this.ktbRoom.SelectedItem = null;
            this.ktbRoom.ShowPopDown = true;
            this.ktbRoom.ShowPopupOnEnter = false;
            this.ktbRoom.Size = new System.Drawing.Size(110, 21);
            this.ktbRoom.TabIndex = 4;
            this.ktbRoom.UseItemsAsHeader = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(632, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 13);
            this.label5.TabIndex = 106;
            this.label5.Text = "Local:";
            // 
            // ktbActivity
            // 
            this.ktbActivity.Blocked = true;
            this.ktbActivity.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbActivity.DataFieldText = "name";
            this.ktbActivity.DataFieldValue = "ID";
            this.ktbActivity.DataTable = "activity";
            this.ktbActivity.DontProcessValidating = false;
            this.ktbActivity.DontValidate = false;
            this.ktbActivity.EnableAsyncSearch = false;
            this.ktbActivity.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbActivity.IsDigits = false;
            this.ktbActivity.IsDropDown = false;
            this.ktbActivity.IsFloat = false;
            this.ktbActivity.Limit = 10;
            this.ktbActivity.Location = new System.Drawing.Point(287, 26);
            this.ktbActivity.MaxTextLength = 2147483647;
            this.ktbActivity.Name = "ktbActivity";
            this.ktbActivity.PopupTimeout = 1000;
            this.ktbActivity.SelectedItem = null;
            this.ktbActivity.ShowPopDown = true;
            this.ktbActivity.ShowPopupOnEnter = false;
            this.ktbActivity.Size = new System.Drawing.Size(110, 21);
            this.ktbActivity.TabIndex = 2;
            this.ktbActivity.UseItemsAsHeader = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(284, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 104;
            this.label1.Text = "Atividade:";
            // 
            // ktbEmployee
            // 
            this.ktbEmployee.Blocked = false;
            this.ktbEmployee.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbEmployee.DataFieldOrderBy = "P.NAME";
            this.ktbEmployee.DataFieldText = "P.NAME";
            this.ktbEmployee.DataFieldValue = "e.ID";
            this.ktbEmployee.DontProcessValidating = false;
            this.ktbEmployee.DontValidate = false;
            this.ktbEmployee.EnableAsyncSearch = false;
            this.ktbEmployee.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbEmployee.IsDigits = false;
            this.ktbEmployee.IsDropDown = false;
            this.ktbEmployee.IsFloat = false;
            this.ktbEmployee.Limit = 10;
            this.ktbEmployee.Location = new System.Drawing.Point(171, 26);
            this.ktbEmployee.MaxTextLength = 2147483647;
            this.ktbEmployee.Name = "ktbEmployee";
            this.ktbEmployee.PopupTimeout = 1000;
            this.ktbEmployee.QuerySQL = "SELECT P.NAME, e.ID FROM PERSON P INNER JOIN employee e ON (e.PERSON_ID = P.ID) an" +
    "d e.office_id=1 and e.status > 0";
            this.ktbEmployee.SelectedItem = null;
            this.ktbEmployee.ShowPopDown = true;
            this.ktbEmployee.ShowPopupOnEnter = false;
            this.ktbEmployee.Size = new System.Drawing.Size(110, 21);
            this.ktbEmployee.TabIndex = 1;
            this.ktbEmployee.UseItemsAsHeader = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(171, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 13);
            this.label2.TabIndex = 108;
            this.label2.Text = "Professor:";
            // 
            // ktbLevel
            // 
            this.ktbLevel.Blocked = true;
            this.ktbLevel.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbLevel.DataFieldText = "description";
            this.ktbLevel.DataFieldValue = "ID";
            this.ktbLevel.DataTable = "class_level";
            this.ktbLevel.DontProcessValidating = false;
            this.ktbLevel.DontValidate = false;
            this.ktbLevel.EnableAsyncSearch = false;
            this.ktbLevel.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbLevel.IsDigits = false;
            this.ktbLevel.IsDropDown = false;
            this.ktbLevel.IsFloat = false;
            this.ktbLevel.Limit = 10;
            this.ktbLevel.Location = new System.Drawing.Point(635, 66);
            this.ktbLevel.MaxTextLength = 2147483647;
            this.ktbLevel.Name = "ktbLevel";
            this.ktbLevel.PopupTimeout = 1000;
            this.ktbLevel.SelectedItem = null;
            this.ktbLevel.ShowPopDown = true;
            this.ktbLevel.ShowPopupOnEnter = false;
            this.ktbLevel.Size = new System.Drawing.Size(110, 21);
            this.ktbLevel.TabIndex = 3;
            this.ktbLevel.UseItemsAsHeader = true;
            // 
            // lbLevel
            // 
            this.lbLevel.AutoSize = true;
            this.lbLevel.Location = new System.Drawing.Point(635, 50);
            this.lbLevel.Name = "lbLevel";
            this.lbLevel.Size = new System.Drawing.Size(34, 13);
            this.lbLevel.TabIndex = 110;
            this.lbLevel.Text = "Nível:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 50);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(37, 13);
            this.label4.TabIndex = 112;
            this.label4.Text = "Plano:";
            // 
            // ktbSchemeFidelity
            // 
            this.ktbSchemeFidelity.Blocked = true;
            this.ktbSchemeFidelity.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbSchemeFidelity.DataFieldOrderBy = "";
            this.ktbSchemeFidelity.DataFieldText = "description";
            this.ktbSchemeFidelity.DataFieldValue = "fidelity_time";
            this.ktbSchemeFidelity.DontProcessValidating = false;
            this.ktbSchemeFidelity.DontValidate = false;
            this.ktbSchemeFidelity.EnableAsyncSearch = false;
            this.ktbSchemeFidelity.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbSchemeFidelity.IsDigits = false;
            this.ktbSchemeFidelity.IsDropDown = true;
            this.ktbSchemeFidelity.IsFloat = false;
            this.ktbSchemeFidelity.Limit = 10;
            this.ktbSchemeFidelity.Location = new System.Drawing.Point(15, 66);
            this.ktbSchemeFidelity.MaxTextLength = 2147483647;
            this.ktbSchemeFidelity.Name = "ktbSchemeFidelity";
            this.ktbSchemeFidelity.PopupTimeout = 1000;
            this.ktbSchemeFidelity.QuerySQL = "Select * from scheme_fidelity";
            this.ktbSchemeFidelity.SelectedItem = null;
            this.ktbSchemeFidelity.ShowPopDown = true;
            this.ktbSchemeFidelity.ShowPopupOnEnter = false;
            this.ktbSchemeFidelity.Size = new System.Drawing.Size(150, 21);
            this.ktbSchemeFidelity.TabIndex = 113;
            this.ktbSchemeFidelity.UseItemsAsHeader = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(168, 50);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(42, 13);
            this.label6.TabIndex = 116;
            this.label6.Text = "Status:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(284, 50);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(63, 13);
            this.label7.TabIndex = 117;
            this.label7.Text = "Sub Status:";
            // 
            // ktbStatus
            // 
            this.ktbStatus.Blocked = false;
            this.ktbStatus.CollectionBehavior = default(TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior);
            this.ktbStatus.DontProcessValidating = false;
            this.ktbStatus.DontValidate = false;
            this.ktbStatus.EnableAsyncSearch = false;
            this.ktbStatus.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbStatus.IsDigits = false;
            this.ktbStatus.IsDropDown = false;
            this.ktbStatus.IsFloat = false;
            this.ktbStatus.Location = new System.Drawing.Point(171, 66);
            this.ktbStatus.MaxTextLength = 2147483647;
            this.ktbStatus.Name = "ktbStatus";
            this.ktbStatus.PopupTimeout = 1000;
            this.ktbStatus.SelectedItem = null;
            this.ktbStatus.ShowPopDown = true;
            this.ktbStatus.ShowPopupOnEnter = true;
            this.ktbStatus.Size = new System.Drawing.Size(110, 21);
            this.ktbStatus.TabIndex = 120;
            this.ktbStatus.UseItemsAsHeader = false;
            // 
            // ktbSubStatus
            // 
            this.ktbSubStatus.Blocked = false;
            this.ktbSubStatus.CollectionBehavior = default(TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior);
            this.ktbSubStatus.DontProcessValidating = false;
            this.ktbSubStatus.DontValidate = false;
            this.ktbSubStatus.EnableAsyncSearch = false;
            this.ktbSubStatus.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbSubStatus.IsDigits = false;
            this.ktbSubStatus.IsDropDown = false;
            this.ktbSubStatus.IsFloat = false;
            this.ktbSubStatus.Location = new System.Drawing.Point(287, 66);
            this.ktbSubStatus.MaxTextLength = 2147483647;
            this.ktbSubStatus.Name = "ktbSubStatus";
            this.ktbSubStatus.PopupTimeout = 1000;
            this.ktbSubStatus.SelectedItem = null;
            this.ktbSubStatus.ShowPopDown = true;
            this.ktbSubStatus.ShowPopupOnEnter = true;
            this.ktbSubStatus.Size = new System.Drawing.Size(110, 21);
            this.ktbSubStatus.TabIndex = 121;
            this.ktbSubStatus.UseItemsAsHeader = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(403, 50);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(56, 13);
            this.label8.TabIndex = 123;
            this.label8.Text = "Convênio:";
            // 
            // ktbAccord
            // 
            this.ktbAccord.Blocked = false;
            this.ktbAccord.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbAccord.DataFieldOrderBy = "NAME";
            this.ktbAccord.DataFieldText = "NAME";
            this.ktbAccord.DataFieldValue = "ID";
            this.ktbAccord.DontProcessValidating = false;
            this.ktbAccord.DontValidate = false;
            this.ktbAccord.EnableAsyncSearch = false;
            this.ktbAccord.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbAccord.IsDigits = false;
            this.ktbAccord.IsDropDown = false;
            this.ktbAccord.IsFloat = false;
            this.ktbAccord.Limit = 10;
            this.ktbAccord.Location = new System.Drawing.Point(403, 66);
            this.ktbAccord.MaxTextLength = 2147483647;
            this.ktbAccord.Name = "ktbAccord";
            this.ktbAccord.PopupTimeout = 1000;
            this.ktbAccord.QuerySQL = "SELECT * from accord";
            this.ktbAccord.SelectedItem = null;
            this.ktbAccord.ShowPopDown = true;
            this.ktbAccord.ShowPopupOnEnter = false;
            this.ktbAccord.Size = new System.Drawing.Size(226, 21);
            this.ktbAccord.TabIndex = 124;
            this.ktbAccord.UseItemsAsHeader = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(400, 10);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(55, 13);
            this.label10.TabIndex = 126;
            this.label10.Text = "Promotor:";
            // 
            // ktbPromoter
            // 
            this.ktbPromoter.Blocked = false;
            this.ktbPromoter.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbPromoter.DataFieldOrderBy = "P.NAME";
            this.ktbPromoter.DataFieldText = "P.NAME";
            this.ktbPromoter.DataFieldValue = "e.ID";
            this.ktbPromoter.DontProcessValidating = false;
            this.ktbPromoter.DontValidate = false;
            this.ktbPromoter.EnableAsyncSearch = false;
            this.ktbPromoter.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbPromoter.IsDigits = false;
            this.ktbPromoter.IsDropDown = false;
            this.ktbPromoter.IsFloat = false;
            this.ktbPromoter.Limit = 10;
            this.ktbPromoter.Location = new System.Drawing.Point(403, 26);
            this.ktbPromoter.MaxTextLength = 2147483647;
            this.ktbPromoter.Name = "ktbPromoter";
            this.ktbPromoter.PopupTimeout = 1000;
            this.ktbPromoter.QuerySQL = "SELECT P.NAME, e.ID FROM PERSON P INNER JOIN employee e ON (e.PERSON_ID = P.ID) a" +
    "nd e.status > 0";
            this.ktbPromoter.SelectedItem = null;
            this.ktbPromoter.ShowPopDown = true;
            this.ktbPromoter.ShowPopupOnEnter = false;
            this.ktbPromoter.Size = new System.Drawing.Size(226, 21);
            this.ktbPromoter.TabIndex = 127;
            this.ktbPromoter.UseItemsAsHeader = true;
            // 
            // PupilSchemeMaturityDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1146, 413);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "PupilSchemeMaturityDlg";
            this.Text = "Relatório de Alunos em Atraso";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region DECLARACAO DE VARIAVEIS

        private ControlsLib.Date.DateRangeSelector dateRangeSelector1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkContactDetails;
        private TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox ktbRoom;
        private System.Windows.Forms.Label label5;
        private TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox ktbActivity;
        private System.Windows.Forms.Label label1;
        private TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox ktbLevel;
        private System.Windows.Forms.Label lbLevel;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbEmployee;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbSchemeFidelity;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private TalnoZa.KurupiText.KurupiTextBox ktbSubStatus;
        private TalnoZa.KurupiText.KurupiTextBox ktbStatus;
        private System.Windows.Forms.Label label8;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbAccord;
        private System.Windows.Forms.Label label10;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbPromoter;

        #endregion
    }
}
