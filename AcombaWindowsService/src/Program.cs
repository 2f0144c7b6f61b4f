using System.ServiceProcess;
using AcombaService;


namespace AcombaWindowsService
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] 
            { 
                new WindowsService() 
            };
            // Blocks until the service stops. This works only when the service manager launches
            // the process.
            ServiceBase.Run(ServicesToRun);
        }
    }
}
