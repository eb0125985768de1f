/*
 * Modal viewer that shows two texts set by the caller, the cloud.reg content and the install log,
 * on separate tabs.
 */
namespace ServerLessInstaller
{
    using System;
    using System.Windows.Forms;

    public partial class TroubleShootingDlg : Form
    {
        public string CloudReg { get; set; }
        public string InstallLog { get; set; }
        public TroubleShootingDlg()
        {
            this.InitializeComponent();
            this.CloudReg = "";
            this.InstallLog = "";
        }

        /// <summary>
        /// Values are copied only at Load, so set both properties before calling ShowDialog.
        /// </summary>
        private void TroubleShootingDlg_Load(object sender, EventArgs e)
        {
            this.tbCloudReg.Text = this.CloudReg;
            this.tbInstallLog.Text = this.InstallLog;
        }
    }
}
