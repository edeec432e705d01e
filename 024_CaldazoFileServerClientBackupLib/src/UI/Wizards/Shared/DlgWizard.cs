/*
 * Implements a generic wizard dialog that hosts one WizardPage at a time inside panelPage. The
 * Cancel, Prior and Next buttons forward their clicks to the current page rather than acting
 * themselves. Next doubles as a Finish button when UseFinish is true. A separately remembered
 * enabled state is applied when that mode is switched on. Presenter must be set before the form
 * loads, because OnLoad asks it to show the first page.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.Shared
{
    /// <summary>
    /// Class for a generic wizard.
    /// </summary>
    public class DlgWizard : Form
    {
        #region Attributes

        /// <summary>
        /// Null until the first ShowControlPage call. The button handlers check for null, so clicks
        /// before that are ignored.
        /// </summary>
        private WizardPage _currentPage;
        /// <summary>
        /// Remembers whether Finish should be enabled, even while the button shows Next.
        /// RefreshButtons applies it when UseFinish becomes true.
        /// </summary>
        private bool _finishButtonEnabled;
        private bool _useFinish;

        private Panel panelPage;
        private FlowLayoutPanel panelButtons;
        private Button btCancel;
        private Button btNext;
        private Button btPrior;
        private WizardPresenterBase _presenter;
        private IContainer components = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public DlgWizard()
        {
            // InitializeComponent must run first, because the border and event setup use the
            // panels and buttons it creates.
            InitializeComponent();

            InitializeBorders();

            InitializeButtonEvents();
        }

        #endregion

        #region Properties

        public WizardPresenterBase Presenter
        {
            get { return _presenter; }
            set { _presenter = value; }
        }

        /// <summary>
        /// Gets or sets whether the next button shows next or finish.
        /// </summary>
        public bool UseFinish
        {
            get { return _useFinish; }
            set
            {
                // RefreshButtons runs only on an actual change. Setting the same value again
                // leaves the button text and enabled state untouched.
                if (_useFinish != value)
                {
                    _useFinish = value;

                    RefreshButtons();
                }
            }
        }

        public bool PriorButtonEnabled
        {
            get { return btPrior.Enabled; }
            set {btPrior.Enabled = value; }
        }

        public bool NextButtonEnabled
        {
            get { return btNext.Enabled; }
            set { btNext.Enabled = value; }
        }

        public bool CancelButtonEnabled
        {
            get { return btCancel.Enabled; }
            set { btCancel.Enabled = value; }
        }

        /// <summary>
        /// Gets or sets whether the finish/next button is enabled.
        /// </summary>
        public bool FinishButtonEnabled
        {
            get { return _finishButtonEnabled; }
            // While UseFinish is false, the value is only stored and btNext keeps its current
            // enabled state.
            set 
            { 
                _finishButtonEnabled = value;

                // set immediately
                if (_useFinish)
                    btNext.Enabled = value;
            }
        }

        #endregion

        #region Control Callbacks

        /// <summary>
        /// Initializes the events for the buttons.
        /// </summary>
        private void InitializeButtonEvents()
        {
            // btCancel also has DialogResult.Cancel and is the form's CancelButton. A click or the
            // Escape key therefore also sets the form's DialogResult to Cancel, in addition to
            // calling the page.
            btCancel.Click += delegate
                                  {
                                      if (_currentPage != null)
                                          _currentPage.Cancel();
                                  };

            btPrior.Click += delegate
                                 {
                                     if (_currentPage != null)
                                         _currentPage.PriorPage();
                                 };

            // One button serves two roles, so the click is dispatched on _useFinish. When true, it
            // calls Finish on the current page. Otherwise it calls NextPage.
            btNext.Click += delegate
                                {
                                    if (_currentPage != null)
                                    {
                                        if (_useFinish)
                                            _currentPage.Finish();
                                        else
                                            _currentPage.NextPage();
                                    }
                                };
        }

        #endregion

        #region Methods

        /// <summary>
        /// Refreshes the buttons to match the state.
        /// </summary>
        private void RefreshButtons()
        {
            // Only the Finish branch touches Enabled. Switching back to Next leaves whatever state
            // Finish had. For example, if FinishButtonEnabled is false while Next is shown and
            // enabled, setting UseFinish to true relabels the button Finalizar and disables it.
            if (_useFinish)
            {
                btNext.Text = "&Finalizar";
                btNext.Enabled = _finishButtonEnabled;
            }
            else
            {
                btNext.Text = "&Próximo >";
            }
        }

        /// <summary>
        /// Initializes the borders.
        /// </summary>
        private void InitializeBorders()
        {
            // initialize the buttons border
            panelButtons.ControlBorder(Border3DSide.Top, Border3DStyle.Etched);
        }

        #endregion

        #region Implementation

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Presenter must already be set at this point. Otherwise this call throws a
            // NullReferenceException while the form loads.
            Presenter.GotoFirstPage();
        }

        /// <summary>
        /// The current page is updated before PutInto and Setup, so button clicks and any button
        /// changes Setup requests through the presenter apply to the new page. Setup runs after the
        /// page is placed, so the page can adjust the buttons for itself.
        /// </summary>
        public void ShowControlPage(WizardPage page)
        {
            _currentPage = page;

            page.PutInto(panelPage);

            _currentPage.Setup();
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelPage = new System.Windows.Forms.Panel();
            this.panelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btCancel = new System.Windows.Forms.Button();
            this.btNext = new System.Windows.Forms.Button();
            this.btPrior = new System.Windows.Forms.Button();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelPage
            // 
            this.panelPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPage.Location = new System.Drawing.Point(0, 0);
            this.panelPage.Name = "panelPage";
            this.panelPage.Size = new System.Drawing.Size(582, 306);
            this.panelPage.TabIndex = 0;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btCancel);
            this.panelButtons.Controls.Add(this.btNext);
            this.panelButtons.Controls.Add(this.btPrior);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.panelButtons.Location = new System.Drawing.Point(0, 306);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Padding = new System.Windows.Forms.Padding(5);
            this.panelButtons.Size = new System.Drawing.Size(582, 40);
            this.panelButtons.TabIndex = 1;
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(494, 8);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 2;
            this.btCancel.Text = "&Cancelar";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // btNext
            // 
            this.btNext.Location = new System.Drawing.Point(413, 8);
            this.btNext.Name = "btNext";
            this.btNext.Size = new System.Drawing.Size(75, 23);
            this.btNext.TabIndex = 1;
            this.btNext.Text = "&Próximo >";
            this.btNext.UseVisualStyleBackColor = true;
            // 
            // btPrior
            // 
            this.btPrior.Location = new System.Drawing.Point(332, 8);
            this.btPrior.Name = "btPrior";
            this.btPrior.Size = new System.Drawing.Size(75, 23);
            this.btPrior.TabIndex = 0;
            this.btPrior.Text = "< &Anterior";
            this.btPrior.UseVisualStyleBackColor = true;
            // 
            // DlgWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(582, 346);
            this.Controls.Add(this.panelPage);
            this.Controls.Add(this.panelButtons);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DlgWizard";
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
