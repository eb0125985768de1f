/*
 * Runs the installer's window. On load it stops unless the user is an administrator and the .NET
 * Release value is at least 393295, then wraps the status list and progress bar in an
 * InstallWithUI. Typing an address decides which buttons show. Login looks the address up on a
 * background task, and Install or Uninstall runs DoWork on its own thread; both post their results
 * back to the UI thread with Invoke. m_lastEmailChecked, together with the installer's m_email and
 * m_orgID fields, is the shared state that decides whether Install is offered.
 */
namespace ServerLessInstaller
{
    using System;
    using System.Data;

    using System.Security;
    using System.Security.Principal;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using System.Diagnostics;
    using Microsoft.Win32;

    public partial class Form1 : Form
    {
        /// <summary>
        /// Created in Form1_Load and used by every handler below.
        /// </summary>
        private InstallWithUI m_installer;
        /// <summary>
        /// Whether the product was found installed at load. It picks the Install or Uninstall
        /// wording, and its negation is passed to DoWork.
        /// </summary>
        private bool m_installed;

        /// <summary>
        /// Trimmed address of the last finished lookup. HandleGreyItems drops the found org
        /// whenever the box no longer matches it.
        /// </summary>
        private string m_lastEmailChecked = "";

        public Form1()
        {
            this.InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Application.Exit asks the message loop to end but does not leave this method, so the
            // setup below still runs after either failed check.
            if (!this.IsUserAdministrator())
            {
                MessageBox.Show("Please run this program as an Administrator.", "Administrative power needed", MessageBoxButtons.OK);
                Application.Exit();
            }

            if (!this.AtleastDotNet46())
            {
                MessageBox.Show("filesure.cloud need the Microsoft .Net Framework version 4.6 or newer." + Environment.NewLine + "We're going to launch a webpage where you can download it.", "Prerequisite needed", MessageBoxButtons.OK);
                Process.Start("https://www.microsoft.com/en-us/download/details.aspx?id=56115");
                Application.Exit();
            }

            // Clears the placeholder text set in the designer.
            this.lblConfigStatus.Text = "";

            this.m_installer = new InstallWithUI(this.lbStatus, this.pbDownload);
            this.m_installed = this.m_installer.FileSureInstalled();
            this.HandleGreyItems();
        }

        private void tbEmail_TextChanged(object sender, EventArgs e)
        {
            this.HandleGreyItems();
        }

        private void HandleGreyItems()
        {
            // Login needs a trimmed address that the core accepts and an installer that has not
            // expired.
            this.bnLookup.Enabled = this.m_installer.IsValidEmail(this.tbEmail.Text.Trim()) && (!this.m_installer.Expired);
            // When the box differs from the last looked-up address, the earlier result is dropped,
            // so Install cannot be offered for an org found under another address.
            if (this.m_lastEmailChecked.CompareTo(this.tbEmail.Text.Trim()) != 0)
            {
                this.lblConfigStatus.Text = "";

                this.m_installer.m_email = "";
                this.m_installer.m_orgID = "";
            }

            // When the product is already installed, only Uninstall is offered and the address
            // panel is hidden.
            if (this.m_installed)
            {
                this.bnInstall.Text = "Uninstall";
                this.bnInstall.Visible = true;

                this.pnLookup.Visible = false;
            }
            else
            {
                this.bnInstall.Text = "Install";
                // Install shows only while m_orgID is non-empty, which the clearing above prevents
                // once the address has been edited.
                this.bnInstall.Visible = !string.IsNullOrEmpty(this.m_installer.m_orgID);
            }
        }

        private void bnLookup_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            bool bFound = false;
            string email = this.tbEmail.Text.Trim();
            // The lookup runs on a thread-pool task. bFound is captured here and read by the
            // continuation after the task ends.
            Task.Factory.StartNew(() => {
                bFound = this.m_installer.LookupEmail(email);
            }).ContinueWith((a) => {
                // The continuation runs off the UI thread, so the cursor, label and list are
                // touched only inside Invoke.
                this.lblConfigStatus.Invoke(new MethodInvoker(() => {
                    Cursor = Cursors.Arrow;
                    if (bFound)
                        this.lblConfigStatus.Text = "Account found.";
                    else
                    {
                        this.lblConfigStatus.Text = "Account not found.";
                        // A failed lookup also clears the earlier status lines.
                        this.lbStatus.Items.Clear();
                    }
                    // Must be set before HandleGreyItems, or the comparison there would clear the
                    // org just found. An address edited during the lookup no longer matches it.
                    this.m_lastEmailChecked = email;
                    this.HandleGreyItems();
                }));
            });
        }

