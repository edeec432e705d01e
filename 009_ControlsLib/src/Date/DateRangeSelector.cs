using System;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsLib.Date
{
    /// <summary>
    /// Picks a period on one line: the first and the last day. StartDate is the first day at
    /// midnight, EndDate the last second of the last day, so a period of one day holds that whole
    /// day. Text is the period as it is printed ("01/03/2024 a 31/03/2024").
    /// </summary>
    public class DateRangeSelector : UserControl
    {
        private DateTimePicker dtpStart;
        private Label lblTo;
        private DateTimePicker dtpEnd;

        public event EventHandler SelectedValueChanged;

        public DateRangeSelector()
        {
            InitializeComponent();
            dtpStart.Value = DateTime.Now.Date;
            dtpEnd.Value = DateTime.Now.Date;
            // Handlers are attached after the initial values, so setting today's date here raises
            // no SelectedValueChanged.
            dtpStart.ValueChanged += OnValueChanged;
            dtpEnd.ValueChanged += OnValueChanged;
        }

        public DateTime StartDate
        {
            get { return dtpStart.Value.Date; }
            set { dtpStart.Value = value.Date; }
        }

        public DateTime EndDate
        {
            // Example: a last day of 31/03/2024 gives 31/03/2024 23:59:59.
            get { return dtpEnd.Value.Date.AddDays(1).AddSeconds(-1); }
            set { dtpEnd.Value = value.Date; }
        }

        public override string Text
        {
            get { return string.Format("{0:dd/MM/yyyy} a {1:dd/MM/yyyy}", StartDate, EndDate); }
            // Ignored; Text is always derived from the two dates.
            set { }
        }

        private void OnValueChanged(object sender, EventArgs e)
        {
            if (SelectedValueChanged != null)
                SelectedValueChanged(this, EventArgs.Empty);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // The label takes 20 px and each picker gets half of the rest, at least 40. At width
            // 250 each picker is 115 wide and the end picker starts at 135.
            int width = Math.Max(40, (Width - 20) / 2);
            dtpStart.SetBounds(0, 0, width, Height);
            lblTo.SetBounds(width, 3, 20, Height - 3);
            dtpEnd.SetBounds(width + 20, 0, width, Height);
        }

        private void InitializeComponent()
        {
            this.dtpStart = new DateTimePicker();
            this.lblTo = new Label();
            this.dtpEnd = new DateTimePicker();
            this.SuspendLayout();
            this.dtpStart.Format = DateTimePickerFormat.Short;
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.TabIndex = 0;
            this.lblTo.Name = "lblTo";
            this.lblTo.Text = "a";
            this.lblTo.TextAlign = ContentAlignment.TopCenter;
            this.dtpEnd.Format = DateTimePickerFormat.Short;
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.TabIndex = 1;
            this.Controls.Add(this.dtpStart);
            this.Controls.Add(this.lblTo);
            this.Controls.Add(this.dtpEnd);
            this.Name = "DateRangeSelector";
            this.Size = new Size(250, 21);
            this.ResumeLayout(false);
        }
    }
}
