using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Controls;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
    /// <summary>
    /// Lists the classes grouped in one slot of a timetable (a PupilClassContainer), one per row.
    /// Clicks on a class are handed to the timetable that opened it, which answers them as it
    /// answers clicks on its own classes.
    /// </summary>
    public partial class DlgScheduleContainer : Form
    {
        public event EventHandler<PupilEnrollmentEventArgs> EnrollmentRequested;
        public event EventHandler RefreshRequested;
        public event EventHandler<PupilScheduleEventArgs> ClassDisplayLeftButtonMouseClick;
        public event EventHandler<PupilScheduleEventArgs> ClassDisplayMouseDoubleClick;

        public DlgScheduleContainer()
        {
            InitializeComponent();
            pupilScheduleUserControl.ClassDisplayLeftButtonMouseClick += OnClassDisplayLeftButtonMouseClick;
            pupilScheduleUserControl.ClassDisplayMouseDoubleClick += OnClassDisplayMouseDoubleClick;
        }

        /// <summary>
        /// The classes shown; giving a new model redraws the list.
        /// </summary>
        public PupilScheduleDataModel DataModel
        {
            get { return pupilScheduleUserControl.DataModel; }
            set { pupilScheduleUserControl.DataModel = value; }
        }

        private void OnClassDisplayLeftButtonMouseClick(object sender, PupilScheduleEventArgs e)
        {
            if (ClassDisplayLeftButtonMouseClick != null)
            {
                ClassDisplayLeftButtonMouseClick(sender, e);
            }
        }

        private void OnClassDisplayMouseDoubleClick(object sender, PupilScheduleEventArgs e)
        {
            if (ClassDisplayMouseDoubleClick != null)
            {
                ClassDisplayMouseDoubleClick(sender, e);
            }
        }

        private void OnCloseClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
