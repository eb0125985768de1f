namespace ServerLessInstaller
{
partial class Form1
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerLessInstaller.Form1));
            this.tbEmail = new System.Windows.Forms.TextBox();
            this.bnLookup = new System.Windows.Forms.Button();
            this.lblConfigStatus = new System.Windows.Forms.Label();
            this.bnInstall = new System.Windows.Forms.Button();
            this.pbDownload = new System.Windows.Forms.ProgressBar();
            this.pnLookup = new System.Windows.Forms.Panel();
            this.llEULA = new System.Windows.Forms.LinkLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.bnClose = new System.Windows.Forms.Button();
            this.bnTroubleShooting = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbStatus = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pnLookup.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbEmail
            // 
            this.tbEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbEmail.Location = new System.Drawing.Point(5, 25);
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.Size = new System.Drawing.Size(375, 20);
            this.tbEmail.TabIndex = 0;
            this.tbEmail.TextChanged += new System.EventHandler(this.tbEmail_TextChanged);
            // 
            // bnLookup
            // 
            this.bnLookup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bnLookup.Location = new System.Drawing.Point(386, 24);
            this.bnLookup.Name = "bnLookup";
            this.bnLookup.Size = new System.Drawing.Size(105, 23);
            this.bnLookup.TabIndex = 1;
            this.bnLookup.Text = "Login";
            this.bnLookup.UseVisualStyleBackColor = true;
            this.bnLookup.Click += new System.EventHandler(this.bnLookup_Click);
            // 
            // lblConfigStatus
            // 
            this.lblConfigStatus.AutoSize = true;
            this.lblConfigStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfigStatus.Location = new System.Drawing.Point(7, 48);
            this.lblConfigStatus.Name = "lblConfigStatus";
            this.lblConfigStatus.Size = new System.Drawing.Size(283, 13);
            this.lblConfigStatus.TabIndex = 3;
            this.lblConfigStatus.Text = "this is a string just so I can see it in the designer";
            // 
            // bnInstall
            // 
            this.bnInstall.Location = new System.Drawing.Point(7, 5);
            this.bnInstall.Name = "bnInstall";
            this.bnInstall.Size = new System.Drawing.Size(158, 24);
            this.bnInstall.TabIndex = 3;
            this.bnInstall.Text = "Install FileSure.cloud";
            this.bnInstall.UseVisualStyleBackColor = true;
            this.bnInstall.Click += new System.EventHandler(this.bnInstall_Click);
            // 
            // pbDownload
            // 
            this.pbDownload.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pbDownload.Location = new System.Drawing.Point(0, 512);
            this.pbDownload.Name = "pbDownload";
            this.pbDownload.Size = new System.Drawing.Size(496, 23);
            this.pbDownload.TabIndex = 5;
            // 
            // pnLookup
            // 
            this.pnLookup.Controls.Add(this.llEULA);
            this.pnLookup.Controls.Add(this.label3);
            this.pnLookup.Controls.Add(this.lblConfigStatus);
            this.pnLookup.Controls.Add(this.tbEmail);
            this.pnLookup.Controls.Add(this.bnLookup);
            this.pnLookup.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnLookup.Location = new System.Drawing.Point(0, 0);
            this.pnLookup.Name = "pnLookup";
            this.pnLookup.Size = new System.Drawing.Size(496, 67);
            this.pnLookup.TabIndex = 6;
            // 
            // llEULA
            // 
            this.llEULA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.llEULA.AutoSize = true;
            this.llEULA.Location = new System.Drawing.Point(344, 6);
            this.llEULA.Name = "llEULA";
            this.llEULA.Size = new System.Drawing.Size(143, 13);
            this.llEULA.TabIndex = 8;
            this.llEULA.TabStop = true;
            this.llEULA.Text = "Terms and Conditions of Use";
            this.llEULA.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llEULA_LinkClicked);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(5, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(276, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Enter the email you registered at FileSure.cloud";
            // 
            // bnClose
            // 
            this.bnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnClose.Location = new System.Drawing.Point(386, 5);
            this.bnClose.Name = "bnClose";
            this.bnClose.Size = new System.Drawing.Size(105, 24);
            this.bnClose.TabIndex = 2;
            this.bnClose.Text = "Close";
            this.bnClose.UseVisualStyleBackColor = true;
            this.bnClose.Click += new System.EventHandler(this.bnClose_Click);
            // 
            // bnTroubleShooting
            // 
            this.bnTroubleShooting.Location = new System.Drawing.Point(171, 5);
            this.bnTroubleShooting.Name = "bnTroubleShooting";
            this.bnTroubleShooting.Size = new System.Drawing.Size(119, 24);
            this.bnTroubleShooting.TabIndex = 4;
            this.bnTroubleShooting.Text = "View Install Log";
            this.bnTroubleShooting.UseVisualStyleBackColor = true;
            this.bnTroubleShooting.Visible = false;
            this.bnTroubleShooting.Click += new System.EventHandler(this.bnTroubleShooting_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lbStatus);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 101);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(496, 411);
            this.panel2.TabIndex = 7;
            // 
            // lbStatus
            // 
            this.lbStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbStatus.FormattingEnabled = true;
            this.lbStatus.Location = new System.Drawing.Point(0, 13);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(496, 398);
            this.lbStatus.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(496, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Status";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.bnClose);
            this.panel3.Controls.Add(this.bnTroubleShooting);
            this.panel3.Controls.Add(this.bnInstall);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 67);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(496, 34);
            this.panel3.TabIndex = 8;
            // 
            // Form1
            // 
            this.AcceptButton = this.bnLookup;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.bnClose;
            this.ClientSize = new System.Drawing.Size(496, 535);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.pnLookup);
            this.Controls.Add(this.pbDownload);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(500, 429);
            this.Name = "Form1";
            this.Text = "FileSure.cloud Installer";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.pnLookup.ResumeLayout(false);
            this.pnLookup.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.TextBox tbEmail;
    private System.Windows.Forms.Label lblConfigStatus;
    private System.Windows.Forms.Button bnLookup;
    private System.Windows.Forms.Button bnInstall;
    private System.Windows.Forms.ProgressBar pbDownload;
    private System.Windows.Forms.Panel pnLookup;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.ListBox lbStatus;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Button bnTroubleShooting;
    private System.Windows.Forms.Button bnClose;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Panel panel3;
    private System.Windows.Forms.LinkLabel llEULA;
}
}
