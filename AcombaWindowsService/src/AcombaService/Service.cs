using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;
using AcombaService.Configuration;
using log4net;
using Utilities;

namespace AcombaService
{
    /// <summary>
    /// The Acomba agent: sends the tables of the Acomba company named by the Config to the
    /// TalraVik server, at once and then every DELAY_SYNC ms, until Stop is called.
    /// </summary>
    public class Service
    {
        public const string TALRAVIK_SYNC_SERVICE_NAME = "AlviLix - Acomba Agent";

        private static readonly ILog LOG = LogManager.GetLogger(typeof(Service));

        /// <summary>
        /// 300000 ms is 5 minutes.
        /// </summary>
        private static int DELAY_SYNC = 300000;

        private static readonly string[] TABLES = { "customers", "products", "invoices" };

        private readonly ManualResetEvent stopped = new ManualResetEvent(false);

        /// <summary>
        /// Runs on its own thread and returns only after Stop. A failed pass is logged and the
        /// next one comes at its time.
        /// </summary>
        public void Start()
        {
            string folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            Config config = Config.ReadFromXmlFile(folder) ?? new Config();
            LogUtils.InitializeLog4net(new LogUtils.LogContext("acomba", config.TalraVik.Url, folder, Assembly.GetExecutingAssembly()));

            do
            {
                try
                {
                    Synchronize(config);
                }
                catch (Exception e)
                {
                    LOG.Error("Synchronization failed", e);
                }
            } while (!stopped.WaitOne(DELAY_SYNC));
            LOG.Info("Agent stopped");
        }

        public void Stop()
        {
            stopped.Set();
        }

        private static void Synchronize(Config config)
        {
            AcombaSDK.Company company = AcombaSDK.Company.Open(config.Acomba.DataPath, config.Acomba.Company);
            string credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes($"{config.TalraVik.Username}:{config.TalraVik.Password}"));
            foreach (string table in TABLES)
            {
                var records = company.ReadRecords(table);
                using (var client = new WebClient { Encoding = Encoding.UTF8 })
                {
                    client.Headers[HttpRequestHeader.Authorization] = "Basic " + credentials;
                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                    client.UploadString($"{config.TalraVik.Url.TrimEnd('/')}/{table}", "POST", new JavaScriptSerializer().Serialize(records));
                }
                LOG.Info($"{records.Count} {table} sent to {config.TalraVik.Url}");
            }
        }
    }
}
