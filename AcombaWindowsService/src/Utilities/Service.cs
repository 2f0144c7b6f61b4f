using System;
using System.ServiceProcess;

namespace Utilities
{
    /// <summary>
    /// Reads and changes a Windows service's state through the service manager.
    /// </summary>
    public static class Service
    {
        private static readonly TimeSpan TIMEOUT = TimeSpan.FromSeconds(30);

        /// <summary>
        /// Returns null when the status can't be read: the service is not installed, or there is
        /// no service manager.
        /// </summary>
        public static ServiceControllerStatus? GetServiceStatus(string name)
        {
            try
            {
                using (var controller = new ServiceController(name))
                {
                    return controller.Status;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Throws System.ServiceProcess.TimeoutException when the service is not Running after
        /// 30 s.
        /// </summary>
        public static void Start(string name)
        {
            using (var controller = new ServiceController(name))
            {
                controller.Start();
                controller.WaitForStatus(ServiceControllerStatus.Running, TIMEOUT);
            }
        }

        /// <summary>
        /// Returns at once when the service is already stopped, and throws
        /// System.ServiceProcess.TimeoutException when it is not Stopped after 30 s.
        /// </summary>
        public static void Stop(string name)
        {
            using (var controller = new ServiceController(name))
            {
                if (controller.Status == ServiceControllerStatus.Stopped) return;
                controller.Stop();
                controller.WaitForStatus(ServiceControllerStatus.Stopped, TIMEOUT);
            }
        }
    }
}
