// Stand-in for the hidden window that receives the OS's device-change messages (no USB here). It passes on the
// plug-in and pull-out messages of the stand-in receiver (UsbHidPort.cs), which listens on 127.0.0.1 at the port
// K12_RECEIVER_PORT (default 5750): the receiver arrives when a client connects there.
using System.Windows.Forms;

namespace K12AnswerAdapter
{
    public static class DeviceChangeNotifier
    {
        public delegate void DeviceNotifyDelegate(Message msg);

        public static event DeviceNotifyDelegate DeviceNotify;

        public static void Start(K12AnswerAdapter.Hid.UsbHidPort port)
        {
            port.DeviceMessage += msg => DeviceNotify?.Invoke(msg);
            port.Start();
        }
    }
}
