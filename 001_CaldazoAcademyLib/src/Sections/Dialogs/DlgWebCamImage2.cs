/*
 * Lets the user choose a webcam, start a live preview and take one frame as an image for the
 * caller. On load the WebEye control's capture devices fill the combo box and the first one is
 * selected, but capture starts only when button1 is clicked. The photo button copies the current
 * frame into ImageCaptured and, through its OK DialogResult, closes the dialog. Closing the form
 * stops capture.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TalnoZa.ComboBox;
using WebEye;
using TalnoZa.ListView;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
    public class DlgWebCamImage2 : System.Windows.Forms.Form
    {
        private static Bitmap _latestFrame;

        private Image _imageCaptured;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.ComboBox cmbWebCam;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Panel pnlInnerControl;
        private Panel pnlHeader;
        private HeaderControl headerControl1;
        private WebCameraControl webCameraControl1;
        private Button button1;
        
        public DlgWebCamImage2(int width = 160, int height = 120)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set by the photo button; the caller reads it after ShowDialog returns OK.
        /// </summary>
        public Image ImageCaptured
        {
            get { return _imageCaptured; }
            set { _imageCaptured = value; }
        }

        /// <summary>
        /// The DesignMode check keeps device enumeration from running inside the designer.
        /// </summary>
        private void DlgWebCamImage_Load(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                foreach (WebCameraId device in webCameraControl1.GetVideoCaptureDevices())
                    cmbWebCam.Items.Add(new ComboBoxItem(device.Name, device));

                // With no devices the combo stays empty and nothing is selected.
                if (cmbWebCam.Items.Count > 0)
                    cmbWebCam.SelectedIndex = 0;
            }
        }

        private void startCapturing()
        {
            try
            {
                // With nothing selected cb is null, and the resulting exception is caught below
                // and its message shown.
                var cb = (ComboBoxItem) cmbWebCam.SelectedItem;
                webCameraControl1.StartCapture((cb.Id as WebCameraId));
            }
            catch (Exception ex)
            {
    	        cmbWebCam.Text = "Select A Camera";
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // Runs before the OK DialogResult closes the form, so the frame is stored by the time
            // ShowDialog returns.
            _imageCaptured = webCameraControl1.GetCurrentImage();
        }

        private void DlgWebCamImage_FormClosing(object sender, FormClosingEventArgs e)
        {
    	    // Any exception from StopCapture is discarded, so closing goes ahead whether or not
    	    // capture was ever started.
    	    try
    	    {
    		    webCameraControl1.StopCapture();
    	    }
    	    catch  
    	    {
    	    }
        }

        private void cmbWebCam_SelectedIndexChanged(object sender, EventArgs e)
        {
       
        }

        private void button1_Click(object sender, EventArgs e)
        {
            startCapturing();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

		//Required by the Windows Form Designer
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgWebCamImage2));
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.cmbWebCam = new System.Windows.Forms.ComboBox();
            this.btCancel = new System.Windows.Forms.Button();
            this.btOK = new System.Windows.Forms.Button();
            this.pnlInnerControl = new System.Windows.Forms.Panel();
            this.webCameraControl1 = new WebEye.WebCameraControl();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.headerControl1 = new Caldazo.Academy.Lib.Sections.HeaderControl();
            this.button1 = new System.Windows.Forms.Button();
            this.pnlButtons.SuspendLayout();
            this.pnlInnerControl.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.cmbWebCam);
            this.pnlButtons.Controls.Add(this.btCancel);
            this.pnlButtons.Controls.Add(this.btOK);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 268);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(343, 38);
            this.pnlButtons.TabIndex = 20;
            // 
            // cmbWebCam
            // 
            this.cmbWebCam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWebCam.FormattingEnabled = true;
            this.cmbWebCam.Location = new System.Drawing.Point(12, 7);
            this.cmbWebCam.Name = "cmbWebCam";
            this.cmbWebCam.Size = new System.Drawing.Size(161, 21);
            this.cmbWebCam.TabIndex = 2;
            this.cmbWebCam.SelectedIndexChanged += new System.EventHandler(this.cmbWebCam_SelectedIndexChanged);
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(263, 6);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "&Cancelar";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(182, 6);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "&Tirar Foto";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // pnlInnerControl
            // 
            this.pnlInnerControl.Controls.Add(this.webCameraControl1);
            this.pnlInnerControl.Controls.Add(this.pnlButtons);
            this.pnlInnerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInnerControl.Location = new System.Drawing.Point(0, 71);
            this.pnlInnerControl.Name = "pnlInnerControl";
            this.pnlInnerControl.Size = new System.Drawing.Size(343, 306);
            this.pnlInnerControl.TabIndex = 2;
            // 
            // webCameraControl1
            // 
            this.webCameraControl1.Location = new System.Drawing.Point(12, 16);
            this.webCameraControl1.Name = "webCameraControl1";
            this.webCameraControl1.Size = new System.Drawing.Size(319, 246);
            this.webCameraControl1.TabIndex = 21;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.White;
            this.pnlHeader.Controls.Add(this.button1);
            this.pnlHeader.Controls.Add(this.headerControl1);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(343, 71);
            this.pnlHeader.TabIndex = 3;
            // 
            // headerControl1
            // 
            this.headerControl1.BackColor = System.Drawing.Color.Transparent;
            this.headerControl1.Description = "Aqui você pode tirar a foto da pessoa para incluir no cadastro.";
            this.headerControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerControl1.GifAnimated = null;
            this.headerControl1.GifAnimatedX = null;
            this.headerControl1.GifAnimatedY = null;
            this.headerControl1.Image = ((System.Drawing.Image)(resources.GetObject("headerControl1.Image")));
            this.headerControl1.Location = new System.Drawing.Point(0, 0);
            this.headerControl1.Name = "headerControl1";
            this.headerControl1.Size = new System.Drawing.Size(343, 71);
            this.headerControl1.TabIndex = 1;
            this.headerControl1.Title = "Foto da Webcam";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(93, 24);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // DlgWebCamImage2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(343, 377);
            this.Controls.Add(this.pnlInnerControl);
            this.Controls.Add(this.pnlHeader);
            this.Name = "DlgWebCamImage2";
            this.Text = "DlgWebCamImage";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgWebCamImage_FormClosing);
            this.Load += new System.EventHandler(this.DlgWebCamImage_Load);
            this.pnlButtons.ResumeLayout(false);
            this.pnlInnerControl.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
    }
}
