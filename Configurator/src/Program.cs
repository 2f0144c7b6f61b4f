/*
 * Allows one running copy per user: a later copy asks the running copy's windows to restore
 * themselves and then exits. With the INSTALLER argument it writes autostart registry values and
 * relaunches itself. Otherwise it resolves the configuration directory and runs a
 * ConfiguratorContext. The i18n helpers look up resource strings, adding a French suffix to each
 * key under a French culture, and apply them to a form and its nested controls.
 */
using log4net;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Configurator
{
    static class Program
    {
        public const int RF_RESTORE_FORM = 0xA123; // Restore form (WPARAM=NULL, LPARAM=NULL)

        private static readonly ILog LOG = LogManager.GetLogger(typeof(Program));

        private static string suffixKey = null;

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern IntPtr SendMessage(IntPtr hwnd, uint Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern IntPtr FindWindowEx(IntPtr parentWindow, IntPtr previousChildWindow, string windowClass, string windowTitle);

        [DllImport("user32.dll")]
        static extern IntPtr GetWindowThreadProcessId(IntPtr window, out int process);

        [STAThread]
        static void Main(string[] args)
        {
            bool instanceExists = false;
            // The user name in the mutex name makes the one-copy rule apply per user, so separate
            // users each get their own copy.
            System.Threading.Mutex m = new System.Threading.Mutex(false, "Configurator_2.0.8_" + System.Environment.UserName);
            // A zero timeout makes this a non-blocking test; false means another process already
            // owns the mutex.
            if (!m.WaitOne(0, false))
            {
                instanceExists = true;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string directoryPath = null;

            if (args != null && args.Length > 0)
            {
                if (args[0].Equals("INSTALLER"))
                {
                    // Started by the installer, with administrator rights: this registers the
                    // program to start with Windows, then starts a fresh copy with no arguments
                    // and exits at once.
                    RegisterInStartup(System.IO.Path.GetDirectoryName(Application.ExecutablePath));
                    Process.Start(Application.ExecutablePath);
                    return;
                }

                // Surrounding quotes are stripped, so a quoted directory argument becomes a plain
                // path.
                directoryPath = args[0].Replace("\"", string.Empty);
            }

            if (string.IsNullOrEmpty(directoryPath))
                directoryPath = System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);

            if(CultureInfo.CurrentCulture.ToString().StartsWith("fr")) suffixKey = "__fr";

            if (instanceExists)
            {
                // Both process names are tried, so the running copy is found under either name.
                notifyOtherProcess("Configurator");
                notifyOtherProcess("Configurator.vshost");
            }
            else
            {
                Application.Run(new ConfiguratorContext(directoryPath));
            }

            // Keeps the mutex owned until the program ends.
            GC.KeepAlive(m);
        }

        public static string i18n(string labelKey)
        {
            // With the French suffix, msgProcessing is looked up as msgProcessing__fr; a missing
            // key gives null, and the unsuffixed key is not tried.
            return Configurator.Properties.Resources.ResourceManager.GetString(string.Format("{0}{1}", labelKey, suffixKey));
        }

        public static void i18n(Form form, Control.ControlCollection controls)
        {
            // The form title uses the type name plus two underscores, for example Main__ for the
            // Main form.
            string label = i18n($"{form.GetType().Name}__");
            if(label != null) form.Text = label;

            if (controls == null) return;

            foreach (Control control in controls)
            {
                // control name
                label = i18n($"{form.GetType().Name}_{control.Name}");
                if (label != null)
                {
                    control.Text = label;
                }
                else
                {
                    label = i18n(control.Name);
                    if(label != null) control.Text = label;
                }

                // subcontrols
                i18n(form, control.Controls);
            }
        }

        private static IntPtr[] GetProcessWindows(int process)
        {
            IntPtr[] c = new IntPtr[256];
            int i = 0;
            IntPtr p = IntPtr.Zero;
            do
            {
                // With no parent given, each call returns the next top-level window after p, and
                // zero once the list is exhausted, which ends the loop.
                p = FindWindowEx(IntPtr.Zero, p, null, null);
                int pid;
                GetWindowThreadProcessId(p, out pid);
                if (pid == process) c[i++] = p;
            } while (p != IntPtr.Zero);

            Array.Resize(ref c, i);
            return c;
        }

        private static void notifyOtherProcess(string processName)
        {
            Process currentProcess = Process.GetCurrentProcess();
            Process[] processes = Process.GetProcessesByName(processName);

            if (processes.Length > 0)
            {
                foreach (var p in processes)
                {
                    // Skips this process, so it does not message its own windows.
                    if (p.Id == currentProcess.Id) continue;
                    var ptrs = GetProcessWindows(p.Id);
                    foreach (var ptr in ptrs)
                        SendMessage(ptr, RF_RESTORE_FORM, IntPtr.Zero, IntPtr.Zero);
                }
            }
        }

        private static void RegisterInStartup(string path)
        {
            // LocalMachine needs administrator rights with UAC enabled
            InnerRegisterInStartup(Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true), path);
            InnerRegisterInStartup(Registry.LocalMachine.OpenSubKey("\\SOFTWARE\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\Run", true), path);
        }

        private static void InnerRegisterInStartup(RegistryKey registryKey, string path)
        {
            // OpenSubKey returns null when the key does not exist, and that hive is then skipped.
            if (registryKey == null) return;

            path += "\\";
            // Appending a backslash and collapsing doubled ones leaves exactly one separator: both
            // C:\App and C:\App\ give C:\App\AutoStartConfigurator.exe.
            registryKey.SetValue("Configurator", path.TrimEnd().Replace("\\\\", "\\") + "AutoStartConfigurator.exe");
        }
    }
}
