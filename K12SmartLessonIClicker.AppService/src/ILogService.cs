/*
 * Logging contract: every overload takes the caller's Type first, then an exception, a plain
 * message, or a format string with its arguments.
 */
using System;

namespace K12SmartLessonIClicker.AppService
{
    public interface ILogService
    {
        void WriteErrorLog(Type t, Exception ex);

        void WriteErrorLog(Type t, string format, params object[] args);

        void WriteErrorLog(Type t, string format, object args);

        void WriteInformationLog(Type t, string msg);

        void WriteInformationLog(Type t, string format, object arg);

        void WriteInformationLog(Type t, string format, object arg0, object arg1);

        void WriteInformationLog(Type t, string format, params object[] args);
    }
}
