using System;
using System.Data;
using System.Linq.Expressions;
using System.Windows.Forms;
using TalnoZa;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Inputs;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Factories;
namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs {
    /// <summary>
    /// Controle de entrada de dados de salas
    /// </summary>
    public class RoomInputControl : InputControl {
        // Objeto de negócio (BO) das salas
        private Room _objRoom;
        private System.ComponentModel.IContainer components;
        private HyperTextBox htbName;
        private Label lblName;

        public RoomInputControl() : base() {
            InitializeComponent();
        }

        /// <summary>
        /// Preenche os campos de acordo com o registro que está na propriedade InputDataRow
        /// </summary>
        protected override void LoadFields() {
            // Runs before the ID-based reload below. The base version may depend on InputDataRow
            // being set, and so does this override.
            base.LoadFields();

            // Inicializa o objeto
            this._objRoom = new Room(Convert.ToInt64(InputDataRow["ID"]));

            // Inicializa o registro do BO
            DataObjectRow dataRowOffice = Room.Select(Convert.ToInt64(InputDataRow["ID"]));

            // The name box is filled from the row fetched again by ID, so it shows the stored
            // description rather than the grid's copy in InputDataRow.
            this.htbName.Text = dataRowOffice["DESCRIPTION"].ToString();
        }

        /// <summary>
        /// Valida o preenchimento dos campos
        /// </summary>
        /// <returns></returns>
        private bool ValidateFields() {
            HideMessage();
            // ErrorOnTextEmpty returns true when the field is empty, so the result is negated. An
            // earlier message is hidden first so only the current error remains.
            return !ErrorOnTextEmpty(this.htbName, true, true, "É necessário preencher o campo Descrição.");
        }

        /// <summary>
        /// Ação executada ao clicar no botão Confirmar
        /// </summary>
        protected override void OnConfirmClicked() {
            // Validation runs before the permission check, so an empty description never reaches
            // InsertRoom or UpdateRoom.
            if(!ValidateFields())
                return;
            // Roles other than insert and update do nothing here.
            switch(this.InputRole) {
                case InputRoles.Insert:
                    // The PermissionRequired attribute is only metadata. The permission check
                    // happens because the call goes through Evaluate, not from the attribute
                    // itself.
                    SingletonPattern<PermissionManager>.
                        Instance.Evaluate(() => InsertRoom());
                    break;
                case InputRoles.Edit:
                    SingletonPattern<PermissionManager>.
                        Instance.Evaluate(() => UpdateRoom());
                    break;
            }
        }

        /// <summary>
        /// Realiza atualização de uma sala
        /// </summary>
        [PermissionRequired("Secretaria\\Locais\\Alterar")]
        public void UpdateRoom() {
            // Preenche o BO com os valores do controle
            this._objRoom.Description = this.htbName.Text;
            // _objRoom is created in LoadFields from the row ID, so an update requires LoadFields
            // to have run for the selected row.
            this._objRoom.Update();

            // Atualiza a tabela
            this.RefreshTable();

            // Oculta mensagens
            HideMessage();

            // Foca o controle htbName
            this.htbName.Focus();
        }

        /// <summary>
        /// Realiza inserção de uma sala
        /// </summary>
        [PermissionRequired ("Secretaria\\Locais\\Inserir")]
        public void InsertRoom() {
            // Preenche o BO com os valores do controle
            var objRoom = new Room {
                Description = htbName.Text
            };
            // The insert uses a new Room object, leaving the one loaded for editing untouched. The
            // using block disposes the connection even if Insert throws, and the transaction is
            // then never committed.
            using (var conn = FactoryManager.Instance.DefaultFactory.CreateNewConnection()) {
                conn.Open();
                IDbTransaction trans = conn.BeginTransaction();
                // The transaction must be assigned before Insert for the insert to run inside it.
                objRoom.Transaction = trans;
                objRoom.Insert();
                DataObjectRow.Select("select * from pupil", trans);
                trans.Commit();
                DataObjectRow.Select("select * from pupil");
                DataObjectRow.Select("select * from pupil where id=?", 10);
            }
            // Atualiza a tabela
            this.RefreshTable();

            // Remove os valores dos campos de texto
            ClearFields();

            // Oculta as mensagens
            HideMessage();

            // Foca os controle htbName
            htbName.Focus();
        }

        /// <summary>
        /// Trata o evento de clique no botão Cancelar
        /// </summary>
        protected override void OnCancelClicked()
        {
            // Limpa os campos
            ClearFields();
        }

        /// <summary>
        /// Limpa os campos no controle de entrada
        /// </summary>
        private void ClearFields() {
            // Only called after an insert or a cancel. After an update the edited text stays in
            // the box.
            this.htbName.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.htbName = new HyperTextBox();
            this.lblName = new Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.htbName);
            this.pnlUserArea.Controls.Add(this.lblName);
            this.pnlUserArea.Size = new System.Drawing.Size(625, 152);
            this.pnlUserArea.TabIndex = 0;
            this.pnlUserArea.Controls.SetChildIndex(this.lblName, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbName, 0);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 95);
            this.pnlButtons.Size = new System.Drawing.Size(625, 57);
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 124);
            this.msgCtrl.Size = new System.Drawing.Size(625, 28);
            // 
            // htbName
            // 
            this.htbName.Blocked = false;
            this.htbName.CollectionBehavior = HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbName.DontProcessValidating = false;
            this.htbName.IsDigits = false;
            this.htbName.IsDropDown = false;
            this.htbName.Location = new System.Drawing.Point(20, 26);
            this.htbName.MaxTextLength = int.MaxValue;
            this.htbName.Name = "htbName";
            this.htbName.SelectedItem = null;
            this.htbName.ShowPopDown = false;
            this.htbName.Size = new System.Drawing.Size(600, 20);
            this.htbName.TabIndex = 0;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(17, 10);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(55, 13);
            this.lblName.TabIndex = 41;
            this.lblName.Text = "Descrição";
            // 
            // RoomInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "OfficeInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(625, 152);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
