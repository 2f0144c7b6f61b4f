/*
 * Hosts the Acomba agent as a Windows service. The constructor forces TLS 1.2 for outgoing .NET
 * web requests, OnStart creates an AcombaService.Service and runs its Start on a new thread so
 * OnStart returns without waiting, and OnStop calls Stop on that same instance.
 */
using System;
using System.Threading;
using System.ServiceProcess;
using System.Diagnostics;
using log4net;

namespace AcombaWindowsService
{
    public partial class WindowsService : ServiceBase
    {
        private static readonly ILog LOG = LogManager.GetLogger(typeof(WindowsService));

        AcombaService.Service AcombaService;

        public WindowsService()
        {
            // Set TLS version
            System.Net.ServicePointManager.Expect100Continue = true;
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
            InitializeComponent();
        }

        protected override void OnStart(string[] args)
        {

            try
            {
                
                AcombaService = new AcombaService.Service();
                // Start runs on its own thread, so exceptions thrown inside it never reach this
                // catch; only constructor failures do.
                new Thread(new ThreadStart(AcombaService.Start)).Start();
                
            
            }
            catch (Exception e)
            {
                LOG.Error("Problem start service", e);
                Utilities.WindowsEventLog.Create(EventLogEntryType.Error, ServiceName,e.ToString());
                
                // Rethrowing lets the service controller record the start as failed.
                throw;
            }
        }

        protected override void OnStop()
        {
            try
            {
                AcombaService.Stop();
            }
            catch (Exception e)
            {
                LOG.Error ("Error calling onStop",e);
                throw;
            }
        }
    }
}
