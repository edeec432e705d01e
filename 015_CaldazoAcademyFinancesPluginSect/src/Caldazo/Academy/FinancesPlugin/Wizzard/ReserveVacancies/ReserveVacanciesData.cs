/*
 * Holds the choices and printer settings for the vacancy-reservation wizard, acting as a data
 * object that the caller and the wizard pages share. ShowWizard opens a modal DlgWizard at a new
 * WelcomePage that is handed this instance, so pages can read and fill the same fields.
 * FlushInformation then copies the chosen printer name into the application-wide AppRegistry
 * singleton.
 */
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Wizard;
using TalnoZa.Patterns;
using System;
using System.Windows.Forms;
using Caldazo.Academy.FinancesPlugin.Wizzard;

namespace Caldazo.Academy.FinancesPlugin.Wizzard.ReserveVacancies
{
    /// <summary>
    /// Dados do assistente de reserva de vagas.
    /// </summary>
    public class ReserveVacanciesData
    {
        #region Variables

        /// <summary>
        /// Starts false and changes only through IsPrinterConfigured; the class itself never acts
        /// on it.
        /// </summary>
        private bool _isPrinterConfigured = false;
        private String _printerName;

        /// <summary>
        /// ShowWizard builds its own WelcomePage and does not store it here, so this field holds
        /// only what a caller assigns.
        /// </summary>
        private WelcomePage _welcomePage;
        private PupilInsertPage _pupilInsertPage;

        #endregion

        #region Getters & Setters
        public bool IsPrinterConfigured
        {
            get
            {
                return _isPrinterConfigured;
            }
            set
            {
                _isPrinterConfigured = value;
            }
        }

        public WelcomePage WelcomePage
        {
            get
            {
                return _welcomePage;
            }
            set
            {
                _welcomePage = value;
            }
        }

        public PupilInsertPage PupilInsertPage
        {
            get
            {
                return _pupilInsertPage;
            }
            set
            {
                _pupilInsertPage = value;
            }
        }
        #endregion

        #region Getters and Setters

        /// <summary>
        /// Nome da impressora em causa.
        /// </summary>
        public String PrinterName
        {
            get
            {
                return _printerName;
            }
            set
            {
                _printerName = value;
            }
        }

        #endregion

        /// <summary>
        /// Show Wizard
        /// </summary>
        public DialogResult ShowWizard()
        {
            // The using block disposes the dialog once ShowDialog returns, so results must be read
            // from this object rather than from the dialog.
            using (DlgWizard wizard = new DlgWizard())
            {
                wizard.Text = "Reserva de Vagas";
                WelcomePage welcomePage = new WelcomePage();
                // Passing this instance lets the page write the user's choices into the same
                // object the caller keeps.
                welcomePage.ReserveVacanciesData = this;
                wizard.ShowPage(welcomePage, false);
                return wizard.ShowDialog();
            }
        }

        /// <summary>
        /// Verifica se a configuraçao esta de acordo.
        /// </summary>
        public bool IsConfigurationOk()
        {
            bool result = true;

            return result;
        }
                
        public void FlushInformation()
        {
            // Copies PrinterName, null included, into the shared registry instance, where later
            // readers of PrinterFicheName find it.
            SingletonPattern<AppRegistry>.Instance.PrinterFicheName = PrinterName;
        }

        #region Properties

        public long ActivityId
        {
            get;
            set;
        }
        
        public long LevelId
        {
            get;
            set;
        }

        public long RoomId
        {
            get;
            set;
        }

        public long TeacherId
        {
            get;
            set;
        }

        public long CategoryId
        {
            get;
            set;
        }

        /// <summary>
        /// Static, so every instance shares one value, and it carries over between wizard runs in
        /// the same process.
        /// </summary>
        public static int PupilMode
        {
            get;
            set;
        }

        /// <summary>
        /// Indica como será mostrado o aluno na estrutura
        /// </summary>
        public long ViewMode
        {
            get;
            set;
        }
        #endregion

        #region Construtors

        /// <summary>
        /// Leaves all ids at 0, PrinterName and both page references null until they are set.
        /// </summary>
        public ReserveVacanciesData()
        {
        }

        #endregion
    }
}
