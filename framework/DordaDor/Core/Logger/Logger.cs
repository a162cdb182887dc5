/*
 * Log lines are stamped with the local time and handed to a subclass's Write. The three-argument
 * overload puts the severity and source in front of the message before stamping.
 */
using System;

namespace DordaDor.Core.Logger
{
    public enum LogSeverity
    {
        Debug,
        Info,
        Error,
        Critical
    }

    /// <summary>
    /// Writes log lines; subclasses choose where they go.
    /// </summary>
    public abstract class BaseLogger
    {
        public void LogMessage(string message)
        {
            Write(string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}", DateTime.Now, message));
        }

        public void LogMessage(string source, string message, LogSeverity severity)
        {
            // E.g. severity Error, source Import and message failed give "Error [Import] failed"
            // after the timestamp.
            LogMessage(string.Format("{0} [{1}] {2}", severity, source, message));
        }

        protected abstract void Write(string line);
    }

    /// <summary>
    /// Writes to the console.
    /// </summary>
    public class ConsoleLogger : BaseLogger
    {
        protected override void Write(string line)
        {
            Console.WriteLine(line);
        }
    }
}
