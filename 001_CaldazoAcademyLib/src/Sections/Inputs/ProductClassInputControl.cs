/*
 * A data-entry control for a single-name record: it loads an existing product class from the bound
 * row, validates the name and, on confirm, routes to insert or update according to InputRole. Both
 * save methods are reached through PermissionManager.Evaluate. Insert normalizes capitalization,
 * rejects an exact duplicate and appends the new row. Update writes the typed name back to the
 * loaded object and refreshes its row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq.Expressions;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using TalnoZa.Patterns;


namespace Caldazo.Academy.Lib.Sections.Inputs
{
    public class ProductClassInputControl : InputControl
    {
        /// <summary>
        /// Set only by LoadFields and used by UpdateProductClass, so the edit path depends on
        /// LoadFields having run first.
        /// </summary>
        private ProductClass _productClass;

        private System.ComponentModel.IContainer components;

        public ProductClassInputControl()
        {
            InitializeComponent();
        }

        protected override void LoadFields()
        {
            base.LoadFields();

            // The base load runs first so InputDataRow is in place; its "id" column must convert
            // to Int64.
            _productClass = new ProductClass(Convert.ToInt64(InputDataRow["id"]));

            htbName.Text = _productClass.Description;
        }

        private bool ValidateFields()
        {
            HideMessage();

            // An empty name shows the message and stops the confirm, so neither save method runs.
            if (ErrorOnTextEmpty(htbName, true, true, "É necessário preencher o campo Nome."))
            {
                return false;
            }


            return true;
        }

        protected override void OnConfirmClicked()
        {
            if (ValidateFields())
            {
                // Any role other than Edit or Insert passes validation but saves nothing.
                switch (InputRole)
                {
                    case InputRoles.Edit:
                        // The call is wrapped in an expression tree instead of being invoked
                        // directly; GetMethod by name finds only public methods, so both save
                        // methods must stay public and keep these exact names.
                        SingletonPattern<PermissionManager>.Instance.Evaluate(
                            Expression.Lambda<System.Action>(Expression.Call(Expression.Constant(this), typeof(ProductClassInputControl).GetMethod("UpdateProductClass")))
                        );
                        break;

                    case InputRoles.Insert:

                        SingletonPattern<PermissionManager>.Instance.Evaluate(
                            Expression.Lambda<System.Action>(Expression.Call(Expression.Constant(this), typeof(ProductClassInputControl).GetMethod("InsertProductClass")))
                        );

                        break;
                }
            }
        }

        /// <summary>
        /// Uppercases the first character after each run of spaces and lowercases all others, for
        /// example "joão SILVA" becomes "João Silva"; spaces are kept as they are, an empty string
        /// returns "" and a null argument throws at the Length check.
        /// </summary>
        public static string PrimeiraMaiusculaTodasPalavras(string strString)

        {
            string Resultado = "";              // Variável p/ armazenar o resultado
            bool Prim = true;                   // Altera a letra primeira letra da palavra.

            if (strString.Length > 0)           // Verifica se a string não está vazia
            { // Loop p/ percorrer os caracteres
                for (int i = 0; i <= strString.Length - 1; i++)
                { // Verifica se o caractere é espaço em branco
                    // A space never clears Prim, so a run of spaces still leaves the next letter
                    // capitalized.
                    if ((Prim == true) && (!strString.Substring(i, 1).Equals(" ")))
                    {
                        Resultado = Resultado + (strString.Substring(i, 1).ToUpper());
                        Prim = false;
                    }
                    else
                    {
                        Resultado = Resultado + (strString.Substring(i, 1).ToLower());
                        if (strString.Substring(i, 1).Equals(" "))
                        {
                            Prim = true;
                        }
                    }
                }
            }
            return Resultado;
        }

        [PermissionRequired("Secretaria\\Classe de Produto\\Inserir")]
        public void InsertProductClass()
        {
            // All classes are loaded and scanned in memory for a duplicate.
            List<ProductClass> pd = ProductClass.SelectAll();

            // The name is normalized first, so the duplicate check compares against the
            // capitalized form.
            htbName.Text = PrimeiraMaiusculaTodasPalavras(htbName.Text);

            foreach (ProductClass item in pd)
            {
                // An exact match warns and returns, leaving the field filled and inserting
                // nothing.
                if (item.Description == htbName.Text)
                {
                    MessageBox.Show("Classe já cadastrada!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;                
                }            
            }
        
                ProductClass productClass = new ProductClass();

                productClass.Description = htbName.Text;
                productClass.Insert();

                // Insert is assumed to set Id, which is then used to fetch the row to append to
                // the grid.
                AddNewRow(ProductClass.SelectRow(productClass.Id));

                ClearFields();

                HideMessage();

                htbName.Focus();
        }

        [PermissionRequired("Secretaria\\Classe de Produto\\Alterar")]
        public void UpdateProductClass()
        {
            // Unlike insert, this path neither normalizes capitalization nor checks for
            // duplicates.
            _productClass.Description = htbName.Text;

            _productClass.Update();

            // The bound row is refreshed in place rather than re-added.
            RefreshRow(InputDataRow);

            HideMessage();

            htbName.Focus();
        }

        private void ClearFields()
        {
            htbName.Text = string.Empty;
        }

        protected override void Dispose(bool disposing)
        {
            // components may be null when no designer container was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.htbName = new TalnoZa.HyperTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.htbName);
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.Size = new System.Drawing.Size(625, 152);
            this.pnlUserArea.TabIndex = 0;
            this.pnlUserArea.Controls.SetChildIndex(this.label1, 0);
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
            this.htbName.CollectionBehavior = default(TalnoZa.HyperTextBox.CollectionFillingBehavior);
            this.htbName.IsDigits = false;
            this.htbName.IsDropDown = false;
            this.htbName.Location = new System.Drawing.Point(20, 26);
            this.htbName.MaxTextLength = 2147483647;
            this.htbName.Name = "htbName";
            this.htbName.SelectedItem = null;
            this.htbName.ShowPopDown = false;
            this.htbName.Size = new System.Drawing.Size(600, 20);
            this.htbName.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 41;
            this.label1.Text = "Nome";
            // 
            // ActivityInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ActivityInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(625, 152);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private TalnoZa.HyperTextBox htbName;
        private Label label1;
    }
}
