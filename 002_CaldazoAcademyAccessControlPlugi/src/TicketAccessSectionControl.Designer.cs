namespace Caldazo.Academy.AccessControlPlugin.Sections
{
    partial class TicketAccessSectionControl
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Código gerado pelo Windows Form Designer

        /// <summary> 
        /// Método necessário para suporte do Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TicketAccessSectionControl));
            this.lnkPageControl = new TalnoZa.Navigation.Pages.LinkPageControl();
            this.dlvTable = new TalnoZa.ListView.DataListView();
            this.lblWoman = new System.Windows.Forms.Label();
            this.lblMen = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.leftPanel = new System.Windows.Forms.Panel();
            this.btSearch = new System.Windows.Forms.Button();
            this.dpFilterType = new System.Windows.Forms.ComboBox();
            this.htbSearch = new TalnoZa.HyperTextBox();
            this.personPanel = new ControlsLib.Panel.GradientPanel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.hdHeader = new Caldazo.Academy.AccessControlPlugin.Sections.Controls.AccessTicketHeaderControl();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlUserArea.SuspendLayout();
            this.leftPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.splitContainer1);
            this.pnlUserArea.Size = new System.Drawing.Size(617, 489);
            // 
            // lnkPageControl
            // 
            this.lnkPageControl.CurrentPage = 0;
            this.lnkPageControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lnkPageControl.Location = new System.Drawing.Point(0, 454);
            this.lnkPageControl.Name = "lnkPageControl";
            this.lnkPageControl.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.lnkPageControl.PagesCount = 15;
            this.lnkPageControl.Size = new System.Drawing.Size(352, 35);
            this.lnkPageControl.TabIndex = 9;
            this.lnkPageControl.CurrentPageChanged += new System.EventHandler(this.lnkPageControl_CurrentPageChanged);
            // 
            // dlvTable
            // 
            this.dlvTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dlvTable.DataSource = null;
            this.dlvTable.FullRowSelect = true;
            this.dlvTable.HideSelection = false;
            this.dlvTable.Location = new System.Drawing.Point(0, 169);
            this.dlvTable.MinimumSize = new System.Drawing.Size(4, 200);
            this.dlvTable.MultiSelect = false;
            this.dlvTable.Name = "dlvTable";
            this.dlvTable.SelectFirstRowOnFill = true;
            this.dlvTable.ShowItemToolTips = true;
            this.dlvTable.Size = new System.Drawing.Size(352, 365);
            this.dlvTable.TabIndex = 11;
            this.dlvTable.UseCompatibleStateImageBehavior = false;
            this.dlvTable.View = System.Windows.Forms.View.Details;
            this.dlvTable.SelectedIndexChanged += new System.EventHandler(this.dlvTable_SelectedIndexChanged);
            // 
            // lblWoman
            // 
            this.lblWoman.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWoman.AutoSize = true;
            this.lblWoman.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWoman.Location = new System.Drawing.Point(13, 58);
            this.lblWoman.Name = "lblWoman";
            this.lblWoman.Size = new System.Drawing.Size(76, 16);
            this.lblWoman.TabIndex = 16;
            this.lblWoman.Text = "Mulheres: 0";
            // 
            // lblMen
            // 
            this.lblMen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMen.AutoSize = true;
            this.lblMen.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMen.Location = new System.Drawing.Point(13, 35);
            this.lblMen.Name = "lblMen";
            this.lblMen.Size = new System.Drawing.Size(72, 16);
            this.lblMen.TabIndex = 15;
            this.lblMen.Text = "Homens: 0";
            // 
            // lblTotal
            // 
            this.lblTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotal.AutoSize = true;
            this.lblTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotal.Location = new System.Drawing.Point(13, 12);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(170, 16);
            this.lblTotal.TabIndex = 14;
            this.lblTotal.Text = "Total de acessos do dia : 0";
            // 
            // leftPanel
            // 
            this.leftPanel.Controls.Add(this.btSearch);
            this.leftPanel.Controls.Add(this.dpFilterType);
            this.leftPanel.Controls.Add(this.dlvTable);
            this.leftPanel.Controls.Add(this.lblWoman);
            this.leftPanel.Controls.Add(this.htbSearch);
            this.leftPanel.Controls.Add(this.lblMen);
            this.leftPanel.Controls.Add(this.lnkPageControl);
            this.leftPanel.Controls.Add(this.lblTotal);
            this.leftPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.leftPanel.Location = new System.Drawing.Point(0, 0);
            this.leftPanel.Name = "leftPanel";
            this.leftPanel.Size = new System.Drawing.Size(352, 489);
            this.leftPanel.TabIndex = 17;
            // 
            // btSearch
            // 
            this.btSearch.Location = new System.Drawing.Point(293, 131);
            this.btSearch.Name = "btSearch";
            this.btSearch.Size = new System.Drawing.Size(45, 23);
            this.btSearch.TabIndex = 82;
            this.btSearch.Text = "&Filtrar";
            this.btSearch.UseVisualStyleBackColor = true;
            this.btSearch.Click += new System.EventHandler(this.btSearch_Click);
            // 
            // dpFilterType
            // 
            this.dpFilterType.DisplayMember = "Text";
            this.dpFilterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dpFilterType.FormattingEnabled = true;
            this.dpFilterType.Items.AddRange(new object[] {
            "Qualquer campo",
            "Código",
            "Nome"});
            this.dpFilterType.Location = new System.Drawing.Point(16, 133);
            this.dpFilterType.Name = "dpFilterType";
            this.dpFilterType.Size = new System.Drawing.Size(107, 21);
            this.dpFilterType.TabIndex = 83;
            this.dpFilterType.ValueMember = "Tag";
            // 
            // htbSearch
            // 
            this.htbSearch.Blocked = false;
            this.htbSearch.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbSearch.DontProcessValidating = false;
            this.htbSearch.DontValidate = false;
            this.htbSearch.IsDigits = false;
            this.htbSearch.IsDropDown = false;
            this.htbSearch.Location = new System.Drawing.Point(129, 133);
            this.htbSearch.MaxTextLength = 2147483647;
            this.htbSearch.Name = "htbSearch";
            this.htbSearch.SelectedItem = null;
            this.htbSearch.ShowPopDown = false;
            this.htbSearch.Size = new System.Drawing.Size(158, 20);
            this.htbSearch.TabIndex = 81;
            // 
            // personPanel
            // 
            this.personPanel.BackColor = System.Drawing.SystemColors.Control;
            this.personPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("personPanel.BackgroundImage")));
            this.personPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.personPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.personPanel.EndGradPosition = 100D;
            this.personPanel.Location = new System.Drawing.Point(0, 88);
            this.personPanel.Name = "personPanel";
            this.personPanel.PageEndColor = System.Drawing.Color.Empty;
            this.personPanel.PageStartColor = System.Drawing.Color.Empty;
            this.personPanel.Size = new System.Drawing.Size(261, 401);
            this.personPanel.StartGradPosition = 0D;
            this.personPanel.TabIndex = 18;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.personPanel);
            this.splitContainer1.Panel1.Controls.Add(this.hdHeader);
            this.splitContainer1.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.leftPanel);
            this.splitContainer1.Panel2.Controls.Add(this.label1);
            this.splitContainer1.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.splitContainer1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.splitContainer1.Size = new System.Drawing.Size(617, 489);
            this.splitContainer1.SplitterDistance = 261;
            this.splitContainer1.TabIndex = 19;
            // 
            // hdHeader
            // 
            this.hdHeader.BackColor = System.Drawing.Color.Transparent;
            this.hdHeader.Description = "";
            this.hdHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.hdHeader.Image = null;
            this.hdHeader.IsBirthday = false;
            this.hdHeader.Location = new System.Drawing.Point(0, 0);
            this.hdHeader.Margin = new System.Windows.Forms.Padding(0);
            this.hdHeader.Name = "hdHeader";
            this.hdHeader.PersonType = ((short)(0));
            this.hdHeader.Size = new System.Drawing.Size(261, 88);
            this.hdHeader.TabIndex = 7;
            this.hdHeader.Title = "";
            this.hdHeader.Load += new System.EventHandler(this.hdHeader_Load);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(43, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 20;
            this.label1.Text = "label1:";
            // 
            // TicketAccessSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Image = global::Caldazo.Academy.AccessControlPlugin.Properties.Resources.inspector_32;
            this.Name = "TicketAccessSectionControl";
            this.Size = new System.Drawing.Size(617, 489);
            this.pnlUserArea.ResumeLayout(false);
            this.leftPanel.ResumeLayout(false);
            this.leftPanel.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        
        protected TalnoZa.ListView.DataListView dlvTable;
        private TalnoZa.Navigation.Pages.LinkPageControl lnkPageControl;
        protected Controls.AccessTicketHeaderControl hdHeader;
        private System.Windows.Forms.Label lblWoman;
        private System.Windows.Forms.Label lblMen;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Panel leftPanel;
        private ControlsLib.Panel.GradientPanel personPanel;
        private System.Windows.Forms.Button btSearch;
        private TalnoZa.HyperTextBox htbSearch;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox dpFilterType;
    }
}
