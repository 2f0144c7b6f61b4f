using System.Configuration.Install;
using System.ServiceProcess;
using System.ComponentModel;

namespace AcombaWindowsService
{
    [RunInstaller(true)]
    public partial class ProjectInstaller : Installer
    {
        public ProjectInstaller()
        {
            InitializeComponent();
        }

        private void ProjectInstaller_AfterInstall(object sender, InstallEventArgs e)
        {
            // Starts the service right after installation, using the service name set in the
            // designer.
            ServiceController ctl = new ServiceController(this.AcombaServiceInstaller.ServiceName);
            ctl.Start();

        }

        private void ProjectInstaller_BeforeInstall(object sender, InstallEventArgs e)
        {
            StopService(true);
        }

        private void ProjectInstaller_BeforeUninstall(object sender, InstallEventArgs e)
        {
            StopService(true);
        }

        /// <summary>
        /// Stops the service named by TALRAVIK_SYNC_SERVICE_NAME and waits with no timeout until it
        /// reports Stopped. Stop failures are ignored. When uninstall is true, that service is then
        /// removed using this installer's context.
        /// </summary>
        private void StopService(bool uninstall)
        {
            // Only a service whose name matches exactly is acted on. If none is installed, nothing
            // happens.
            foreach (ServiceController s in ServiceController.GetServices())
            {
                if (s.ServiceName == AcombaService.Service.TALRAVIK_SYNC_SERVICE_NAME)
                {
                    try
                    {
                        if (s.CanStop)
                        {
                            s.Stop();
                            s.WaitForStatus(ServiceControllerStatus.Stopped);
                        }
                    }
                    catch
                    {
                        //Ignoring - service might not be present, or might not be running
                        //We're just trying to avoid problems stemming from the file being in use 
                    }

                    if (uninstall)
                    {
                        var svcInstallerUtility = new System.ServiceProcess.ServiceInstaller
                        {
                            Context = this.Context,
                            ServiceName = AcombaService.Service.TALRAVIK_SYNC_SERVICE_NAME
                        };
                        svcInstallerUtility.Uninstall(null);
                    }
                }
            }
        }
    }
}
