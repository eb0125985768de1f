/*
 * Installs or uninstalls two products for an organization found by email address, and reports
 * every step as a text line in Status. LookupEmail has to run first, because it sets the
 * organization ID, the expiry and the two registry payloads that InstallORama uses. The install
 * imports a registry payload with regedit. Only when the container payload is non-blank does it go
 * on: it downloads a setup executable and an MSI into new temp folders, runs both, copies them and
 * the running program into the install root, and registers an Add/Remove Programs entry. Cleanup
 * then removes the temp copies. The uninstall runs the saved uninstallers under the root path,
 * which is read through WebInstallUtil.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceProcess;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;
using System.Diagnostics;
using System.Security.Principal;
using FSCloudWebAPI;

namespace ServerLessInstaller
{
    public class WebInstallCore
    {
        /// <summary>
        /// Set by a successful LookupEmail from the web API's organization record; the constructor
        /// starts the string fields as empty strings.
        /// </summary>
        public string m_email;
        public string m_orgID;
        public string m_cloudReg;
        /// <summary>
        /// Stays DateTime.MinValue until LookupEmail sets it, and Expired treats that value as "no
        /// expiry".
        /// </summary>
        public DateTime m_expiry;
        /// <summary>
        /// Registry-file text from the database. When it is non-blank, ApplyReg uses it instead of
        /// m_cloudReg.
        /// </summary>
        private string m_databaseReg;
        /// <summary>
        /// Fixed file names used for the temp download and for the copy kept under the install
        /// root. FileSureInstalled and DeleteTheInstallers look for these same names.
        /// </summary>
        private string FILESUREINSTALL =  "FileSureEP.msi";
        private string PUSHINSTALL = "PushSetup.exe";
        /// <summary>
        /// Full temp paths, set only by a download's completion handler when there was no error.
        /// The install steps, SaveTheInstallers and Cleanup read them later.
        /// </summary>
        private string m_fileSureEPPath;
        private string m_fileSurePushPath;


        /// <summary>
        /// For example, an expiry of MinValue returns false even though UtcNow is later, so an
        /// organization with no date can always install.
        /// </summary>
        public bool Expired
        {
            get
            {
                if (m_expiry == DateTime.MinValue)
                    return false;

                return DateTime.UtcNow > m_expiry;
            }
        }
        /// <summary>
        /// Created empty in the constructor. Lines are kept in the order the steps ran.
        /// </summary>
        public List<string> Status { get; set; }

        /// <summary>
        /// When true, both the msiexec install and the msiexec uninstall add /L*V filesure.log,
        /// which writes a verbose log to that relative file name.
        /// </summary>
        public bool WriteInstallLogs { get; set; }
        public WebInstallCore()
        {
            Status = new List<string>();

            m_email = "";
            m_orgID = "";
            m_cloudReg = "";
        }

        /// <summary>
        /// Accepts input only when MailAddress can parse it and the parsed Address equals the input
        /// exactly. So a form with a display name before an address in angle brackets is rejected.
        /// Any parse exception, including for null or empty input, returns false.
        /// </summary>
        public bool IsValidEmail(string email)
        {
            try
            {
                var addr = new MailAddress(email);
                return addr.Address == email;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Succeeds only when the API call succeeds and the record holds a non-empty email. Only
        /// then are all organization fields overwritten; on failure the values from an earlier
        /// lookup stay.
        /// </summary>
        public bool LookupEmail(string emailAddress)
        {
            var info = WebAPI.GetOrgDetails(emailAddress);
            if (info.Success && info.Email != null && info.Email != "")
            {
                m_email = emailAddress;
                m_orgID = info.OrgID;
                m_cloudReg = info.AzureCloudReg;
                m_databaseReg = info.DatabaseReg;
                m_expiry = info.Expiry;
                AddStatusLine(string.Format("**** Email: {0}", m_email));
                AddStatusLine(string.Format("**** OrgID: {0}", info.OrgID));
                AddStatusLine(string.Format("**** Expiry: {0}", info.Expiry));
                // InstallORama uses this same blank test on m_cloudReg to decide whether anything
                // is downloaded and installed.
                AddStatusLine(string.Format("**** Container settings found: {0}", !WebInstallUtil.IsNullOrWhiteSpace(m_cloudReg)));
                AddStatusLine(string.Format("**** Database settings found: {0}", !WebInstallUtil.IsNullOrWhiteSpace(m_databaseReg)));
                return true;
            }
            return false;
        }

        /// <summary>
        /// The MSI copy that SaveTheInstallers leaves under RootPath is the sign of an install.
        /// With no RootPath value, Path.Combine with an empty root gives just the bare file name,
        /// so the check is made relative to the current directory.
        /// </summary>
        public bool FileSureInstalled()
        {
            var rootPath = WebInstallUtil.GetStringValue("RootPath", "");
            return File.Exists(Path.Combine(rootPath, FILESUREINSTALL));
        }
        /// <summary>
        /// Runs synchronously on the calling thread; callers read the outcome from Status.
        /// </summary>
        public void DoWork(bool bInstall = true)
        {
            if (bInstall)
                InstallORama();
            else
                UninstallORama();
        }

        /// <summary>
        /// Order matters. The setup executable's uninstaller in the push folder runs first and is
        /// waited for, then msiexec /x runs on the saved MSI. The saved installers are deleted only
        /// when msiexec returns 0 or 3010, so after a failed uninstall they stay in place.
        /// </summary>
        private void UninstallORama()
        {
            try
            {
                AddStatusLine("Starting uninstall...");

                // When the x86 folder is missing, the text is swapped for the plain Program Files
                // path. Replace only changes a path that contains that exact text.
                var rootPath = WebInstallUtil.GetStringValue("RootPath", @"C:\Program Files (x86)\ByStorm Software\FileSure");
                if (!Directory.Exists(rootPath))
                {
                    //Either the compute is 32 bit or the registry key is broken.
                    rootPath = rootPath.Replace(@"C:\Program Files (x86)", @"C:\Program Files");
                }

                //First uninstall push
                AddStatusLine("Uninstalling FileSure Push");
                var installerPath   = Path.Combine(rootPath, "push", "unins000.exe");
                string cmdLine      = string.Format("\"{0}\"", installerPath);
                AddStatusLine("Launching command line " + cmdLine);

                // The Add/Remove Programs entry is deleted before the uninstaller starts, so it is
                // gone even if a later step fails.
                RemoveControlPanelProgram("FileSure.Cloud");
                // The executable path is passed to Process.Start directly; cmdLine is only logged.
                Process p = Process.Start(installerPath, "/SILENT");
                AddStatusLine("Waiting for FileSure Push uninstall to complete.");
                var bDone = false;
                var numSeconds = 1;
                // Waits on the process 15 seconds at a time and adds one dot per round. For
                // example, the third round logs three dots. The loop ends only when the process
                // exits.
                while (!bDone)
                {
                    var dots = new string('.', numSeconds);
                    numSeconds++;
                    AddStatusLine(string.Format("Uninstall is running...waiting{0}", dots));
                    bDone = p.WaitForExit(15 * 1000);
                }

                //Second, run the FileSure cloud.
                AddStatusLine("Running FileSure Uninstall.");
                // Uninstalls from the MSI copy saved in the root path, not from a fresh download.
                installerPath   = Path.Combine(rootPath, FILESUREINSTALL);
                if (WriteInstallLogs)
                    cmdLine = string.Format(@"/q /x ""{0}"" /L*V filesure.log", installerPath);
                else
                    cmdLine = string.Format(@"/q /x ""{0}"" ", installerPath);
                AddStatusLine("Launching msiexec with command line " + cmdLine);
                p = Process.Start("msiexec.exe", cmdLine);
                AddStatusLine("Waiting for FileSure.cloud uninstall to complete.");
                bDone = false;
                numSeconds = 1;
                while (!bDone)
                {
                    var dots = new string('.', numSeconds);
                    numSeconds++;
                    AddStatusLine(string.Format("Uninstall is running...waiting{0}", dots));
                    bDone = p.WaitForExit(15 * 1000);
                }
                // 3010: uninstalled, a restart is needed.
                if (p.ExitCode != 0 && p.ExitCode != 3010)
                {
                    AddStatusLine("FileSure.cloud uninstall failed. msiexec exit code: " + p.ExitCode);
                    return;
                }

                DeleteTheInstallers();

                AddStatusLine("Uninstall complete.");

            }
            catch (Exception ex)
            {
                // Any exception, such as a missing uninstaller under the root path, ends the
                // uninstall here, and only its message is logged.
                AddStatusLine("Error! " + ex.Message);
            }
        }

        /// <summary>
        /// Steps run in order and each failure stops the rest, except SaveTheInstallers, whose
        /// errors are only logged. With a blank container payload, only the registry import and
        /// Cleanup run.
        /// </summary>
        private void InstallORama()
        {
            if (Expired)
            {
                AddStatusLine("Unable to install.  Your license expired on " + m_expiry.ToLongDateString());
                return;
            }

            AddStatusLine("Starting install...");

            // The registry import runs before any RootPath lookup below, so those lookups see
            // whatever the imported file wrote.
            if (!ApplyReg())
            {
                AddStatusLine("Stopping due to error!");
                return;
            }

            if (!WebInstallUtil.IsNullOrWhiteSpace(m_cloudReg))
            {
                if (!DownloadFileSurePush())
                {
                    AddStatusLine("Stopping due to error!");
                    return;
                }

                // The setup executable is installed before the MSI is downloaded.
                if (!InstallFileSurePush())
                {
                    AddStatusLine("Stopping due to error!");
                    return;
                }
                    
                if (!DownloadFileSureEP())
                {
                    AddStatusLine("Stopping due to error!");
                    return;
                }
                AddStatusLine("Saving the installers.");
                // Runs after both downloads and before the MSI install, so both temp paths are
                // already set when it copies them.
                SaveTheInstallers();

                if (!InstallFileSureEP())
                {
                    AddStatusLine("Stopping due to error!");
                    return;
                }

                // Argument zero is taken as the running installer's path. Its file name under the
                // root path matches the copy SaveTheInstallers made, and it serves as both the
                // display icon and the uninstall command.
                var appName = Environment.GetCommandLineArgs()[0];
                var rootPath = WebInstallUtil.GetStringValue("RootPath", @"C:\Program Files (x86)\ByStorm Software\FileSure");
                if (!Directory.Exists(rootPath))
                {
                    //Either the compute is 32 bit or the registry key is broken.
                    rootPath = rootPath.Replace(@"C:\Program Files (x86)", @"C:\Program Files");
                }
                appName = Path.Combine(rootPath, Path.GetFileName(appName));

                // RegisterControlPanelProgram rethrows registry errors, and this method does not
                // catch them.
                RegisterControlPanelProgram("FileSure.Cloud", rootPath, appName, appName);
            }

            // Cleanup returns true even after an error, so this branch does not stop the run.
            if (!Cleanup())
            {
                AddStatusLine("Stopping due to error!");
                return;
            }

            AddStatusLine("Completed!");
        }

        /// <summary>
        /// Writes the chosen payload to filesure.reg in a new GUID-named temp folder, imports it
        /// silently with regedit /s, waits, then deletes the file and the folder. The regedit exit
        /// code is only logged, so a failed import still returns true. Only an exception from
        /// writing, starting or deleting returns false.
        /// </summary>
        private bool ApplyReg()
        {
            try
            {
                var regFile = "filesure.reg";
                string tempPath = Path.GetTempPath();
                Guid guid = Guid.NewGuid();
                string directoryPath = Path.Combine(tempPath, guid.ToString());
                Directory.CreateDirectory(directoryPath);
                var regInstallPath = Path.Combine(directoryPath, regFile);
                AddStatusLine("Building " + regInstallPath);
                // The database payload wins whenever it is non-blank.
                if (!WebInstallUtil.IsNullOrWhiteSpace(m_databaseReg))
                {
                    AddStatusLine("Using settings from database");
                    File.WriteAllText(regInstallPath, m_databaseReg);
                }
                else
                {
                    AddStatusLine("Using settings from container");
                    File.WriteAllText(regInstallPath, m_cloudReg);
                }
                    
                AddStatusLine("Running command: regedit.exe / s " + regInstallPath);
                var p = Process.Start("regedit.exe", "/s \"" + regInstallPath + "\"");
                p.WaitForExit();
                AddStatusLine(string.Format("Process.Start result: {0}", p.ExitCode));
                AddStatusLine(string.Format("Deleting : {0}", regInstallPath));
                File.Delete(regInstallPath);
                AddStatusLine(string.Format("Removing : {0}", directoryPath));
                Directory.Delete(directoryPath);
                return true;
            }
            catch (Exception ex)
            {
                AddStatusLine(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Uses the Wow6432Node path when the process is 64-bit on Windows major version 5 or
        /// later; otherwise it uses the plain SOFTWARE path.
        /// </summary>
        private static String DorleMexKeyName()
        {
            String strRes = "";

            if (Environment.OSVersion.Version.Major >= 5 && Environment.Is64BitProcess)
            {
                strRes = @"SOFTWARE\Wow6432Node\DorleMex Software";
            }
            else
            {
                strRes = @"SOFTWARE\DorleMex Software";
            }
            return strRes;
        }

        /// <summary>
        /// Strips braces and lowercases the organization ID before writing it, so {ABC-1} becomes
        /// abc-1. It uses CreateSubKey, so missing keys are created.
        /// </summary>
        private bool UpdateRegistry()
        {
            AddStatusLine("Setting Organization ID...");
            try
            {
                var dorlemexKey = Registry.LocalMachine.CreateSubKey(DorleMexKeyName());
                var fileSureKey = dorlemexKey.CreateSubKey("FileSure");
                var orgID  = m_orgID.Replace("{", "");
                      orgID = orgID.Replace("}", "").ToLower();
                fileSureKey.SetValue("OrganizationID", orgID);
                dorlemexKey.Close();
                return true;
            }
            catch (Exception ex)
            {
                AddStatusLine(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Called from WebClient's progress event with a percent value from 0 to 100. The base
        /// version writes it to the console, and a subclass can override it.
        /// </summary>
        public virtual void SetProgress(int percent)
        {
            Console.WriteLine(percent);
        }

        /// <summary>
        /// Starts an asynchronous WebClient download into a new GUID temp folder, then polls every
        /// 500 ms until the completion handler sets the done flag. The success flag and
        /// m_fileSureEPPath are set only when the completion event has no error.
        /// </summary>
        private bool DownloadFileSureEP()
        {
            try
            {
                AddStatusLine("Starting FileSure.cloud download...");
                var bDownloadComplete = false;
                var tempPath    = Path.GetTempPath();
                var guid        = Guid.NewGuid();
                var workingDir  = Path.Combine(tempPath, guid.ToString());
                Directory.CreateDirectory(workingDir);
                var outPath     = Path.Combine(workingDir, FILESUREINSTALL);
                
                var wc          = new WebClient();
                wc.DownloadProgressChanged+= ((obj,e1) => 
                {
                  
                        SetProgress(e1.ProgressPercentage);                    
                   
                }) ;
                var bDownloadSucceeded = false;    
                wc.DownloadFileCompleted += ((obj, e1) =>
                {
                    // On error the done flag is set but the success flag is not, so the method
                    // returns false and the path field stays unset.
                    if (e1.Error != null)
                    {
                        AddStatusLine(e1.Error.Message);
                        bDownloadComplete = true;
                        return;
                    }
                    bDownloadSucceeded = true;
                    AddStatusLine("FileSure.cloud download complete. Path: " + outPath);
                    m_fileSureEPPath = outPath;
                    bDownloadComplete = true;
                });
                bDownloadComplete = false;

                var downloadLink = "https://asp.example/binaries/filesureEP.msi";
                wc.DownloadFileAsync(new Uri(downloadLink), outPath);
              
                while (!bDownloadComplete) Thread.Sleep(500);
                wc.Dispose();
                return bDownloadSucceeded;

            }
            catch (Exception ex)
            {
                AddStatusLine("FileSure.cloud download failed!");
                AddStatusLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Same pattern as DownloadFileSureEP, but it saves the setup executable and sets
        /// m_fileSurePushPath.
        /// </summary>
        private bool DownloadFileSurePush()
        {
            try
            {
                AddStatusLine("Starting FileSure Push download...");
                var bDownloadComplete = false;
                var tempPath = Path.GetTempPath();
                var guid = Guid.NewGuid();
                var workingDir = Path.Combine(tempPath, guid.ToString());
                Directory.CreateDirectory(workingDir);
                var outPath = Path.Combine(workingDir, PUSHINSTALL);

                var wc = new WebClient();
                wc.DownloadProgressChanged += ((obj, e1) =>
                {
                    SetProgress(e1.ProgressPercentage);

                });
                var bDownloadSucceeded = false;
                wc.DownloadFileCompleted += ((obj, e1) =>
                {
                    if (e1.Error != null)
                    {
                        AddStatusLine(e1.Error.Message);
                        bDownloadComplete = true;
                        return;
                    }
                    bDownloadSucceeded = true;
                    AddStatusLine("FileSure Push download complete.");
                    m_fileSurePushPath = outPath;
                    bDownloadComplete = true;
                });
                bDownloadComplete = false;
                string downloadLink = "https://asp.example/binaries/PushSetup.exe";

                AddStatusLine("Downloading FileSure Push from " + downloadLink);
                wc.DownloadFileAsync(new Uri(downloadLink), outPath);
                
                while (!bDownloadComplete) Thread.Sleep(500);
                wc.Dispose();
                return bDownloadSucceeded;

            }
            catch (Exception ex)
            {
                AddStatusLine("FileSure Push download failed!");
                AddStatusLine(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Runs msiexec /i quietly and stops waiting at whichever comes first: msiexec exits, or
        /// the named service exists and reaches Running.
        /// </summary>
        private bool InstallFileSureEP()
        {
            AddStatusLine("Starting FileSure.cloud install...");
            try
            {
                var cmdLine = "";
                if (WriteInstallLogs)
                    cmdLine = string.Format(@"/q /i ""{0}"" /L*V filesure.log", m_fileSureEPPath);
                else
                    cmdLine = string.Format(@"/q /i ""{0}"" ", m_fileSureEPPath);

                AddStatusLine("Launching msiexec with command line " + cmdLine);
                Process p = Process.Start("msiexec.exe", cmdLine);
                AddStatusLine("Waiting for FileSure.cloud install to complete.");
                var bDone = false;
                var numSeconds = 1;

                // One controller is reused for every poll. WaitForStatus is called only after
                // GetServices has found the service by a case-insensitive name match.
                var service = new
                  ServiceController();

                service.ServiceName = "Soxaudit";
                var bServiceRunning = false;
                while (!bDone && !bServiceRunning)
                {
                    //Go look to see if the service is running.  If it is, we consider it installed.  Windows is screwy and sometimes MSI calls take a while to unwind
                    var foundService = ServiceController.GetServices().FirstOrDefault(svr => svr.ServiceName.ToLower() == "soxaudit".ToLower());
                    if(foundService != null)
                    {
                        try
                        {
                            // Waits at most one second for Running. A timeout leaves
                            // bServiceRunning false, and the loop goes on to another 15-second
                            // wait on msiexec.
                            service.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, 1));
                            bServiceRunning = true;
                        }
                        catch (System.ComponentModel.InvalidEnumArgumentException)
                        {
                            ;
                        }
                        catch (System.ServiceProcess.TimeoutException)
                        {
                            ;
                        }
                    }
                    if (!bServiceRunning)
                    {
                        var dots = new string('.', numSeconds);
                        numSeconds++;
                        AddStatusLine(string.Format("Install is running...waiting{0}", dots));
                        bDone = p.WaitForExit(15 * 1000);
                    }
                }
                // 3010: installed, a restart is needed.
                if (bDone && p.ExitCode != 0 && p.ExitCode != 3010)
                {
                    AddStatusLine("FileSure.cloud install...failed");
                    AddStatusLine("msiexec exit code: " + p.ExitCode);
                    return false;
                }
                // Reached after exit code 0 or 3010, and also when the service came up before
                // msiexec exited, in which case no exit code was checked.
                AddStatusLine("FileSure.cloud install...completed");
                return true;
            }
            catch (Exception ex)
            {
                AddStatusLine("FileSure.cloud install...failed");
                AddStatusLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Waits with no timeout and ignores the exit code, so only a failure to start the process
        /// counts as a failure.
        /// </summary>
        private bool InstallFileSurePush()
        {
            AddStatusLine("Starting FileSure Push install...");
            try
            {
                Process p = Process.Start(m_fileSurePushPath, "/SILENT");
                p.WaitForExit();
                AddStatusLine("FileSure for Push install...completed");
                return true;
            }
            catch (Exception ex)
            {
                AddStatusLine("FileSure for Push install...failed");
                AddStatusLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Copies the running program and both downloaded installers into the install root,
        /// overwriting any existing copies. The MSI copy is what FileSureInstalled and the
        /// uninstall use later. The first failed copy skips the rest, and the error is only logged.
        /// </summary>
        private void SaveTheInstallers()
        {
            try
            {
                var rootPath = WebInstallUtil.GetStringValue("RootPath", @"C:\Program Files (x86)\ByStorm Software\FileSure");
                if (!Directory.Exists(rootPath))
                {
                    //Either the compute is 32 bit or the registry key is broken.
                    rootPath = rootPath.Replace(@"C:\Program Files (x86)", @"C:\Program Files");
                }

                AddStatusLine("Copying WebInstaller");
                var appName     = Environment.GetCommandLineArgs()[0];
                var destName    = Path.Combine(rootPath, Path.GetFileName(appName));
                File.Copy(appName, destName, true);

                AddStatusLine("Copying FileSure installer");
                destName = Path.Combine(rootPath, Path.GetFileName(m_fileSureEPPath));
                File.Copy(m_fileSureEPPath, destName, true);

                AddStatusLine("Copying FileSure Push Installer");
                destName = Path.Combine(rootPath, Path.GetFileName(m_fileSurePushPath));
                File.Copy(m_fileSurePushPath, destName, true);
            }
            catch (Exception ex)
            {
                AddStatusLine("Error copying installer!");
                AddStatusLine(ex.Message);
            }
        }

        /// <summary>
        /// Deletes only the two installer copies, by their fixed names. The copied program stays in
        /// place.
        /// </summary>
        private void DeleteTheInstallers()
        {
            try {

                var rootPath = WebInstallUtil.GetStringValue("RootPath", @"C:\Program Files (x86)\ByStorm Software\FileSure");
                if (!Directory.Exists(rootPath))
                {
                    //Either the compute is 32 bit or the registry key is broken.
                    rootPath = rootPath.Replace(@"C:\Program Files (x86)", @"C:\Program Files");
                }

                AddStatusLine("Deleteing FileSure installer");
               
                var destName = Path.Combine(rootPath, FILESUREINSTALL);
                if(File.Exists(destName))
                    File.Delete(destName);

                AddStatusLine("Deleteing Push installer");
                destName = Path.Combine(rootPath, PUSHINSTALL);
                if(File.Exists(destName))
                    File.Delete(destName);
            }
            catch (Exception ex)
            {
                AddStatusLine("Error deleting installer!");
                AddStatusLine(ex.Message);
            }
        }

        /// <summary>
        /// Deletes each temp file, then its GUID folder. A non-recursive Directory.Delete needs the
        /// folder to be empty, which holds because each folder got only its one download. An
        /// exception skips the remaining deletes, and the method returns true either way.
        /// </summary>
        private bool Cleanup()
        {
            try
            {
                AddStatusLine("Deleting FileSure.cloud install");
                File.Delete(m_fileSureEPPath);
                AddStatusLine("Removing FileSure.cloud folder");
                Directory.Delete(Path.GetDirectoryName(m_fileSureEPPath));

                AddStatusLine("Deleting FileSure Push install");
                File.Delete(m_fileSurePushPath);
                AddStatusLine("Removing FileSure Push folder");
                Directory.Delete(Path.GetDirectoryName(m_fileSurePushPath));
            }
            catch (Exception ex)
            {
                AddStatusLine("Error Cleaning up!");
                AddStatusLine(ex.Message);
            }
            return true;
        }

        /// <summary>
        /// Virtual, so a subclass can show lines as they arrive. The base version only appends to
        /// Status.
        /// </summary>
        public virtual void AddStatusLine(string str)
        {
            Status.Add(str);
        }

        /// <summary>
        /// Creates or opens the named subkey under the HKLM Uninstall key and writes the values
        /// that Add/Remove Programs shows. InstallLocation and UninstallString are stored as
        /// expandable strings. Any registry exception goes back to the caller.
        /// </summary>
        public static void RegisterControlPanelProgram(string appName, string installLocation, string displayicon, string uninstallString)
        {
            try {
                string uninstallPath = @"Software\Microsoft\Windows\CurrentVersion\Uninstall";
                var controlPanelPath = Registry.LocalMachine.OpenSubKey(uninstallPath, true);
                var controlPanelApp = controlPanelPath.CreateSubKey(appName);
                controlPanelApp.SetValue("DisplayName",     appName,                        RegistryValueKind.String);
                controlPanelApp.SetValue("Publisher",       "Sample Publisher",             RegistryValueKind.String);
                controlPanelApp.SetValue("InstallLocation", installLocation,                RegistryValueKind.ExpandString);
                controlPanelApp.SetValue("DisplayIcon",     displayicon,                    RegistryValueKind.String);
                controlPanelApp.SetValue("UninstallString", uninstallString,                RegistryValueKind.ExpandString);
                controlPanelApp.SetValue("DisplayVersion",  "v1.0",                         RegistryValueKind.String);
                controlPanelApp.Close();
                controlPanelPath.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Deletes the entry only when it exists, so a missing entry is not an error. DeleteSubKey
        /// fails if the entry has child keys.
        /// </summary>
        public static void RemoveControlPanelProgram(string applicationName)
        {
            string uninstallPath        = @"Software\Microsoft\Windows\CurrentVersion\Uninstall";
            var controlPanelPath        = Registry.LocalMachine.OpenSubKey(uninstallPath, true);
            var controlPanelAppPath     = controlPanelPath.OpenSubKey(applicationName);
            if (controlPanelAppPath != null)
                controlPanelPath.DeleteSubKey(applicationName);
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of the value and returns 64 lowercase hex characters, two per
        /// byte. For example, byte 0x0A becomes 0a.
        /// </summary>
        public static string sha256_hash(string value)
        {
            StringBuilder Sb = new StringBuilder();

            using (SHA256 hash = SHA256.Create())
            {
                Encoding enc = Encoding.UTF8;
                byte[] result = hash.ComputeHash(enc.GetBytes(value));

                foreach (byte b in result)
                    Sb.Append(b.ToString("x2"));
            }

            return Sb.ToString();
        }

        /// <summary>
        /// Checks whether the current Windows identity is in the built-in Administrators role. Any
        /// exception returns false.
        /// </summary>
        public bool IsUserAdministrator()
        {
            try
            {
                //get the currently logged on user
                WindowsIdentity user = WindowsIdentity.GetCurrent();
                WindowsPrincipal principal = new WindowsPrincipal(user);
                return principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

    }
}
