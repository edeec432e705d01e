/*
 * Provides a form for inserting and editing printer records. The constructor fills the model list
 * from the loaded printer providers and seeds the status and operation-mode lists. When a record
 * is loaded, LoadFields reads it by ID and selects the matching model. On confirm, the fields are
 * validated and the model is stored as a compact "assembly path relative to the application base
 * directory;full type name" string. Insert then builds a new Printer, while Edit updates the
 * Printer loaded earlier.
 */
using System;
using System.Net;
using System.Windows.Forms;
using System.ComponentModel;
using Caldazo.Academy.Lib;
using TalnoZa;
using TalnoZa.Patterns;
using TalnoZa.ComboBox;
using Caldazo.Academy.EquipmentIntegrationPlugin.Providers;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.PrinterReader;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Sections.Inputs
{
    public partial class PrinterInputControl : global::Caldazo.Academy.Lib.Sections.Inputs.InputControl
    {
        private Printer _printer;
        private long _insertedPrinterId;

        #region Propriedades públicas

        #endregion

        #region Construtor / Destrutor / Finalizador

        public PrinterInputControl()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it adds items to cmbProviders, which
            // that call creates.
            FillModels();
            // The item order matters: the code stores SelectedIndex as the status, so index 0
            // means inactive and index 1 means active.
            cmbStatus.Items.Add( new ComboBoxItem("Inativo", 0));
            cmbStatus.Items.Add( new ComboBoxItem("Ativo", 1));
            cmbStatus.SelectedIndex = 0;

            // SelectedIndex is also stored directly as ManagerMode, so item 0 is Normal and item 1
            // is Service.
            cmbManagerMode.Items.Add(new ComboBoxItem("Normal", 0));
            cmbManagerMode.Items.Add(new ComboBoxItem("Serviço", 1));
            cmbManagerMode.SelectedIndex = 0;
        }

        protected override void LoadFields()
        {
            base.LoadFields();
            HideMessage();
            // _printer is kept for OnConfirmClicked's Edit branch, while objPrinter supplies the
            // raw column values shown in the fields.
            _printer = new Printer(Convert.ToInt64(InputDataRow["ID"]));
            global::Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow objPrinter = global::Caldazo.Academy.Lib.DataObjects.Printer.Select(Convert.ToInt64(InputDataRow["ID"]));
            
            htbProviderName.Text = objPrinter["PROVIDER_NAME"].ToString();
            // The stored status is used as an index, so any value other than 0 or 1 makes the
            // WinForms ComboBox throw ArgumentOutOfRangeException.
            cmbStatus.SelectedIndex = Convert.ToInt16(objPrinter["status"]);
            htbAddress.Text = objPrinter["ADDRESS"].ToString();
            cmbManagerMode.SelectedIndex = global::Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt16(objPrinter["MANAGER_MODE"], 0);

            string providerClassCompact = string.Empty;
            // Rebuilds the same compact string that OnConfirmClicked saves and compares it with
            // PROVIDER_CLASS. The loop does not break, so the last matching item wins. If nothing
            // matches or the column is null, the previous selection stays.
            foreach (ComboBoxItem comboItem in cmbProviders.Items)
            {
                Type providerType = (Type)comboItem.Id;
                providerClassCompact = providerType.Assembly.Location.Replace(AppDomain.CurrentDomain.BaseDirectory, "") + ";" + providerType.ToString();
                if (objPrinter["PROVIDER_CLASS"] != DBNull.Value && providerClassCompact == objPrinter["PROVIDER_CLASS"].ToString())
                {
                    cmbProviders.SelectedItem = comboItem;
                }
            }
        }

        private bool ValidateFields()
        {
            // Clears any earlier message, then returns false at the first failed check: an empty
            // name first, then a missing model.
            HideMessage();
          
            if (ErrorOnTextEmpty(htbProviderName, true, true, "É necessário preencher o campo Nome."))
                { return false; }

            if (ErrorOnCondition(cmbProviders.SelectedItem == null, cmbProviders, true,
                    "É necessário selecionar um modelo de catraca"))
                { return false; }

            return true;
        }

        #endregion

        #region Handlers de eventos


        protected override void OnConfirmClicked()
        {
            if (ValidateFields())
            {
                // Each item's Id holds the provider Type placed there by FillModels.
                Type providerType = (Type)((ComboBoxItem)cmbProviders.SelectedItem).Id;
                // For example, base directory C:\App\ and assembly C:\App\P\X.dll give
                // "P\X.dll;Ns.XProvider".
                string providerClassCompact = providerType.Assembly.Location.Replace(AppDomain.CurrentDomain.BaseDirectory, "") + ";" + providerType.ToString();
                string modelName = ((ComboBoxItem)cmbProviders.SelectedItem).Text;
                switch (InputRole)
                {
                    case InputRoles.Insert:
                        Printer prtControl = new Printer()
                        {
                            ProviderName = htbProviderName.Text,
                            Status = cmbStatus.SelectedIndex,
                            ManagerMode = cmbManagerMode.SelectedIndex,
                            ProviderClass = providerClassCompact,
                            ModelName = modelName,
                            Address = (htbAddress.Text.ToLower() == "localhost")?Dns.GetHostName():htbAddress.Text
                        };

                        prtControl.Insert();
                        RefreshTable();
                        ClearFields();
                        HideMessage();
                        ShowRegisterSuccessfulMessage(htbProviderName);
                        break;

                    case InputRoles.Edit:
                        // The name, status, mode, model and address are assigned after this
                        // branch, so they apply to both the changed-provider object and the
                        // reloaded one.
                        if (_printer.ProviderClass != providerClassCompact)
                        {
                            // no caso de mudança de provedor, os dados do provedor devem ser limpos
                            // pois são dados serializados e devem ser descartados a favor do novo provedor
                            _printer.ProviderClass = providerClassCompact;
                            _printer.ProviderData = String.Empty;
                        }
                        else
                        {
                            _printer = new global::Caldazo.Academy.Lib.DataObjects.Printer(_printer.Id); // reler os dados do provedor
                        }
                        _printer.ProviderName = htbProviderName.Text;
                        _printer.Status = cmbStatus.SelectedIndex;
                        _printer.ManagerMode = cmbManagerMode.SelectedIndex;
                        _printer.ModelName = modelName;
                        _printer.Address = (htbAddress.Text.ToLower() == "localhost") ? Dns.GetHostName() : htbAddress.Text;
                        _printer.Update();
                        RefreshRow(InputDataRow);
                        HideMessage();
                        ShowEditionSuccessfulMessage(htbProviderName);
                        break;
                }

            }

        }

        /// <summary>
        /// Only the two text boxes are cleared; the model, status and mode lists keep their current
        /// selections.
        /// </summary>
        private void OnCancelClick(object sender, EventArgs e)
        {
            ClearFields();
            HideMessage();
        }

        #endregion

        #region Métodos públicos

        #endregion

        #region Métodos protegidos

        #endregion

        #region Métodos privados

        #endregion

        #region Modelos

        private void FillModels()
        {
            var providers = SingletonPattern<ProviderLoader>.Instance.PrinterProviders;
            // Each dictionary value is cast to PrinterProviderAttribute, so a value of any other
            // type would throw InvalidCastException here. The attribute's ProviderName becomes the
            // item text, and the Type becomes the item Id.
            foreach (Type kType in providers.Keys)
            {
                ComboBoxItem cbItem =
                    new ComboBoxItem(
                        ((global::Caldazo.Academy.Lib.PrinterReader.Attributes.PrinterProviderAttribute)(providers[kType])).
                            ProviderName, kType);

                cmbProviders.Items.Add(cbItem);
            }
        }


        private void ClearFields()
        {
            htbProviderName.Clear();
            htbAddress.Clear();
        }


        #endregion
    }
}
