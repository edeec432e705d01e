/*
 * Holds the settings for an SMS sending wizard and opens that wizard. The settings are pupil and
 * employee filters, date ranges, a contact list and some keyboard names. ShowWizard passes this
 * same object to the first page, so the wizard's pages and the caller share one settings instance.
 */
using Caldazo.Academy.Lib.Entities.EntityQueries;
using Caldazo.Wizard;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CustomerRelationshipPlugin.SendSmsWizard
{
    public class SendSmsConfigData
    {
        /// <summary>
        /// Private backing storage, read and written through the public properties with matching
        /// names further down.
        /// </summary>
        private string numericKeyboardDeviceName { get; set; }
        private string conventionalKeyboardDeviceName { get; set; }
        private string numericKeyboardKeyPressedName { get; set; }
        private string conventionalKeyboardKeyPressedName { get; set; }
        public WelcomePage WelcomePage { get; set; }
        private ViewContactListPage conventionalKeyboardPage { get; set; }
        public SuccessPage SuccessPage { get; set; }

        public SendSmsConfigData()
        {
            // A new instance starts with PupilStatus at -1000, not the default 0 that the other
            // long filters keep.
            PupilStatus = -1000;
        }
        public string ConventionalKeyboardDeviceName { get => conventionalKeyboardDeviceName; set => conventionalKeyboardDeviceName = value; }
        public string NumericKeyboardKeyPressedName { get => numericKeyboardKeyPressedName; set => numericKeyboardKeyPressedName = value; }
        public string ConventionalKeyboardKeyPressedName { get => conventionalKeyboardKeyPressedName; set => conventionalKeyboardKeyPressedName = value; }

        public bool SendToPupil { get; set; }
        public long PupilStatus { get; set; }
        public long PupilSubStatus { get; set; }
        public long EmployeeId { get; set; }
        public long ActivityId { get; set; }
        public long LevelId { get; set; }
        public long PersonIdToSend { get; set; }
        public long RoomId { get; set; }
        public long PupilClassId { get; set; }
        public long AccordId { get; set; }
        public bool PupilPay { get; set; }
        public bool PupilLastPresence { get; set; }
        public bool BirthDate { get; set; }
        /// <summary>
        /// Unset DateTime properties hold DateTime.MinValue, so callers cannot tell "unset" apart
        /// from a real date unless they check the matching flag.
        /// </summary>
        public DateTime PupilPayInitialDate { get; set; }
        public DateTime PupilPayFinalDate { get; set; }
        public DateTime PupilLastPresenceDate { get; set; }
        public DateTime PupilBirthInitialDate { get; set; }
        public DateTime PupilBirthFinalDate { get; set; }
        public bool SendToEmployee { get; set; }
        /// <summary>
        /// Stays null until something assigns it.
        /// </summary>
        public IEnumerable<PersonModel> ContactList { get; set; }

        public DialogResult ShowWizard()
        {
            // The using block disposes the dialog only after ShowDialog has returned.
            using (DlgWizard dlg = new DlgWizard())
            {
                dlg.Text = "Assistente de Configuração de Teclado";

                WelcomePage welcomePage = new WelcomePage(this);
                dlg.ShowPage(welcomePage, false);

                // Blocks until the user closes the wizard, then returns the dialog's result to the
                // caller.
                return dlg.ShowDialog();
            }
        }

        public void FlushInformation()
        {
        }
    }
}
