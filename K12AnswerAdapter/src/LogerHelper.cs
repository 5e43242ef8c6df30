using System.Diagnostics;

namespace K12AnswerAdapter
{
    /// <summary>
    /// 日志
    /// </summary>
    public class LogerHelper
    {
        public static void Error(string source, string message)
        {
            Trace.TraceError("[" + source + "]" + message);
        }
    }
}
