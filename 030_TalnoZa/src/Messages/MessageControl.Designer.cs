namespace TalnoZa.Messages
{
  partial class MessageControl
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.tmrMotion = new System.Windows.Forms.Timer(this.components);
      this.ctxMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.fecharToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ctxMenu.SuspendLayout();
      this.SuspendLayout();
      // 
      // tmrMotion
      // 
      this.tmrMotion.Interval = 20;
      this.tmrMotion.Tick += new System.EventHandler(this.tmrMotion_Tick);
      // 
      // ctxMenu
      // 
      this.ctxMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fecharToolStripMenuItem});
      this.ctxMenu.Name = "ctxMenu";
      this.ctxMenu.Size = new System.Drawing.Size(153, 48);
      // 
      // fecharToolStripMenuItem
      // 
      this.fecharToolStripMenuItem.Name = "fecharToolStripMenuItem";
      this.fecharToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
      this.fecharToolStripMenuItem.Text = "Fechar";
      this.fecharToolStripMenuItem.Click += new System.EventHandler(this.fecharToolStripMenuItem_Click);
      // 
      // MessageControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = "MessageControl";
      this.Size = new System.Drawing.Size(504, 70);
      this.ctxMenu.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    private System.Windows.Forms.Timer tmrMotion;
    private System.Windows.Forms.ContextMenuStrip ctxMenu;
    private System.Windows.Forms.ToolStripMenuItem fecharToolStripMenuItem;
  }
}
