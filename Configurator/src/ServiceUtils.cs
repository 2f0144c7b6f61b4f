/*
 * Thin static wrappers that start, stop or restart the sync service by its fixed name; they are
 * passed as actions to BackgroundTask.
 */
using log4net;
using System.ServiceProcess;

namespace Configurator {
    public class ServiceUtils
    {
        private static readonly log4net.ILog LOG = LogManager.GetLogger(typeof(ServiceUtils));

        public static readonly int TIMEOUT = 30000;

        public static void StartService()
        {
            Utilities.Service.Start(AcombaService.Service.TALRAVIK_SYNC_SERVICE_NAME);
        }

        public static void StopService()
        {
            Utilities.Service.Stop(AcombaService.Service.TALRAVIK_SYNC_SERVICE_NAME);
        }

        public static void RestartService()
        {
            // If stopping throws, starting is not attempted and the exception reaches the task's
            // failure callback.
            StopService();
            StartService();
        }
    }
}
