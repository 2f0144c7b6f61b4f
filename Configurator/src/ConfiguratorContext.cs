/*
 * Owns the main window and the application lifetime, reads the service configuration from
 * ConfigPath, sets up logging and checks for program updates on a timer. Start, stop and restart
 * requests each run through a BackgroundTask behind the modal progress dialog. The success or
 * error callback then refreshes the main window's controller and shows a localized message box.
 */
using AcombaService.Configuration;
using Configurator.Forms;
using log4net;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.ServiceProcess;
using System.Windows.Forms;
using Utilities;

namespace Configurator
{
    public class ConfiguratorContext : ApplicationContext
    {
        private static readonly ILog LOG = LogManager.GetLogger(typeof(ConfiguratorContext));

        private const string UPDATE_URL = "https://sync-updates.example/acomba-async/update/version.xml";

        /// <summary>
        /// Milliseconds between update checks: 600000 ms is ten minutes, and the first check
        /// happens only after one full interval.
        /// </summary>
        private static int DELAY_UPDATE_CHECKER = 600000;

        private Main main;
        private Timer timerUpdateChecker;

        public string ConfigPath { get; set; }

        public ConfiguratorContext(string configPath)
        {
            ConfigPath = configPath;
            // ConfigPath must be set before this, because logging setup reads the service
            // configuration from it.
            InitializeLog4Net();
            LOG.Info($"Starting configurator with configPath = {configPath}");
            InitAutoUpdater();
            ShowMain(null, null);
        }

        private void InitAutoUpdater()
        {
            // A Windows Forms timer, so CheckForUpdate runs on the UI thread.
            this.timerUpdateChecker = new Timer {Interval = DELAY_UPDATE_CHECKER};
            this.timerUpdateChecker.Tick += new EventHandler(this.CheckForUpdate);
            this.timerUpdateChecker.Start();
        }

        public void CheckForUpdate(object sender, EventArgs e)
        {
            // Any French culture, such as fr-CA, switches the updater's own dialogs to French.
            if(CultureInfo.CurrentCulture.ToString().StartsWith("fr")) AutoUpdaterDotNET.AutoUpdater.CurrentCulture = CultureInfo.CreateSpecificCulture("fr");
            AutoUpdaterDotNET.AutoUpdater.Start(UPDATE_URL);
        }

        private void ShowMain(object sender, EventArgs e)
        {
            if (main == null)
            {
                main = new Main(this);
                // Setting MainForm makes the application context end its message loop when this
                // window closes.
                MainForm = main;
            }

            main.Show();
            main.Activate();
            Process.GetCurrentProcess().Refresh();
        }

        private void InitializeLog4Net()
        {
            var context = new LogUtils.LogContext("acomba", GetServiceConfig().TalraVik.Url, ConfigPath, Assembly.GetExecutingAssembly());
            LogUtils.InitializeLog4net(context);
        }

        public Config GetServiceConfig()
        {
            Config serviceConfig = Config.ReadFromXmlFile(ConfigPath);
            // When reading yields null, a default Config is returned, so callers never receive
            // null.
            if (serviceConfig == null)
            {
                return new Config();
            }
            return serviceConfig;
        }

        public void StartService()
        {
            // An already running service is reported as started without opening the progress
            // dialog.
            if (Utilities.Service.GetServiceStatus(AcombaService.Service.TALRAVIK_SYNC_SERVICE_NAME) == ServiceControllerStatus.Running)
            {
                OnServiceStarted();
            }
            else
                new BackgroundTask(ServiceUtils.StartService, OnServiceStarted, OnServiceError).ExecuteWithProgressDialog(true, null);
        }

        public void StopService()
        {
            new BackgroundTask(ServiceUtils.StopService, OnServiceStopped, OnServiceError).ExecuteWithProgressDialog(true, null);
        }

        public void RestartService()
        {
            // A successful restart is reported with the same callback and message as a start.
            new BackgroundTask(ServiceUtils.RestartService, OnServiceStarted, OnServiceError).ExecuteWithProgressDialog(true, null);
        }

        private void OnServiceStarted()
        {
            main?.Controller.Refresh(null, null);
            ShowMessageBox("msgServiceStarted");
        }

        private void OnServiceStopped()
        {
            main?.Controller.Refresh(null, null);
            ShowMessageBox("msgServiceStopped");
        }

        private void OnServiceError(Exception e)
        {
            LOG.Error("Service error", e);
            // A service-controller timeout gets its own message key, and every other error shows
            // the generic one.
            string messageKey = e is System.ServiceProcess.TimeoutException ? "msgServiceTimeout" : "msgServiceError";
            ShowMessageBox(messageKey);
        }

        private void ShowMessageBox(string messageKey)
        {
            // Before the main window exists, the plain MessageBox is used with no owner window.
            if (main != null)
            {
                MyMessageBox.ShowDialog(main, Program.i18n(messageKey), Program.i18n("mainWindowTitle"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(Program.i18n(messageKey), Program.i18n("mainWindowTitle"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
