/*
 * Writes debug messages to standard output, and error messages with the exception's text appended
 * to standard error.
 */
using System;

namespace SelraNia.Common.Logging
{
    public class Log
    {
        public static Log GetLog() => new Log();

        public void Debug(string message) => Console.WriteLine(message);

        public void Error(string message, Exception e) => Console.Error.WriteLine(message + " " + e);
    }
}
