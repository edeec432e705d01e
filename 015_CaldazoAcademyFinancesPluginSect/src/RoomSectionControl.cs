/*
 * Lists rooms in a grid section with a single description column, filtered by _filter, with an
 * edit input for the selected row. A table refresh loads the whole filtered set through Room, and
 * a row update re-reads the row and hands it to both the grid and the edit control. Removal goes
 * through the PermissionManager singleton to RemoveRoom, whose attribute names the needed
 * permission, and the outcome returns through _wasRoomRemoved.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.FinancesPlugin.Sections.Filters;
using Caldazo.Academy.FinancesPlugin.Sections.Inputs;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.Util;
using static Caldazo.Academy.Lib.Util.Constants;
using TalnoZa.Patterns;

namespace Caldazo.Academy.FinancesPlugin.Sections
{
    [PermissionRequired((@"Secretaria\Locais\Visualizar Seção"))]
    [SectionPermissionRequired((@"Secretaria\Seção de Locais"))]
    public class RoomSectionControl : TableSectionControl
    {
        public RoomSectionControl()
        {
            // InitializeComponent must come first because ConfigGridHeaders uses imageListIcon;
            // RefreshTable comes last, after the filter and columns are set.
            InitializeComponent();
            AddInput("Locais", new RoomInputControl());
            TabSelected = 0;
            FilterControl = _filter;
            ConfigGridHeaders();
            _editControl.InputRole = RoomInputControl.InputRoles.Edit;
            AdjustEditBounds(_editControl);
            RefreshTable();
        }

        protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            //
            //Retorna a coleção da consulta
            //
            FillTable(Room.SelectToGridView(hasFilter ? _filter.FilterText : string.Empty), false);

            // Returns -1 for every request.
            return -1;
        }

        #region Errors Handlers
        /// <summary>
        /// Matches Room.GetPagesCount so WaitThread can call it through this delegate type.
        /// </summary>
        delegate int GetPagesCountHandler(int rowsPerPage, string find, string strProductType);
        #endregion

        //	Retorna a quantidade de paginas da grid
        protected override int GetPagesCount(int rowsPerPage, bool hasFilter)
        {
            var wait = new WaitThread<int, GetPagesCountHandler>(this,
                                                                 Room.GetPagesCount);
            // The third argument passed to the count is always "1".
            return wait.Execute(rowsPerPage, hasFilter ? _filter.FilterText : string.Empty, "1");
        }

        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {
            //
            //	Primeiro coleta o elemento atualizado
            //
            var newDataRow = Room.SelectRow(oldDataRow);
            //
            //	Atualiza o elemento na coleção
            //
            UpdateRow(oldDataRow, newDataRow);
            //
            //	Atualiza os dados na caixa de edição
            //
            _editControl.InputDataRow = newDataRow;
        }

        #region EventHandlers

        protected override void OnRowSelectionChanged(DataRow dataRow)
        {
            if (dataRow != null)
            {
                EditControl = _editControl;
                EditControl.InputDataRow = dataRow;
            }
            else
            {
                // A cleared selection removes the edit area.
                EditControl = null;
            }
        }

        protected override bool OnRowRemoved(DataRow dataRow)
        {
            // Reset first, so the method reports false if RemoveRoom is not run.
            _wasRoomRemoved = false;
            SingletonPattern<PermissionManager>.Instance.Evaluate(() => RemoveRoom((dataRow)));
            return _wasRoomRemoved;
        }

        private void ConfigGridHeaders()
        {
            // The description column is the only column, 609 pixels wide.
            AddColumnField("DESCRIPTION", "Descrição", 609);
            SetImageIcon(imageListIcon);
        }
        #endregion EventHandlers

        #region Private Methods

        [PermissionRequired((@"Secretaria\Locais\Remover"))]
        public void RemoveRoom(DataRow dataRow)
        {
            _wasRoomRemoved = false;
            // A null row returns before the dialog; any answer other than Yes returns without
            // deleting.
            if (dataRow == null || MessageBox.Show(this, string.Format("Você deseja remover a sala '{0}' ?", dataRow["DESCRIPTION"]),
                                                  "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;

            // The Room is built outside the try, so an exception here is not caught below; only
            // Delete is guarded.
            var room = new Room(Convert.ToInt64(dataRow["ID"]));
            try
            {
                room.Delete();
                _wasRoomRemoved = true;
            }
            catch (Exception)
            {
                // A failed Delete is reported as a dependency error and leaves the flag false.
                MessageBox.Show(string.Format("Não é possível remover a sala '{0}'.", dataRow["description"]),
                                "Erro de Dependência", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _wasRoomRemoved = false;
            }
            #endregion Private Methods
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(RoomSectionControl));
            imageListIcon = new ImageList(components);
            pnlInputsArea.SuspendLayout();
            pnlUserArea.SuspendLayout();
            SuspendLayout();
            // 
            // hdHeader
            // 
            hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover as salas de sua academia.";
            hdHeader.Image = Properties.Resources.room_48;
            hdHeader.Title = "Locais";
            // 
            // imageListIcon
            // 
            imageListIcon.ImageStream = (ImageListStreamer)resources.GetObject("imageListIcon.ImageStream");
            imageListIcon.TransparentColor = Color.Transparent;
            imageListIcon.Images.SetKeyName(0, "goal-16.png");
            // 
            // RoomSectionControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            Image = Properties.Resources.room_32;
            Name = "RoomSectionControl";
            pnlInputsArea.ResumeLayout(false);
            pnlUserArea.ResumeLayout(false);
            ResumeLayout(false);
        }

        #region Fields

        /// <summary>
        /// Assigned as FilterControl and read for filter text on refresh and page count.
        /// </summary>
        private readonly RoomFilterControl _filter = new RoomFilterControl();
        /// <summary>
        /// Edit-role input shown for the selected row, separate from the one registered under
        /// "Locais".
        /// </summary>
        private readonly RoomInputControl _editControl = new RoomInputControl();
        /// <summary>
        /// Written by RemoveRoom and read by OnRowRemoved.
        /// </summary>
        private bool _wasRoomRemoved;
        private IContainer components;
        private ImageList imageListIcon;

        #endregion Fields
    }
}
