/*
 * One shared Log from GetLog reports errors as Trace error events, with the exception's full text.
 */
using System;
using System.Diagnostics;

namespace SelraNia.Common.Logging
{
    public class Log
    {
        private static readonly Log log = new Log();

        public static Log GetLog()
        {
            return log;
        }

        public void Error(string message, Exception e)
        {
            Trace.TraceError("{0}: {1}", message, e);
        }
    }
}
