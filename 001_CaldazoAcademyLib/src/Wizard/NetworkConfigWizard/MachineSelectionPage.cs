/*
 * Lets the user choose the server address, either from a list built by pinging each host of the
 * local machine's IPv4 /24 subnet or by typing an IP by hand. The constructor keeps the first
 * three octets of the local address, and the discovery button starts a BackgroundWorker that sends
 * one async ping per suffix, 50 ms apart. Each NetworkMachine calls back when its ping and reverse
 * lookup finish, and the results are marshalled to the UI thread with BeginInvoke to fill the list
 * and progress bar. _isRunning and _pingWaitEvent are shared by the UI thread, the worker and the
 * ping callbacks so the scan can be stopped. Forward stops the scan, stores the chosen address in
 * the shared NetworkConfigData and opens a new NetworkTestPage.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.Wizard.NetworkConfigWizard
{
  public class
  MachineSelectionPage : Caldazo.Academy.Lib.Wizard.NetworkConfigWizard.ModelPage
  {
    /// <summary>
    /// Data shared across wizard pages; it must be set before Prior or Forward runs, since both
    /// dereference it.
    /// </summary>
    public NetworkConfigData NetworkConfigData
    {
      get { return this._networkConfigData; }
      set { this._networkConfigData = value; }
    }

       
    private NetworkConfigData _networkConfigData;
    /// <summary>
    /// Lets DoWork stop waiting before its 30 second timeout; it is set by a ping callback or by
    /// CalcelPingWorker.
    /// </summary>
    private AutoResetEvent _pingWaitEvent = new AutoResetEvent(false);
    private BackgroundWorker _pingAllNetworkWorker = new BackgroundWorker();
    private DialogWaitNetworkDiscovery _dlgNetworkDiscovery = null;
    /// <summary>
    /// Holds three octets and a trailing dot, e.g. "192.168.1.", to which the worker appends 1 to
    /// 255; it stays empty if no IPv4 address is found.
    /// </summary>
    private string _thisMachineIncompleteIpAddr;
    /// <summary>
    /// Reapplied to Context.HasForward on every repaint of the user area.
    /// </summary>
    private bool _hasForward = false;

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.PictureBox pictureBox4;
    private System.Windows.Forms.PictureBox pictureBox3;
    private System.Windows.Forms.PictureBox pictureBox2;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.Button btnNetworkDiscovery;
    private System.Windows.Forms.ListBox lbNetworkMachines;
    private System.Windows.Forms.TextBox tbIp;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.RadioButton radioButton1;
    private System.Windows.Forms.RadioButton radioButtonAutomatic;
    private System.Windows.Forms.ProgressBar progressBarHost;

    /// <summary>
    /// Wraps one async ping to a single address and reports completion through the callback given
    /// to Ping.
    /// </summary>
    public
    class NetworkMachine
    {
      private const string UNKNOWN_HOSTNAME = "HOST DESCONHECIDO";
      private string _addr;
      private Ping _ping = new Ping();
      /// <summary>
      /// Stays at the placeholder when the ping fails or the reverse lookup throws.
      /// </summary>
      private string _hostName = UNKNOWN_HOSTNAME;
      private bool _isSuccess;


      public bool IsSuccess
      {
        get { return this._isSuccess; }
      }

      public string IPAddr
      {
        get { return _addr; }
      }
      public string HostName
      {
        get { return _hostName; }
      }

      public
      NetworkMachine(string addr)
      {
        this._ping.PingCompleted += new PingCompletedEventHandler(WhenPingCompleted);
        this._addr = addr;
      }

      public
      void Ping(EventHandler pingResponseCallback)
      {
        this._pingResponseCallback = pingResponseCallback;

        // The timeout is 1.5 minutes, i.e. 90000 ms; an address that does not parse throws here,
        // in the caller's thread.
        this._ping.SendAsync(
          System.Net.IPAddress.Parse(this._addr),
          (int)(TimeSpan.FromMinutes(1.5).TotalMilliseconds),
          null
        );
      }

      private
      EventHandler _pingResponseCallback;

      private
      void WhenPingCompleted(Object sender, PingCompletedEventArgs p)
      {
        // Exceptions are swallowed, but finally still runs the callback, so the worker sees a
        // completion for every ping.
        try
        {
          if (p.Reply.Status == IPStatus.Success)
          {
            this._isSuccess = true;
            // If this lookup throws, _isSuccess is already true, so the host is listed under the
            // placeholder name.
            this._hostName = Dns.GetHostEntry(IPAddress.Parse(this._addr)).HostName;
          }
        }
        catch { }
        finally
        {
          if (this._pingResponseCallback != null)
          {
            this._pingResponseCallback(this, EventArgs.Empty);
          }
        }
      }
    }

    public
    MachineSelectionPage()
    {
      InitializeComponent();

      _thisMachineIncompleteIpAddr = "";
      IPAddress[] hostIPAddrs = Dns.GetHostAddresses(Dns.GetHostName());
      byte[] ipAddrBytes;

      // With several IPv4 addresses, the last one in the list wins because each pass overwrites
      // the prefix.
      foreach (IPAddress hostIPAddr in hostIPAddrs)
      {
        if (hostIPAddr.AddressFamily
          == System.Net.Sockets.AddressFamily.InterNetwork)
        {
          ipAddrBytes = hostIPAddr.GetAddressBytes();
          this._thisMachineIncompleteIpAddr
            = string.Format(
                "{0}.{1}.{2}.",
                ipAddrBytes[0].ToString(),
                ipAddrBytes[1].ToString(),
                ipAddrBytes[2].ToString()
              );
        }
      }

      this._pingAllNetworkWorker.DoWork += new DoWorkEventHandler(_pingAllNetworkWorker_DoWork);
      this._pingAllNetworkWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_pingAllNetworkWorker_RunWorkerCompleted);
      this._pingAllNetworkWorker.ProgressChanged += new ProgressChangedEventHandler(_pingAllNetworkWorker_ProgressChanged);

      // DoWork never reads CancellationPending; stopping relies on _isRunning and _pingWaitEvent.
      this._pingAllNetworkWorker.WorkerReportsProgress = true;
      this._pingAllNetworkWorker.WorkerSupportsCancellation = true;
    }

    public override void Cancel()
    {
     
    }

    public override void
    Prior()
    {
      this.Context.ShowPage(_networkConfigData.WelcomePage, true);
    }

    public override void
    Forward()
    {
      // In automatic mode with nothing selected, Forward does nothing.
      if (radioButtonAutomatic.Checked && lbNetworkMachines.SelectedItem == null)
      {
        return;
      }

      CalcelPingWorker();

     

      if (radioButtonAutomatic.Checked)
      {
        _networkConfigData.ServerAddress = lbNetworkMachines.SelectedItem.ToString().Substring(lbNetworkMachines.SelectedItem.ToString().LastIndexOf(" ") + 1);
      }
      else
      {
        _networkConfigData.ServerAddress = tbIp.Text;
      }

      NetworkTestPage page;

      // A new test page is built on each Forward and stored in the shared data.
      page = new NetworkTestPage();
      page.NetworkConfigData = this._networkConfigData;
      this._networkConfigData.TestPage = page;

      this.Context.ShowPage(
        page,
        false
      );
    }

    /// <summary>
    /// Clearing _isRunning breaks the send loop and stops new list entries, and setting the event
    /// releases DoWork's wait.
    /// </summary>
    private void CalcelPingWorker()
    {
      if (this._pingAllNetworkWorker.IsBusy)
      {
        _isRunning = false;
        _pingWaitEvent.Set();
        this._pingAllNetworkWorker.CancelAsync();
      }
    }

    private void CloseWaitDialog()
    {
      this.btnNetworkDiscovery.Enabled = true;

      if (this._dlgNetworkDiscovery != null)
      {
        this._dlgNetworkDiscovery.Close();

        this._dlgNetworkDiscovery = null;
      }
    }

    private void OpenWaitDialog()
    {
     

      this.btnNetworkDiscovery.Enabled = false;

      this._dlgNetworkDiscovery = new DialogWaitNetworkDiscovery();
      this._dlgNetworkDiscovery.ShowDialog();
    }

    /// <summary>
    /// Reasserts the wizard button states each time the user area paints.
    /// </summary>
    private void pnlUserArea_Paint(object sender, PaintEventArgs e)
    {
      this.Context.HasCancel = true;
      this.Context.HasPrior = true;
      this.Context.HasForward = _hasForward;
      this.Context.HasFinish = false;
    }

    private void btnNetworkDiscovery_Click(object sender, EventArgs e)
    {
      lbNetworkMachines.Items.Clear();

      // While a scan runs, a click clears the list but does not start a new scan.
      if (false == this._pingAllNetworkWorker.IsBusy)
      {
         this._pingAllNetworkWorker.RunWorkerAsync();
      }
    }

    void _pingAllNetworkWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {

    }

    void _pingAllNetworkWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // RunWorkerCompleted may arrive while ping callbacks are still pending; only the bar is
      // hidden.
      this.BeginInvoke(
        new MethodInvoker(() =>
        {
          progressBarHost.Visible = false; 
        })
      );
    }

    bool _isRunning;
    int _pingCounter = 0;
    void _pingAllNetworkWorker_DoWork(object sender, DoWorkEventArgs e)
    {
      this._isRunning = true;
      try
      {
        int progress = 0;
        int progressMax = 255;
        _pingCounter = 255;
        this.BeginInvoke(
          new MethodInvoker(() =>
          {
            progressBarHost.Visible = true;
            progressBarHost.Value = 0;
            progressBarHost.Maximum = _pingCounter;
          })
        );
        // A full sweep sends 255 pings, taking about 12.75 s at 50 ms each.
        for (int ipSuffix = 1; ipSuffix <= progressMax; ipSuffix++)
        {
          if (_isRunning == false)
          {
            break;
          }

          NetworkMachine hostToPing = new NetworkMachine(string.Format("{0}{1}", this._thisMachineIncompleteIpAddr, ipSuffix.ToString()));

          _pingCounter = _pingCounter + 1;
          // Callbacks run off the UI thread and share the captured progress and _pingCounter
          // without locking.
          hostToPing.Ping((x, arg) =>
          {
            _pingCounter = _pingCounter - 1;
            progress++;
            this.BeginInvoke(
              new MethodInvoker(() =>
              {
                ReportProgress(progress, hostToPing);
              })
            );

            if (_pingCounter <= 0)
            {
              _pingWaitEvent.Set();
            }
            
          });

          Thread.Sleep(50);
        }

        // After the last ping is sent, this waits at most 30 s, less than the 90 s ping timeout,
        // so callbacks can still arrive after the worker ends.
        _pingWaitEvent.WaitOne(TimeSpan.FromSeconds(30));
      }
      catch (Exception er)
      {
        e.Result = er;
      }
      this._isRunning = false;
    }

    /// <summary>
    /// Runs on the UI thread; once _isRunning is false, late replies only move the progress bar.
    /// </summary>
    void ReportProgress(int progress, NetworkMachine hostToPing)
    {
      if (_isRunning == true)
      {
        NetworkMachine networkHost = hostToPing as NetworkMachine;


        if (networkHost.IsSuccess)
        {
          string networkHostFormatted = string.Format("{0} - {1}",
            networkHost.HostName,
            networkHost.IPAddr
          );

          this.lbNetworkMachines.Items.Add(networkHostFormatted);
        }


      }
      progressBarHost.Value = progress;
      
    }

    private void UpdateDialogProgress(int progress)
    {
      if (this._dlgNetworkDiscovery != null)
      {
        this._dlgNetworkDiscovery.Progress = progress;
      }
    }

    /// <summary>
    /// Forward is enabled on the first selection and is not disabled again here.
    /// </summary>
    private void lbNetworkMachines_SelectedValueChanged(object sender, EventArgs e)
    {
      if (lbNetworkMachines.SelectedItem != null)
      {
        _hasForward = true;
        Context.HasForward = _hasForward;
      }
    }

    private void lbNetworkMachines_MouseDoubleClick(object sender, MouseEventArgs e)
    {

      if (lbNetworkMachines.SelectedItem != null)
      {
        // Forward also calls CalcelPingWorker, which sets the flag and event as well as
        // cancelling.
        _pingAllNetworkWorker.CancelAsync();
        this.Forward();
      }
      
    }

    /// <summary>
    /// Both radio buttons share this handler, so it runs for the button being checked and for the
    /// one being unchecked.
    /// </summary>
    private void radioButtonAutomatic_CheckedChanged(object sender, EventArgs e)
    {
      lbNetworkMachines.Enabled = radioButtonAutomatic.Checked;
      btnNetworkDiscovery.Enabled = radioButtonAutomatic.Checked;
      tbIp.Enabled = !radioButtonAutomatic.Checked;

      // Manual mode enables Forward even while the IP box is empty.
      if (!radioButtonAutomatic.Checked)
      {
        _hasForward = true;
        Context.HasForward = _hasForward;
      }
      // Any toggle stops a running scan.
      CalcelPingWorker();


    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.pictureBox4 = new System.Windows.Forms.PictureBox();
      this.pictureBox3 = new System.Windows.Forms.PictureBox();
      this.pictureBox2 = new System.Windows.Forms.PictureBox();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.btnNetworkDiscovery = new System.Windows.Forms.Button();
      this.lbNetworkMachines = new System.Windows.Forms.ListBox();
      this.radioButtonAutomatic = new System.Windows.Forms.RadioButton();
      this.radioButton1 = new System.Windows.Forms.RadioButton();
      this.label1 = new System.Windows.Forms.Label();
      this.tbIp = new System.Windows.Forms.TextBox();
      this.progressBarHost = new System.Windows.Forms.ProgressBar();
      this.pnlUserArea.SuspendLayout();
      this.pnlHeader.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.SuspendLayout();
      // 
      // pnlUserArea
      // 
      this.pnlUserArea.Controls.Add(this.progressBarHost);
      this.pnlUserArea.Controls.Add(this.tbIp);
      this.pnlUserArea.Controls.Add(this.label1);
      this.pnlUserArea.Controls.Add(this.radioButton1);
      this.pnlUserArea.Controls.Add(this.radioButtonAutomatic);
      this.pnlUserArea.Controls.Add(this.lbNetworkMachines);
      this.pnlUserArea.Controls.Add(this.btnNetworkDiscovery);
      this.pnlUserArea.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlUserArea_Paint);
      // 
      // pnlHeader
      // 
      this.pnlHeader.Controls.Add(this.pictureBox4);
      this.pnlHeader.Controls.Add(this.pictureBox3);
      this.pnlHeader.Controls.Add(this.pictureBox2);
      this.pnlHeader.Controls.Add(this.pictureBox1);
      this.pnlHeader.Controls.SetChildIndex(this.lblTitle, 0);
      this.pnlHeader.Controls.SetChildIndex(this.lblDescription, 0);
      this.pnlHeader.Controls.SetChildIndex(this.pictureBox1, 0);
      this.pnlHeader.Controls.SetChildIndex(this.pictureBox2, 0);
      this.pnlHeader.Controls.SetChildIndex(this.pictureBox3, 0);
      this.pnlHeader.Controls.SetChildIndex(this.pictureBox4, 0);
      // 
      // lblDescription
      // 
      this.lblDescription.Size = new System.Drawing.Size(327, 36);
      this.lblDescription.Text = "Indique o computador o  que hospeda o banco de dados em sua rede.";
      // 
      // lblTitle
      // 
      this.lblTitle.Size = new System.Drawing.Size(186, 13);
      this.lblTitle.Text = "Seleção do computador na rede";
      // 
      // pictureBox4
      // 
      this.pictureBox4.Image = Caldazo.Academy.Lib.Properties.Resources.stepnonchk04;
      this.pictureBox4.Location = new System.Drawing.Point(502, 3);
      this.pictureBox4.Name = "pictureBox4";
      this.pictureBox4.Size = new System.Drawing.Size(47, 47);
      this.pictureBox4.TabIndex = 6;
      this.pictureBox4.TabStop = false;
      // 
      // pictureBox3
      // 
      this.pictureBox3.Image = Caldazo.Academy.Lib.Properties.Resources.stepnonchk03;
      this.pictureBox3.Location = new System.Drawing.Point(449, 3);
      this.pictureBox3.Name = "pictureBox3";
      this.pictureBox3.Size = new System.Drawing.Size(47, 47);
      this.pictureBox3.TabIndex = 7;
      this.pictureBox3.TabStop = false;
      // 
      // pictureBox2
      // 
      this.pictureBox2.Image = Caldazo.Academy.Lib.Properties.Resources.stepchk02;
      this.pictureBox2.Location = new System.Drawing.Point(396, 3);
      this.pictureBox2.Name = "pictureBox2";
      this.pictureBox2.Size = new System.Drawing.Size(47, 47);
      this.pictureBox2.TabIndex = 5;
      this.pictureBox2.TabStop = false;
      // 
      // pictureBox1
      // 
      this.pictureBox1.Image = Caldazo.Academy.Lib.Properties.Resources.stepchk01;
      this.pictureBox1.Location = new System.Drawing.Point(343, 3);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(47, 47);
      this.pictureBox1.TabIndex = 4;
      this.pictureBox1.TabStop = false;
      // 
      // btnNetworkDiscovery
      // 
      this.btnNetworkDiscovery.Location = new System.Drawing.Point(364, 14);
      this.btnNetworkDiscovery.Name = "btnNetworkDiscovery";
      this.btnNetworkDiscovery.Size = new System.Drawing.Size(175, 23);
      this.btnNetworkDiscovery.TabIndex = 2;
      this.btnNetworkDiscovery.Text = "Pesquisar computadores na rede";
      this.btnNetworkDiscovery.UseVisualStyleBackColor = true;
      this.btnNetworkDiscovery.Click += new System.EventHandler(this.btnNetworkDiscovery_Click);
      // 
      // lbNetworkMachines
      // 
      this.lbNetworkMachines.FormattingEnabled = true;
      this.lbNetworkMachines.Location = new System.Drawing.Point(13, 43);
      this.lbNetworkMachines.Name = "lbNetworkMachines";
      this.lbNetworkMachines.Size = new System.Drawing.Size(526, 134);
      this.lbNetworkMachines.TabIndex = 3;
      this.lbNetworkMachines.SelectedValueChanged += new System.EventHandler(this.lbNetworkMachines_SelectedValueChanged);
      this.lbNetworkMachines.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbNetworkMachines_MouseDoubleClick);
      // 
      // radioButtonAutomatic
      // 
      this.radioButtonAutomatic.AutoSize = true;
      this.radioButtonAutomatic.Checked = true;
      this.radioButtonAutomatic.Location = new System.Drawing.Point(13, 14);
      this.radioButtonAutomatic.Name = "radioButtonAutomatic";
      this.radioButtonAutomatic.Size = new System.Drawing.Size(204, 17);
      this.radioButtonAutomatic.TabIndex = 4;
      this.radioButtonAutomatic.TabStop = true;
      this.radioButtonAutomatic.Text = "Busca automatica de servidor na rede";
      this.radioButtonAutomatic.UseVisualStyleBackColor = true;
      this.radioButtonAutomatic.CheckedChanged += new System.EventHandler(this.radioButtonAutomatic_CheckedChanged);
      // 
      // radioButton1
      // 
      this.radioButton1.AutoSize = true;
      this.radioButton1.Location = new System.Drawing.Point(13, 192);
      this.radioButton1.Name = "radioButton1";
      this.radioButton1.Size = new System.Drawing.Size(125, 17);
      this.radioButton1.TabIndex = 5;
      this.radioButton1.Text = "Configuração manual";
      this.radioButton1.UseVisualStyleBackColor = true;
      this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButtonAutomatic_CheckedChanged);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(30, 216);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(25, 13);
      this.label1.TabIndex = 6;
      this.label1.Text = "Ip : ";
      // 
      // tbIp
      // 
      this.tbIp.Enabled = false;
      this.tbIp.Location = new System.Drawing.Point(58, 212);
      this.tbIp.Name = "tbIp";
      this.tbIp.Size = new System.Drawing.Size(100, 20);
      this.tbIp.TabIndex = 7;
      // 
      // progressBarHost
      // 
      this.progressBarHost.Location = new System.Drawing.Point(13, 176);
      this.progressBarHost.Name = "progressBarHost";
      this.progressBarHost.Size = new System.Drawing.Size(526, 10);
      this.progressBarHost.TabIndex = 8;
      this.progressBarHost.Visible = false;
      // 
      // MachineSelectionPage
      // 
      this.Name = "MachineSelectionPage";
      this.pnlUserArea.ResumeLayout(false);
      this.pnlUserArea.PerformLayout();
      this.pnlHeader.ResumeLayout(false);
      this.pnlHeader.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
