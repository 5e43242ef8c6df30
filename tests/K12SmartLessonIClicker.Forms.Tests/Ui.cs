using System;
using System.Threading;
using System.Windows.Forms;

namespace K12SmartLessonIClicker.Forms.Tests
{
    /// <summary>
    /// The UI thread the screens of these tests live on, with the program's handler for its exceptions. Mono's
    /// WindowsFormsSynchronizationContext posts to the thread that first used Windows Forms in the process, which in
    /// a test run need not be this one, so while these tests run it is not installed with each control, and the
    /// screens' awaits continue here through this thread's own context.
    /// </summary>
    internal class Ui : SynchronizationContext
    {
        private static readonly Control Host = Start();
        private static readonly Ui Context = new Ui();

        private static Control Start()
        {
            Control host = null;
            var ready = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                Application.ThreadException += (s, e) => K12Logger.Instance().WriteErrorLog(typeof(Program), e.Exception);
                host = new Control();
                host.CreateControl();
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            return host;
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            Host.BeginInvoke(new Action(() => Run(() => d(state))));
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            Run(() => d(state));
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }

        public static T Run<T>(Func<T> work)
        {
            return (T)Host.Invoke(new Func<T>(() =>
            {
                SetSynchronizationContext(Context);
                return work();
            }));
        }

        public static void Run(Action work)
        {
            Run(() => { work(); return 0; });
        }

        public static void Post(Action work)
        {
            Host.BeginInvoke(new Action(() => Run(work)));
        }
    }
}
