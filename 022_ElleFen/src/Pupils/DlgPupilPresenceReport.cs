/*
 * Report dialog that fills day, month and year drop-downs plus a pupil lookup, and hands their
 * selections to the razor report base as a keyed filter along with the presence template. The
 * constructor creates the controls and then seeds the lists. Each combo therefore has a selected
 * item by the time GetFilter casts it.
 */
namespace ElleFen.Pupils {
    using System;
    using Caldazo.Academy.Lib;
    using Caldazo.Academy.Lib.Entities;
    using Caldazo.Academy.Lib.Sections.Filters;
    using Bridevan.Biblioteca.DatabaseLib.Util;
    using System.Windows.Forms;
    using System.Collections;
    using static Caldazo.Academy.Lib.Util.Constants;
    
    public partial class DlgPupilPresenceReport : Caldazo.Academy.Lib.Sections.Reports.DlgReportRazorBase {
        
        private long _selectedTeacherId;
        
        private long _selectedActivityId;
        
        public DlgPupilPresenceReport() {
            // Must run first, because it creates the combo boxes that LoadFilters fills.
            this.InitializeComponent();
            this.LoadFilters();
        }
        
        #region

        /// Get filtros e inicializadores

        private void LoadFilters() {
            #region

            ///Carrega os meses

            TalnoZa.ComboBox.ComboBoxItem itemMonth = new TalnoZa.ComboBox.ComboBoxItem();
            itemMonth.Id = -1;
            itemMonth.Text = "Todos";
            cmbMonth.Items.Add(itemMonth);
            // Carrega todos os meses
            foreach (var item in MonthsConst.Values) {
                cmbMonth.Items.Add(new TalnoZa.ComboBox.ComboBoxItem(MonthsConst.GetNameByValue(item), item));
            }
            cmbMonth.SelectedIndex = DateTime.Now.Month;

            #endregion

            #region

            ///Carrega os anos

            TalnoZa.ComboBox.ComboBoxItem itemYear = new TalnoZa.ComboBox.ComboBoxItem();
            itemYear.Id = -1;
            itemYear.Text = "Todos";
            cmbYear.Items.Add(itemYear);
            // Carrega todos os anos
            for (int ano = 2013; ano < Math.Max(2030, DateTime.Now.Year + 1); ano++) {
                cmbYear.Items.Add(new TalnoZa.ComboBox.ComboBoxItem(ano.ToString(), ano));
            }
            cmbYear.SelectedIndex = (DateTime.Now.Year - 2013) + 1;

            #endregion

            #region

            ///Carrega os dias

            TalnoZa.ComboBox.ComboBoxItem itemDay = new TalnoZa.ComboBox.ComboBoxItem();
            itemDay.Id = 0;
            itemDay.Text = "Todos";
            cmbDay.Items.Add(itemDay);
            // Carrega todos os dias
            for (int dia = 1; dia < 32; dia++) {
                cmbDay.Items.Add(new TalnoZa.ComboBox.ComboBoxItem(dia.ToString(), dia));
            }
            cmbDay.SelectedIndex = 0;

            #endregion
        }
        
        /// <summary>
        /// Get o filtro.
        /// </summary>
        /// <returns>filtro.</returns>
        protected override object GetFilter() {
            // Reads the Id of each combo's selected item. PupilId is -1 when nothing is chosen in
            // the lookup; otherwise it is the Tag of the chosen item.
            GenericFilter filter = new GenericFilter { Values = new Hashtable { { "Day", ((TalnoZa.ComboBox.ComboBoxItem)this.cmbDay.SelectedItem).Id }, { "Month", ((TalnoZa.ComboBox.ComboBoxItem)this.cmbMonth.SelectedItem).Id }, { "Year", ((TalnoZa.ComboBox.ComboBoxItem)this.cmbYear.SelectedItem).Id }, { "PupilId", this.kurupiPupil.SelectedItem == null ? -1 : this.kurupiPupil.SelectedItem.Tag } } };
            return filter;
        }

        #endregion
        
        #region

        /// Métodos do relatório

        protected override void OnBeforeGenerateReport() {
            
        }
        
        /// <summary>
        /// Get a pagina de view do razor.
        /// </summary>
        /// <returns>caminho fisico.</returns>
        protected override string GetTemplate() {
            return ReportsContainer.PupilPresenceReport;
        }
        
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // Disposes the designer container only on explicit disposal, then lets the base class
            // release its own resources.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
