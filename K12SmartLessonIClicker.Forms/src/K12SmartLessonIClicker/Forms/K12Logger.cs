/*
 * A process-wide logging facade. Instance() lazily resolves one K12Logger from Program.container
 * under double-checked locking, and every write method passes its arguments unchanged to the
 * ILogService held in a static field. Because the constructor sets that static field, each
 * construction replaces the service that all instances use.
 */
using K12SmartLessonIClicker.AppService;
using System;

namespace K12SmartLessonIClicker.Forms
{
    /// <summary>
    /// 逻辑服务基础类
    /// 作为全局使用,调用业务层的方法
    /// </summary>
    public class K12Logger
    {
        /// <summary>
        /// 静态变量，保存实例
        /// </summary>
        static ILogService _logService;

        /// <summary>
        /// volatile关键字的使用
        /// volatile关键字的作用是解决环境指针cache导致的变量同步问题。
        /// 在对象赋值后，立即存储到对象内存里，而不是cpu内存里。
        /// 解决线程异步的问题。
        /// </summary>
        static volatile K12Logger _instance;
        /// <summary>
        /// 构造函数
        /// </summary>
        public K12Logger(ILogService logService)
        {
            // Until some constructor has stored a non-null service, each write method throws
            // NullReferenceException.
            _logService = logService;
        }

        public static K12Logger Instance()
        {
            // The outer check skips the lock once the instance exists, and the inner check stops
            // two threads that both saw null from resolving it twice.
            if (_instance == null)
            {
                lock (typeof(K12Logger))
                {
                    if (_instance == null)
                    {
                        _instance = Program.container.GetInstance<K12Logger>();
                    }
                }
            }
            return _instance;
        }

        public void WriteErrorLog(Type t,Exception ex)
        {
            _logService.WriteErrorLog(t,ex);
        }

        public void WriteErrorLog(Type t, string format, params object[] args)
        {
            _logService.WriteErrorLog(t, format, args);
        }

        /// <summary>
        /// A single non-array argument picks this overload over the params one, and passing an
        /// object[] picks the params overload instead.
        /// </summary>
        public void WriteErrorLog(Type t, string format, object args)
        {
            _logService.WriteErrorLog(t, format, args);
        }

        public void WriteInformationLog(Type t,string msg)
        {
            _logService.WriteInformationLog(t,msg);
        }

        public void WriteInformationLog(Type t, string format, object arg)
        {
            _logService.WriteInformationLog(t, format, arg);
        }

        public void WriteInformationLog(Type t, string format, object arg0, object arg1)
        {
            _logService.WriteInformationLog(t, format, arg0, arg1);
        }
        public void WriteInformationLog(Type t, string format, params object[] args)
        {
            _logService.WriteInformationLog(t, format, args);
        }
    }
}
