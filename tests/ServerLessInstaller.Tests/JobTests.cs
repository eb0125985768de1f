/*
 * Tests run the installer's own WebInstallCore against a real local account service, the registry
 * and temporary folders. The AccountService fixture starts the service script once for the class
 * and kills it at the end. InstalledMachine writes an installed-product setup into the registry
 * and a temp folder, and its Dispose puts the registry back as it was. Uninstall tests choose
 * which msiexec runs by putting directories in front of the process PATH. Repo.Path finds files in
 * the checkout by walking up from the test assembly.
 */
namespace ServerLessInstaller.Tests
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using Xunit;

    /// <summary>
    /// One test a job, through the installer's own code. The tests share the registry, so they
    /// stay in this one class and run one after another.
    /// </summary>
    public class JobTests : IClassFixture<AccountService>
    {
        /// <summary>
        /// A known e-mail makes LookupEmail return true, fill m_orgID and m_cloudReg, and log the
        /// e-mail; an unknown one returns false.
        /// </summary>
        [Fact]
        public void LoginFindsARegisteredAccountAndNoOther()
        {
            var installer = new WebInstallCore();
            Assert.True(installer.LookupEmail("alice@example.com"));
            Assert.Equal("{6A1F2C3D-0B4E-4F5A-9C8D-7E6F5A4B3C2D}", installer.m_orgID);
            Assert.Contains("OrganizationID", installer.m_cloudReg);
            Assert.Contains("**** Email: alice@example.com", installer.Status);

            // A second instance is used so nothing left by the first lookup can satisfy the
            // empty-ID check.
            var other = new WebInstallCore();
            Assert.False(other.LookupEmail("nobody@example.com"));
            Assert.Equal("", other.m_orgID);
        }

        [Fact]
        public void InstallStopsAtTheExpiredLicence()
        {
            var installer = new WebInstallCore();
            Assert.True(installer.LookupEmail("bob@example.org"));
            // DoWork(true) installs, and the asserts require the expiry message to come before
            // "Starting install..." is ever logged.
            installer.DoWork(true);
            Assert.StartsWith("Unable to install.  Your license expired on ", installer.Status.Last());
            Assert.DoesNotContain("Starting install...", installer.Status);
        }

        [Fact]
        public void BothFormsOpenWithTheirIcons()
        {
            // Each form is disposed after the check, which reads the icon that the forms designer
            // stores under the "$this.Icon" resource key.
            foreach (var form in new Form[] { new Form1(), new TroubleShootingDlg() })
                using (form)
                    Assert.IsType<Icon>(new ComponentResourceManager(form.GetType()).GetObject("$this.Icon"));

            // On a machine without the FileSure key, the window's check for the product only reads.
            using (new InstalledMachine())
            {
                // The key is deleted inside InstalledMachine, so Dispose's CreateSubKey recreates
                // it and writes its old values back.
                Registry.LocalMachine.DeleteSubKey(InstalledMachine.FileSureKey);
                Assert.False(new WebInstallCore().FileSureInstalled());
                // A null result shows that FileSureInstalled only read the key and did not create
                // it.
                using (var fileSure = Registry.LocalMachine.OpenSubKey(InstalledMachine.FileSureKey))
                    Assert.Null(fileSure);
            }
        }

        [Fact]
        public void UninstallRemovesTheInstalledProduct()
        {
            // The stubs folder goes first, so the tools found there are used ahead of any with the
            // same name on the host.
            var path = Repo.Path("stubs") + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH");
            using (var machine = new InstalledMachine())
            {
                // When msiexec fails, nothing says complete and the package it needs is kept.
                var msiexec = Path.Combine(machine.RootPath, "failing", "msiexec.exe");
                Directory.CreateDirectory(Path.GetDirectoryName(msiexec));
                // The script exits with code 87, which the expected status line must report.
                File.WriteAllText(msiexec, "#!/bin/sh\nexit 87\n");
                // The script has to be executable to run, so these tests need a Unix-like host
                // with sh, chmod, bash and python3.
                Process.Start("chmod", "+x " + msiexec).WaitForExit();
                // PATH is changed for the whole test process, so processes that DoWork starts
                // inherit it and find the failing msiexec first.
                Environment.SetEnvironmentVariable("PATH", Path.GetDirectoryName(msiexec) + Path.PathSeparator + path);
                var installer = new WebInstallCore();
                installer.DoWork(false);

                Assert.Equal("FileSure.cloud uninstall failed. msiexec exit code: 87", installer.Status.Last());
                Assert.True(installer.FileSureInstalled());
            }

            // A fresh InstalledMachine resets the registry and files after the failed run.
            using (var machine = new InstalledMachine())
            {
                // The failing folder is dropped from PATH, so the msiexec in stubs is found first.
                Environment.SetEnvironmentVariable("PATH", path);
                var installer = new WebInstallCore();
                installer.DoWork(false);

                Assert.Equal("Uninstall complete.", installer.Status.Last());
                // A full uninstall removes the push folder, PushSetup.exe, the product
                // registration and the control panel entry.
                Assert.False(Directory.Exists(Path.Combine(machine.RootPath, "push")));
                Assert.False(File.Exists(Path.Combine(machine.RootPath, "PushSetup.exe")));
                Assert.False(installer.FileSureInstalled());
                using (var entry = Registry.LocalMachine.OpenSubKey(InstalledMachine.EntryKey))
                    Assert.Null(entry);
            }
        }

        [Fact]
        public void CommandLineUninstallLogsToConsoleAndFile()
        {
            using (var machine = new InstalledMachine())
            {
                // The working directory is RootPath, so the log file that the run writes ends up
                // in the machine's temp folder.
                var info = new ProcessStartInfo("bash", "\"" + Repo.Path("stubs", "run") + "\" uninstall log")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    WorkingDirectory = machine.RootPath,
                };
                string output;
                using (var run = Process.Start(info))
                {
                    // All output is read before WaitForExit, so a full pipe buffer cannot block
                    // the child while the test waits on it.
                    output = run.StandardOutput.ReadToEnd();
                    run.WaitForExit();
                }

                // Each status line is printed as it comes, then all of them again for the log.
                Assert.Equal(2, output.Split('\n').Count(l => l.Trim() == "Uninstall complete."));
                Assert.Contains("Uninstall complete.", File.ReadAllText(Path.Combine(machine.RootPath, "Webinstall.log")));
            }
        }
    }

    /// <summary>
    /// The account service stand-in in stubs/, running while the tests do.
    /// </summary>
    public sealed class AccountService : IDisposable
    {
        /// <summary>
        /// The service process is shared by every test in JobTests.
        /// </summary>
        private readonly Process process;

        public AccountService()
        {
            var info = new ProcessStartInfo("python3", "\"" + Repo.Path("stubs", "account_service.py") + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            this.process = Process.Start(info);
            // ReadLine blocks until the script prints its first line, so no test queries the
            // service before that.
            this.process.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            // The process is killed and not waited on.
            this.process.Kill();
        }
    }

    /// <summary>
    /// A machine with the product installed: RootPath in the FileSure key pointing at a folder
    /// with the installers and the Push uninstaller, and the FileSure.Cloud control panel entry.
    /// Dispose leaves the registry as it was found, host keys that stubs/run seeds included.
    /// </summary>
    public sealed class InstalledMachine : IDisposable
    {
        // The key that WebInstallUtil reads in a 64-bit process.
        public const string FileSureKey = @"SOFTWARE\Wow6432Node\DorleMex Software\FileSure";
        /// <summary>
        /// Installed programs are listed in the control panel from entries under this key.
        /// </summary>
        public const string EntryKey = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\FileSure.Cloud";
        /// <summary>
        /// This key is never written here; it is only checked so that, if it is absent at the
        /// start, anything that creates it during a test is deleted at Dispose.
        /// </summary>
        private const string DotNetKey = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full";

        /// <summary>
        /// Each instance gets its own new folder, so two machines in one test share no files.
        /// </summary>
        public readonly string RootPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly List<string> newKeys = new List<string>();
        /// <summary>
        /// These are the product key's values before the test, including any earlier RootPath, and
        /// they are restored at Dispose.
        /// </summary>
        private readonly Dictionary<string, object> oldSettings;
        /// <summary>
        /// This stays null when the entry key did not exist beforehand.
        /// </summary>
        private readonly Dictionary<string, object> oldEntry;

        public InstalledMachine()
        {
            // For each key, the shallowest ancestor that does not yet exist is recorded, so
            // Dispose deletes the whole branch the test created. For example, if only the vendor
            // key under Wow6432Node is absent, that vendor key is recorded.
            foreach (var key in new[] { FileSureKey, EntryKey, DotNetKey })
            {
                var missing = FirstMissing(key);
                if (missing != null)
                    this.newKeys.Add(missing);
            }

            using (var entry = Registry.LocalMachine.OpenSubKey(EntryKey))
                this.oldEntry = entry?.GetValueNames().ToDictionary(n => n, n => entry.GetValue(n));
            using (var entry = Registry.LocalMachine.CreateSubKey(EntryKey))
                entry.SetValue("DisplayName", "FileSure.Cloud");
            using (var fileSure = Registry.LocalMachine.CreateSubKey(FileSureKey))
            {
                // The snapshot is taken after CreateSubKey, so it works whether or not the key
                // already existed.
                this.oldSettings = fileSure.GetValueNames().ToDictionary(n => n, n => fileSure.GetValue(n));
                fileSure.SetValue("RootPath", this.RootPath);
            }

            Directory.CreateDirectory(Path.Combine(this.RootPath, "push"));
            File.Copy(Repo.Path("stubs", "push", "unins000.exe"), Path.Combine(this.RootPath, "push", "unins000.exe"));
            File.WriteAllText(Path.Combine(this.RootPath, "FileSureEP.msi"), "");
            File.WriteAllText(Path.Combine(this.RootPath, "PushSetup.exe"), "");
        }

        public void Dispose()
        {
            using (var fileSure = Registry.LocalMachine.CreateSubKey(FileSureKey))
            {
                // Only RootPath is removed; the old values are then written back, so an earlier
                // RootPath returns.
                fileSure.DeleteValue("RootPath", false);
                foreach (var value in this.oldSettings)
                    fileSure.SetValue(value.Key, value.Value);
            }

            // When the entry did not exist before, FirstMissing recorded it, and it is deleted
            // below instead of restored.
            if (this.oldEntry != null)
                using (var entry = Registry.LocalMachine.CreateSubKey(EntryKey))
                    foreach (var value in this.oldEntry)
                        entry.SetValue(value.Key, value.Value);

            // Passing false lets the deletion skip keys the uninstall already removed.
            foreach (var key in this.newKeys)
                Registry.LocalMachine.DeleteSubKeyTree(key, false);
            Directory.Delete(this.RootPath, true);
        }

        /// <summary>
        /// This returns the shortest prefix of the path that is missing under HKLM, or null when
        /// the whole path exists. The loop runs to parts.Length, so the full path is checked last.
        /// </summary>
        private static string FirstMissing(string path)
        {
            var parts = path.Split('\\');
            for (int i = 1; i <= parts.Length; i++)
            {
                var ancestor = string.Join(@"\", parts.Take(i));
                using (var key = Registry.LocalMachine.OpenSubKey(ancestor))
                    if (key == null)
                        return ancestor;
            }

            return null;
        }
    }

    internal static class Repo
    {
        /// <summary>
        /// A path in the project's checkout, found above the test assembly.
        /// </summary>
        public static string Path(params string[] parts)
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Each step moves to the parent folder until one containing stubs is found.
            while (!Directory.Exists(System.IO.Path.Combine(dir.FullName, "stubs")))
                dir = dir.Parent;
            // The parts are joined onto the checkout root, so Repo.Path("stubs", "run") gives
            // root/stubs/run.
            return System.IO.Path.Combine(new[] { dir.FullName }.Concat(parts).ToArray());
        }
    }
}
