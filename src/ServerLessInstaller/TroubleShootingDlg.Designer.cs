namespace ServerLessInstaller
{
    partial class TroubleShootingDlg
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerLessInstaller.TroubleShootingDlg));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpCloudReg = new System.Windows.Forms.TabPage();
            this.tbCloudReg = new System.Windows.Forms.TextBox();
            this.tpInstalllog = new System.Windows.Forms.TabPage();
            this.tbInstallLog = new System.Windows.Forms.TextBox();
            this.tabControl1.SuspendLayout();
            this.tpCloudReg.SuspendLayout();
            this.tpInstalllog.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpCloudReg);
            this.tabControl1.Controls.Add(this.tpInstalllog);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(650, 519);
            this.tabControl1.TabIndex = 0;
            // 
            // tpCloudReg
            // 
            this.tpCloudReg.Controls.Add(this.tbCloudReg);
            this.tpCloudReg.Location = new System.Drawing.Point(4, 22);
            this.tpCloudReg.Name = "tpCloudReg";
            this.tpCloudReg.Padding = new System.Windows.Forms.Padding(3);
            this.tpCloudReg.Size = new System.Drawing.Size(642, 493);
            this.tpCloudReg.TabIndex = 0;
            this.tpCloudReg.Text = "cloud.reg";
            this.tpCloudReg.UseVisualStyleBackColor = true;
            // 
            // tbCloudReg
            // 
            this.tbCloudReg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbCloudReg.Location = new System.Drawing.Point(3, 3);
            this.tbCloudReg.Multiline = true;
            this.tbCloudReg.Name = "tbCloudReg";
            this.tbCloudReg.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbCloudReg.Size = new System.Drawing.Size(636, 487);
            this.tbCloudReg.TabIndex = 0;
            // 
            // tpInstalllog
            // 
            this.tpInstalllog.Controls.Add(this.tbInstallLog);
            this.tpInstalllog.Location = new System.Drawing.Point(4, 22);
            this.tpInstalllog.Name = "tpInstalllog";
            this.tpInstalllog.Size = new System.Drawing.Size(642, 493);
            this.tpInstalllog.TabIndex = 1;
            this.tpInstalllog.Text = "Install log";
            this.tpInstalllog.UseVisualStyleBackColor = true;
            // 
            // tbInstallLog
            // 
            this.tbInstallLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbInstallLog.Location = new System.Drawing.Point(0, 0);
            this.tbInstallLog.Multiline = true;
            this.tbInstallLog.Name = "tbInstallLog";
            this.tbInstallLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbInstallLog.Size = new System.Drawing.Size(642, 493);
            this.tbInstallLog.TabIndex = 1;
            // 
            // TroubleShootingDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(650, 519);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TroubleShootingDlg";
            this.Text = "Troubleshooting";
            this.Load += new System.EventHandler(this.TroubleShootingDlg_Load);
            this.tabControl1.ResumeLayout(false);
            this.tpCloudReg.ResumeLayout(false);
            this.tpCloudReg.PerformLayout();
            this.tpInstalllog.ResumeLayout(false);
            this.tpInstalllog.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpCloudReg;
        private System.Windows.Forms.TextBox tbCloudReg;
        private System.Windows.Forms.TabPage tpInstalllog;
        private System.Windows.Forms.TextBox tbInstallLog;
    }
}
