/*
 * Holds the filter settings, the resulting contact list and the page references that the mail
 * wizard's pages share, and opens that wizard. ShowWizard builds a DlgWizard, hands this same
 * instance to a WelcomePage, shows that page first and returns the dialog result once the modal
 * dialog closes. Pages read and write the properties on this one object. SuccessPage registers
 * itself here when it loads, and on Finish it enumerates ContactList, so that list must be set
 * before the last page finishes.
 */
using Caldazo.Academy.Lib.Entities.EntityQueries;
using Caldazo.Wizard;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CustomerRelationshipPlugin.SendMailWizard
{
    /// <summary>
    /// Shared state object. Each wizard page gets this one instance, so a value set on one page is
    /// what later pages read.
    /// </summary>
    public class SendMailConfigData
    {
        private string numericKeyboardDeviceName;
        private string conventionalKeyboardDeviceName;
        private string numericKeyboardKeyPressedName;
        private string conventionalKeyboardKeyPressedName;
        /// <summary>
        /// Backing fields for the page properties below. The SuccessPage field is filled by
        /// SuccessPage_Load, so it stays null until that page has loaded.
        /// </summary>
        private WelcomePage welcomePage;
        private ViewContactListPage conventionalKeyboardPage;
        private SuccessPage successPage;

        #region Propriedades

        public WelcomePage WelcomePage
        {
            get { return welcomePage; }
            set { welcomePage = value; }
        }
        
        public SuccessPage SuccessPage
        {
            get { return successPage; }
            set { successPage = value; }
        }

        public string ConventionalKeyboardDeviceName
        {
            get { return conventionalKeyboardDeviceName; }
            set { conventionalKeyboardDeviceName = value; }
        }

        public string NumericKeyboardKeyPressedName
        {
            get { return numericKeyboardKeyPressedName; }
            set { numericKeyboardKeyPressedName = value; }
        }

        public string ConventionalKeyboardKeyPressedName
        {
            get { return conventionalKeyboardKeyPressedName; }
            set { conventionalKeyboardKeyPressedName = value; }
        }

        /// <summary>
        /// Defina como true para enviar email para pessoas selecionadas
        /// </summary>
        public bool SendToPupil { get; set; }

        /// <summary>
        /// Valor 1
        /// </summary>
        public long PupilStatus { get; set; }

        /// <summary>
        /// Valor 2
        /// </summary>
        public long PupilSubStatus { get; set; }

        /// <summary>
        /// Id do empregado logado
        /// </summary>
        public long EmployeeId { get; set; }

        /// <summary>
        /// id da pessoa selecionada para envio do email
        /// </summary>
        public long PersonIdToSend { get; set; }

        /// <summary>
        /// Valor 3
        /// </summary>
        public long ActivityId { get; set; }

        /// <summary>
        /// Valor 4
        /// </summary>
        public long LevelId { get; set; }

        /// <summary>
        /// Valor 5
        /// </summary>
        public long RoomId { get; set; }

        /// <summary>
        /// Valor 6
        /// </summary>
        public long PupilClassId { get; set; }

        /// <summary>
        /// Valor 7
        /// </summary>
        public long AccordId { get; set; }

        /// <summary>
        /// Valor 7
        /// </summary>
        public decimal FidelityTime { get; set; } 

        /// <summary>
        /// Valor 8
        /// </summary>
        public bool PupilPay { get; set; }

        /// <summary>
        /// Valor 9
        /// </summary>
        public bool PupilLastPresence { get; set; }

        /// <summary>
        /// Valor 10
        /// </summary>
        public bool BirthDate { get; set; }

        /// <summary>
        /// Valor 11
        /// </summary>
        public DateTime PupilPayInitialDate { get; set; }

        /// <summary>
        /// Valor 12
        /// </summary>
        public DateTime PupilPayFinalDate { get; set; }

        /// <summary>
        /// Valor 13
        /// </summary>
        public DateTime PupilLastPresenceDate { get; set; }

        /// <summary>
        /// Valor 14
        /// </summary>
        public DateTime PupilBirthInitialDate { get; set; }

        /// <summary>
        /// Valor 15
        /// </summary>
        public DateTime PupilBirthFinalDate { get; set; }

        /// <summary>
        /// Valor 16
        /// </summary>
        public bool SendToEmployee { get; set; }        

        #endregion

        /// <summary>
        /// ContactList
        /// </summary>
        public IEnumerable<PersonModel> ContactList { get; set; }

        /// <summary>
        /// Only PupilStatus gets a starting value. Every other property keeps its type default (0,
        /// false, null or DateTime.MinValue) until a page sets it.
        /// </summary>
        public SendMailConfigData()
        {
                PupilStatus = -1000;
        }

        /// <summary>
        /// Runs the wizard modally and returns the DialogResult from DlgWizard.ShowDialog. The
        /// using block disposes the dialog after it closes, so callers should rely only on the
        /// values stored on this object, not on the pages.
        /// </summary>
        public DialogResult ShowWizard()
        {
            using (var initDlg = new DlgWizard())
            {
                initDlg.Text = "Assistente de Configuração de Teclado";

                // The welcome page gets this instance, which is how every later page reaches the
                // shared settings and ContactList.
                var welcome = new WelcomePage(this);
                initDlg.ShowPage(welcome, false);

                // Blocks until the user closes the wizard, which includes the final page's Finish.
                return initDlg.ShowDialog();
            }
        }

        /// <summary>
        /// SuccessPage.Finish calls this before any export option runs. Its body is empty, so the
        /// call has no effect.
        /// </summary>
        public void FlushInformation()
        {
            
        }
    }
}
