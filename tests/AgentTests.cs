/*
 * Runs the real agent, config reader and log setup against temporary folders and a local HTTP
 * listener. The agent test writes company tables as CSV files whose first line names the fields,
 * plus a config.xml pointing at them. It then starts Service.Start on its own thread, takes one
 * POST per table, checks the JSON bodies, and stops the agent. The other two tests call
 * Config.ReadFromXmlFile and LogUtils.InitializeLog4net directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using AcombaService.Configuration;
using log4net;
using Utilities;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class AgentTests
    {
        /// <summary>
        /// Gives a new empty folder under the temp path, named by a GUID in "N" form, which is 32
        /// hex digits with no hyphens. ConfiguratorTests uses it too.
        /// </summary>
        internal static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void AgentSendsTheCompanyTablesToTheServerUntilStopped()
        {
            string data = NewFolder();
            Directory.CreateDirectory(Path.Combine(data, "001"));
            // ReadRecords turns each line after the header into one record, so customers yields
            // two records and the other tables one each.
            File.WriteAllText(Path.Combine(data, "001", "customers.csv"), "number,name\nC1,Alice\nC2,Bob\n");
            File.WriteAllText(Path.Combine(data, "001", "products.csv"), "code,price\nP1,9.99\n");
            File.WriteAllText(Path.Combine(data, "001", "invoices.csv"), "number,customer\nI1,C1\n");

            // Binding port 0 lets the system pick a free port; the probe frees it so HttpListener
            // can take it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var server = new HttpListener();
            server.Prefixes.Add($"http://127.0.0.1:{port}/");
            server.Start();

            // Start reads config.xml from its executing assembly's folder, so the file must be
            // written there. The finally block deletes it.
            string agentFolder = Path.GetDirectoryName(typeof(AcombaService.Service).Assembly.Location);
            string configFile = Path.Combine(agentFolder, Config.FILE_NAME);
            File.WriteAllText(configFile,
                $"<Config><TalraVik><Url>http://127.0.0.1:{port}</Url><Username>agent</Username><Password>secret</Password></TalraVik>" +
                $"<Acomba><DataPath>{data}</DataPath><Company>001</Company></Acomba></Config>");
            var agent = new AcombaService.Service();
            // Start only returns after Stop, so it needs a thread of its own.
            var thread = new Thread(agent.Start);
            try
            {
                thread.Start();
                var received = new Dictionary<string, string>();
                // The first pass runs at once and posts the three tables, and the next pass is 5
                // minutes away, so exactly three requests are expected.
                for (int i = 0; i < 3; i++)
                {
                    IAsyncResult request = server.BeginGetContext(null, null);
                    Assert.True(request.AsyncWaitHandle.WaitOne(10000), "the agent sent no table");
                    HttpListenerContext context = server.EndGetContext(request);
                    Assert.Equal("POST", context.Request.HttpMethod);
                    Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("agent:secret")), context.Request.Headers["Authorization"]);
                    using (var reader = new StreamReader(context.Request.InputStream))
                        received[context.Request.Url.AbsolutePath] = reader.ReadToEnd();
                    context.Response.Close();
                }

                // JavaScriptSerializer writes each record as an object in header order, with every
                // value as a string: 9.99 becomes "9.99".
                Assert.Equal("[{\"number\":\"C1\",\"name\":\"Alice\"},{\"number\":\"C2\",\"name\":\"Bob\"}]", received["/customers"]);
                Assert.Equal("[{\"code\":\"P1\",\"price\":\"9.99\"}]", received["/products"]);
                Assert.Equal("[{\"number\":\"I1\",\"customer\":\"C1\"}]", received["/invoices"]);
            }
            finally
            {
                // Stop makes WaitOne in Start's loop return true, which ends the loop so Join can
                // succeed.
                agent.Stop();
                server.Close();
                Assert.True(thread.Join(10000), "Start did not return after Stop");
                File.Delete(configFile);
            }
        }

        [Fact]
        public void ReadFromXmlFileGivesNullForAnAbsentOrUnreadableFile()
        {
            string folder = NewFolder();
            Assert.Null(Config.ReadFromXmlFile(folder));

            // Truncated XML makes Deserialize throw; ReadFromXmlFile catches this and returns
            // null.
            File.WriteAllText(Path.Combine(folder, Config.FILE_NAME), "<Config><TalraVik>");
            Assert.Null(Config.ReadFromXmlFile(folder));
        }

        [Fact]
        public void InitializeLog4netWritesLoggedLinesToTheFile()
        {
            string folder = NewFolder();
            Assembly assembly = typeof(LogUtils).Assembly;
            LogUtils.InitializeLog4net(new LogUtils.LogContext("test", "http://server.test", folder, assembly));
            LogManager.GetLogger(assembly, typeof(AgentTests)).Info("a logged line");

            string log;
            // Opening with FileShare.ReadWrite lets the file be read while the appender may still
            // reopen it to write.
            using (var reader = new StreamReader(new FileStream(Path.Combine(folder, "logs", "test.log"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                log = reader.ReadToEnd();
            Assert.Contains($"AcombaWindowsService {assembly.GetName().Version} - server http://server.test", log);
            Assert.Contains("a logged line", log);
        }
    }
}