        private void bnInstall_Click(object sender, EventArgs e)
        {
            // Install, Close and Login are locked before the worker starts so a second run cannot
            // overlap it. The log viewer stays available from now on.
            this.bnInstall.Enabled = false;
            this.bnClose.Enabled = false;
            this.bnTroubleShooting.Visible = true;
            this.bnLookup.Enabled = false;
            Thread t = new Thread(() =>
            {
                // True installs when nothing was installed at load; false uninstalls.
                this.m_installer.DoWork(!this.m_installed);                

                // Only Close is re-enabled after DoWork. Install and Login stay disabled for the
                // rest of the session.
                this.bnClose.Invoke(new MethodInvoker(() => {
                    this.bnClose.Enabled = true;
                    this.pbDownload.Visible = false;
                }));
            });

            t.Start();
        }

        private void AddStatusLine(string str)
        {
            // A call from another thread re-enters this method on the UI thread through Invoke,
            // which blocks the caller until the line has been added.
            if (lbStatus.InvokeRequired)
            {
                lbStatus.Invoke(new MethodInvoker(() => {
                    this.AddStatusLine(str);
                }));

                return;
            }

            var i = this.lbStatus.Items.Add(string.Format("{0} - {1}", DateTime.Now, str));
            // Scrolls so the line before the new one is at the top, which keeps the newest item in
            // view.
            lbStatus.TopIndex = (i - 1);
        }

        public bool IsUserAdministrator()
        {
            // Any failure while reading the current identity counts as not an administrator.
            bool isAdmin;
            WindowsIdentity identity = null;
            try
            {
                identity = WindowsIdentity.GetCurrent();

                WindowsPrincipal principal = new WindowsPrincipal(identity);

                isAdmin = principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch (UnauthorizedAccessException)
            {
                isAdmin = false;
            }
            catch (Exception)
            {
                isAdmin = false;
            }

            return isAdmin;
        }

        private void bnTroubleShooting_Click(object sender, EventArgs e)
        {
            TroubleShootingDlg tdlg = new TroubleShootingDlg();
            // The dialog gets m_cloudReg and the status items joined one per line. Because it is
            // modal, the log is a snapshot taken when the button is clicked.
            tdlg.CloudReg = this.m_installer.m_cloudReg;
            string str = "";
            foreach (var l in this.lbStatus.Items)
            {
                str += this.lbStatus.GetItemText(l) + Environment.NewLine;
            }
            tdlg.InstallLog = str;
            tdlg.ShowDialog();
        }

        private void bnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private bool AtleastDotNet46()
        {
            // A missing key or value makes the reader below return 0, which fails this check.
            int releaseKey = this.Get45or451CodeFromRegistry();
            return (releaseKey >= 393295);  //  461308 is 4.7.1, 393295 is 4.6. Intentionally I want only 4.6
        }

        /// <summary>
        /// Checking the version using >= will enable forward compatibility,
        /// however you should always compile your code on newer versions of
        /// the framework to ensure your app works the same.
        /// </summary>
        private int Get45or451CodeFromRegistry()
        {
            try
            {
                // Reads the Release value under the .NET 4 Full setup key in HKLM.
                using (RegistryKey ndpKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full\"))
                {
                    if (ndpKey == null)
                        return 0;

                    // A missing Release value reads as null, which Convert.ToInt32 turns into 0.
                    int releaseKey = Convert.ToInt32(ndpKey.GetValue("Release"));

                    ndpKey.Close();

                    return releaseKey;
                }
            }
            catch (Exception)
            {
                // Any registry error is treated as having no qualifying framework.
                return 0;
            }
        }

        private void llEULA_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("https://product.example/documents/eula.pdf");
        }
    }

    /// <summary>
    /// Binds the install core to the form's controls. The core may call these overrides from worker
    /// threads, so each one moves to the UI thread before touching a control.
    /// </summary>
    class InstallWithUI : WebInstallCore
    {
        private ListBox m_lbStatus;
        private ProgressBar m_pbDownload;

        public InstallWithUI(ListBox lb, ProgressBar pb)
        {
            this.m_lbStatus = lb;
            this.m_pbDownload = pb;
        }

        public override void SetProgress(int percent)
        {
            // Values are wrapped modulo 100 before they reach the bar, so 100 shows as 0 and 150
            // as 50.
            percent %= 100;
            if (m_pbDownload.InvokeRequired)
            {
                m_pbDownload.Invoke(new MethodInvoker(() =>
                {
                    this.SetProgress(percent);
                }));

                return;
            }

            m_pbDownload.Value = percent;
        }

        public override void AddStatusLine(string str)
         {
            if (m_lbStatus.InvokeRequired)
            {
                m_lbStatus.Invoke(new MethodInvoker(() =>
                {
                    this.AddStatusLine(str);
                }));

                return;
            }

            // The base implementation runs first, on the UI thread; then the line is shown with a
            // timestamp.
            base.AddStatusLine(str);

            var i = m_lbStatus.Items.Add(string.Format("{0} - {1}", DateTime.Now, str));
            m_lbStatus.TopIndex = (i - 1);
        }
    }
}
