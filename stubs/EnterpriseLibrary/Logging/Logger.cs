// Stand-in for Enterprise Library Logging (not served here): LogEntry and Logger.Write, which
// writes the entry to System.Diagnostics.Trace and so to the listeners that the config names.
using System.Diagnostics;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public class LogEntry
    {
        public LogEntry()
        {
            EventId = 1;
            Severity = TraceEventType.Information;
        }

        public string Message { get; set; }
        public int EventId { get; set; }
        public TraceEventType Severity { get; set; }
    }

    public static class Logger
    {
        public static void Write(LogEntry log)
        {
            Trace.WriteLine(log.Severity + " " + log.EventId + ": " + log.Message);
            Trace.Flush();
        }
    }
}
