/*
 * Starts the installer either as the window, when there are no arguments, or as a console run
 * driven by its arguments, and allows only one instance through a named mutex. The console path
 * attaches to the parent's console and takes the address, uninstall and log flags from the
 * arguments. It then runs the core and can save its status lines to a file.
 */
namespace ServerLessInstaller
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.IO;

    static class Program
    {
        public class CommandLineInstall : WebInstallCore
        {
            const int ATTACH_PARENT_PROCESS = -1;

            [DllImport("kernel32.dll")]
            static extern bool AttachConsole(int dwProcessId);


            public CommandLineInstall()
            {
                // Attaching to the launching process's console lets Console.WriteLine output
                // appear in the command prompt that started this windowed program.
                AttachConsole(ATTACH_PARENT_PROCESS);
            }

            public override void AddStatusLine(string str)
            {
                base.AddStatusLine(str);
                Console.WriteLine(str);
            }
        }

        /// <summary>
        /// The first process creates the mutex already owned. A later instance finds it owned
        /// elsewhere, so its zero-timeout WaitOne returns false.
        /// </summary>
        static Mutex mutex = new Mutex(true, "{8F6F0AC4-B9A1-45fd-A8CF-72F04E6BDE8F}");

        [STAThread]
        static void Main(string[] args)
        {
            if (mutex.WaitOne(TimeSpan.Zero, true))
            {
                Run(args);
                return;
            }

            MessageBox.Show("FileSure.cloud installer is already running.");
        }

        static void Run(string[] args)
        {
            if (args.Length == 0)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Form1());
            }
            else
            {
                WebInstallCore installer = new CommandLineInstall();
                // args[0] is the default address, and any argument containing @ replaces it, with
                // the last one winning. For the arguments uninstall log, email stays uninstall,
                // but only the uninstall path runs.
                string email = args[0];
                bool bShouldUninstall = false;
                bool bShouldLogToFile = false;
                foreach (var s in args)
                {
                    if (s.Contains("@"))
                        email = s;
                    if (string.Compare(s, "uninstall", true) == 0)
                        bShouldUninstall = true;
                    if (string.Compare(s, "log", true) == 0)
                        bShouldLogToFile = true;
                }

                installer.WriteInstallLogs = bShouldLogToFile;

                if (bShouldUninstall)
                {
                    installer.DoWork(false);
                }
                else
                {
                    Console.WriteLine("Checking email address:" + email); 
                    if (installer.IsValidEmail(email))
                    {
                        installer.LookupEmail(email);
                        installer.DoWork(true);                        
                    }
                }

                if (bShouldLogToFile)
                {
                    string log = "";
                    foreach (var s in installer.Status)
                    {
                        Console.WriteLine(s);
                        log += s;
                        log += Environment.NewLine;
                    }

                    // Written relative to the current directory.
                    File.WriteAllText("Webinstall.log", log);
                }
            }
        }
    }
}
