using System;
using System.ComponentModel;
using System.Data;
using System.Linq.Expressions;
using System.Windows.Forms;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Inputs;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.Sections.Dialogs;
using System.IO;
using System.Diagnostics;
using Caldazo.Academy.Lib.Sections.SubSections;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.Sections.Filters;

namespace Caldazo.Academy.Lib.Sections
{
    /// <summary>
    /// Control for Access Profile sections. 
    /// </summary>
    public partial class AccessProfileSectionControl : TableSectionControl
    {
        private UseCaseSubTableControl _useCaseSubTableControl; // sub table used to show Relation between access profiles and use cases
        private UseCaseDeniedSubTableControl _useCaseDeniedSubTableControl; // sub table used to show Relation between access profiles and use cases denied
        private bool _wasAccessProfileRemoved = false; // true if user removed a access profile
        private readonly AccessProfileFilterControl _filter = new AccessProfileFilterControl(); // custom filter for access profiles
        protected string _prefixWord; // prefix word of the page

        private readonly AccessProfileInputControl _editControl = new AccessProfileInputControl();

        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="prefixWord"></param>
        public AccessProfileSectionControl(string prefixWord)
        {
            InitializeComponent();
            // At design time the database-backed setup is skipped so the designer can render the
            // control.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                Initialize(prefixWord);
            }
        }

