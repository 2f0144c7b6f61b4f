using System.Diagnostics;

namespace Utilities
{
    public static class WindowsEventLog
    {
        /// <summary>
        /// Writes an entry to the Windows event log under source, creating the source when it is
        /// missing.
        /// </summary>
        public static void Create(EventLogEntryType type, string source, string message)
        {
            if (!EventLog.SourceExists(source))
                EventLog.CreateEventSource(source, "Application");
            EventLog.WriteEntry(source, message, type);
        }
    }
}
