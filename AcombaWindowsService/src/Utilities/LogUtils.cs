using System.IO;
using System.Reflection;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;

namespace Utilities
{
    public static class LogUtils
    {
        /// <summary>
        /// What the log is set up for: the log file name, the server URL written in the first
        /// line, the folder that holds logs/, and the assembly whose repository is configured.
        /// </summary>
        public class LogContext
        {
            public string Name { get; }
            public string Url { get; }
            public string Path { get; }
            public Assembly Assembly { get; }

            public LogContext(string name, string url, string path, Assembly assembly)
            {
                Name = name;
                Url = url;
                Path = path;
                Assembly = assembly;
            }
        }

        /// <summary>
        /// Logs to &lt;path&gt;/logs/&lt;name&gt;.log. The lock is held only while writing, since
        /// the agent and the Configurator share the file.
        /// </summary>
        public static void InitializeLog4net(LogContext context)
        {
            var layout = new PatternLayout("%date [%thread] %-5level %logger - %message%newline");
            layout.ActivateOptions();
            var appender = new FileAppender
            {
                File = Path.Combine(context.Path, "logs", context.Name + ".log"),
                AppendToFile = true,
                LockingModel = new FileAppender.MinimalLock(),
                Layout = layout
            };
            appender.ActivateOptions();
            BasicConfigurator.Configure(LogManager.GetRepository(context.Assembly), appender);

            AssemblyName assemblyName = context.Assembly.GetName();
            LogManager.GetLogger(context.Assembly, typeof(LogUtils))
                .Info($"{assemblyName.Name} {assemblyName.Version} - server {context.Url}");
        }
    }
}