        /// <summary>
        /// The parameterless constructor marks the section as already in use and applies no module
        /// prefix.
        /// </summary>
        public AccessProfileSectionControl()
        {
            InitializeComponent();
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                HasUseStarted = true;
                Initialize(string.Empty);
            }
        }

        /// <summary>
        /// Inicialize all inputs and configuration of the section.
        /// </summary>
        /// <param name="prefixWord"></param>
        private void Initialize(string prefixWord)
        {
            _prefixWord = prefixWord;
            _useCaseSubTableControl = CreateUseCaseControl();
            _useCaseDeniedSubTableControl = CreateUseCaseDeniedControl();

            AddInput("Perfis de Acesso", new AccessProfileInputControl(_prefixWord));
            TabSelected = 0; // tab selection

            FilterControl = _filter;
            // config section headers
            ConfigGridHeaders();

            // One edit control is reused for every selected row; OnRowUpdateRequest and
            // OnRowSelectionChanged refill its InputDataRow.
            _editControl.InputRole = InputControl.InputRoles.Edit;

            AdjustEditBounds(_editControl);

            // Each sub table takes 60% of the section height, for example 600 px gives 360 px.
            // OnSizeChanged applies the same ratio again on resize.
            _useCaseSubTableControl.Height = (int)(this.Height * 0.6);
            mhcUseCases.InnerControl = _useCaseSubTableControl;

            _useCaseDeniedSubTableControl.Height = (int)(this.Height * 0.6);
            mhcUseCaseDenieds.InnerControl = _useCaseDeniedSubTableControl;

            // botões extra
            ToolStripButton tsbUseCasesTxt = new ToolStripButton("Relação de Permissões");
            tsbUseCasesTxt.Click += useCasesText_Click;
            // The export and clone buttons go at the start of the toolbar, with the export at
            // index 0 and the clone at index 1.
            InsertToolItem(0, tsbUseCasesTxt);

            ToolStripButton tsbUseCases = new ToolStripButton("Clonar Perfil");
            tsbUseCases.Click += cloneUseCases_Click;
            InsertToolItem(1, tsbUseCases);

            RefreshTable();
        }

        private void permissions_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clonar perfil de acesso
        /// </summary>
        private void cloneUseCases_Click(object sender, EventArgs e)
        {
            using (CloneAccessProfileDlg dlg = new CloneAccessProfileDlg(_prefixWord))
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // An id of zero or less means no source profile was chosen, so nothing is
                    // created even though the dialog returned OK.
                    if (dlg.AccessProfileId > 0)
                    {
                        AccessProfile orig = new AccessProfile(dlg.AccessProfileId);
                        AccessProfile newClone = new AccessProfile
                        {
                            Description = dlg.CloneDescription,
                            PrefixWord = orig.PrefixWord
                        };

                        // The clone must be inserted first so that newClone.Id exists before the
                        // relation rows that point to it are inserted.
                        newClone.Insert();
                        DataSet ds = RelAccessProfileUseCase.SelectByAccessProfile(orig.Id, string.Empty, string.Empty);
                        DataSet dsd = RelDeniedProfileUseCase.SelectByAccessProfile(orig.Id, string.Empty, string.Empty);
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // The query returns use case rows with a null relation id when the
                            // original profile does not grant that use case, so only rows with a
                            // relation id are copied to the clone.
                            if (dr["REL_ACCESS_PROFILE_USE_CASE_ID"] != DBNull.Value)
                            {
                                var relAUC = new RelAccessProfileUseCase
                                {
                                    AccessProfileId = newClone.Id,
                                    UseCaseId = DataConvert.ToInt64(dr["id"])
                                };
                                relAUC.Insert();
                            }
                        }

                        foreach (DataRow dr in dsd.Tables[0].Rows)
                        {
                            // Blocks are copied by the same rule as permissions: only rows that
                            // carry a relation id to the original profile.
                            if (dr["REL_DENIED_PROFILE_USE_CASE_ID"] != DBNull.Value)
                            {
                                var relAUCD = new RelDeniedProfileUseCase
                                {
                                    AccessProfileId = newClone.Id,
                                    UseCaseId = DataConvert.ToInt64(dr["id"])
                                };
                                relAUCD.Insert();
                            }
                        }
                        RefreshTable();
                    }
                }
            }
        }

        private void useCasesText_Click(object sender, EventArgs e)
        {
            DataRow dr = this.SelectedRow();
            if (dr != null)
            {
                // The selected row's "id" is the access profile id used to load its permissions.
                long id = DataConvert.ToInt64(dr["id"]);
                DataSet ds = RelAccessProfileUseCase.SelectByAccessProfile(id, string.Empty, string.Empty);
                using (SaveFileDialog sfd = new SaveFileDialog())
                {
                    sfd.DefaultExt = ".txt";
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        using (TextWriter sw = File.CreateText(sfd.FileName))
                        {
                            foreach (DataRow rowUseCase in ds.Tables[0].Rows)
                            {
                                // Only use cases granted to the profile are exported, one
                                // description per line; blocked use cases are not included.
                                if (rowUseCase["REL_ACCESS_PROFILE_USE_CASE_ID"] != DBNull.Value)
                                {
                                    sw.Write(rowUseCase["description"].ToString());
                                    sw.WriteLine();
                                }
                            }
                        }
                        // The saved file is opened with the shell's default handler for its
                        // extension once the writer has been closed.
                        Process.Start(sfd.FileName);
                    }
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // OnSizeChanged can fire during InitializeComponent, before Initialize creates the sub
            // tables, and it never creates them at design time, hence the null checks.
            if (_useCaseSubTableControl != null)
            {
                _useCaseSubTableControl.Height = (int)(this.Height * 0.6);
                mhcUseCases.AdjustBounds(_useCaseSubTableControl);
            }
            if (_useCaseDeniedSubTableControl != null)
            {
                _useCaseDeniedSubTableControl.Height = (int)(this.Height * 0.6);
                mhcUseCaseDenieds.AdjustBounds(_useCaseDeniedSubTableControl);
            }
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// Function that should be override to create your own table sub control
        /// </summary>
        /// <returns></returns>
        protected virtual UseCaseSubTableControl CreateUseCaseControl()
        {
            return new UseCaseSubTableControl(_prefixWord, this);
        }

        protected virtual UseCaseDeniedSubTableControl CreateUseCaseDeniedControl()
        {
            return new UseCaseDeniedSubTableControl(_prefixWord, this);
        }

        protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            // Every matching profile is loaded in one query, so offset and length are not used;
            // the filter text is applied only when hasFilter is set.
            FillTable(AccessProfile.SelectToGridView(hasFilter ? _filter.FilterText : string.Empty), false);
            // A value of -1 means no row is to be selected after the refresh.
            return -1; // empty row index
        }

        /// <summary>
        /// Get count of pages with current IC config and filter if exists
        /// </summary>
        /// <returns>count of pages</returns>
        protected override int GetPagesCount(int rowsPerPage, bool hasFilter)
        {
            var sqlRun = new WaitThread<int, GetPagesCountHandler>(this, AccessProfile.GetPagesCount);

            // The page count runs through WaitThread; the third argument fills the strProductType
            // parameter of the delegate.
            return sqlRun.Execute(rowsPerPage, hasFilter ? _filter.FilterText : string.Empty, "1");
        }

        private delegate int GetPagesCountHandler(int rowsPerPage, string find, string strProductType);

        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {
            DataRow newDataRow = AccessProfile.SelectRow(oldDataRow);
            UpdateRow(oldDataRow, newDataRow);
            _editControl.InputDataRow = newDataRow;
        }

        /// <summary>
        /// Update sub table with select role
        /// </summary>
        /// <param name="dataRow">selected data row (null to unselect)</param>
        protected override void OnRowSelectionChanged(DataRow dataRow)
        {
            // Both sub tables receive the row even when it is null, so they are cleared when the
            // selection is removed.
            _useCaseSubTableControl.Row = dataRow;
            _useCaseDeniedSubTableControl.Row = dataRow;
            if (dataRow != null)
            {
                EditControl = _editControl;
                EditControl.InputDataRow = dataRow;
                mhcUseCases.Caption = string.Format("Permissões do Perfil de Acesso '{0}'", dataRow["DESCRIPTION"]);
                mhcUseCaseDenieds.Caption = string.Format("Bloqueios do Perfil de Acesso '{0}'", dataRow["DESCRIPTION"]);
                // se id <= 100 então é um perfil especial que não permite edição ou remoção
                _useCaseSubTableControl.ReadOnly = DataConvert.ToInt64(dataRow["id"]) <= 100;
            }
            else
            {
                EditControl = null;
                mhcUseCases.Caption = string.Format("Permissões");
                mhcUseCaseDenieds.Caption = string.Format("Bloqueios");
            }
            UpdateButtons();
        }

        /// <summary>
        /// Update custom buttons.
        /// </summary>
        private void UpdateButtons()
        {
            // check if is a protected role
            DataRow selectedRow = this.SelectedRow();
            if (selectedRow != null)
            {
                // Ids up to 100 are built-in profiles; only ids above 100 enable Remove. With no
                // selected row the button keeps whatever state it had before.
                tlbtRemove.Enabled = (DataConvert.ToInt64(selectedRow["id"]) > 100);
            }
        }

        /// <summary>
        /// Function that remove a table data row
        /// </summary>
        /// <param name="dataRow">data row to remove</param>
        /// <returns>true if the row if removed, false if not</returns>
        protected override bool OnRowRemoved(DataRow dataRow)
        {
            // PermissionManager runs RemoveAccessProfile and sets _wasAccessProfileRemoved as a
            // side effect, so the flag is read only after Evaluate returns. RemoveAccessProfile
            // resets the flag to false on every path that does not delete, and the flag is cleared
            // here too, so a removal from an earlier call cannot leak into a denied one.
            _wasAccessProfileRemoved = false;
            PermissionManager.Instance.Evaluate(() => RemoveAccessProfile(dataRow));
            return _wasAccessProfileRemoved;
        }


        /// <summary>
        /// Config all grid headers an booleans
        /// </summary>
        private void ConfigGridHeaders()
        {
            AddColumnField("Description", "Descrição", 300);
            AddColumnField("prefix_word", "Aplicável em módulo específico", 300);
            SetImageIcon(imageListIcon);
        }

        [PermissionRequired("Secretaria\\Perfis de Acesso\\Remover")]
        public void RemoveAccessProfile(DataRow dataRow)
        {
            if (dataRow != null)
            {
                // show confirmation request
                if (MessageBox.Show(this, string.Format("Você deseja remover o perfil de acesso '{0}' ?", dataRow["DESCRIPTION"]),
                    "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // removing
                    AccessProfile acessProfile = new AccessProfile(Convert.ToInt64(dataRow["ID"]));
                    acessProfile.Delete();
                    _wasAccessProfileRemoved = true;
                    return;
                }
            }
            _wasAccessProfileRemoved = false;
        }


    }
}
