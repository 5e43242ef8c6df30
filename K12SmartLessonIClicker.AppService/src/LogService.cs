/*
 * Wraps log4net so callers write error and information entries without holding a logger. Each
 * method fetches the logger named for the passed type and writes one entry at its level. The class
 * keeps no state between calls.
 */
using log4net;
using System;

namespace K12SmartLessonIClicker.AppService
{
    public class LogService : ILogService
    {
        public void WriteErrorLog(Type t, Exception ex)
        {
            ILog log = LogManager.GetLogger(t);
            // The fixed text "Error" goes with the exception object, so log4net can render the
            // exception and its stack trace in the entry.
            log.Error("Error", ex);
        }

        public void WriteErrorLog(Type t, string format, params object[] args)
        {
            ILog log = LogManager.GetLogger(t);
            log.ErrorFormat(format, args);
        }

        /// <summary>
        /// The single object is passed to ErrorFormat as one value, so it fills only the {0}
        /// placeholder.
        /// </summary>
        public void WriteErrorLog(Type t, string format, object args)
        {
            ILog log = LogManager.GetLogger(t);
            log.ErrorFormat(format, args);
        }

        public void WriteInformationLog(Type t, string msg)
        {
            ILog log = LogManager.GetLogger(t);
            log.Info(msg);
        }

        public void WriteInformationLog(Type t, string format, object arg)
        {
            ILog log = LogManager.GetLogger(t);
            log.InfoFormat(format, arg);
        }

        /// <summary>
        /// arg0 and arg1 fill the {0} and {1} placeholders of format.
        /// </summary>
        public void WriteInformationLog(Type t, string format, object arg0, object arg1)
        {
            ILog log = LogManager.GetLogger(t);
            log.InfoFormat(format, arg0, arg1);
        }

        public void WriteInformationLog(Type t, string format, params object[] args)
        {
            ILog log = LogManager.GetLogger(t);
            log.InfoFormat(format, args);
        }
    }
}
