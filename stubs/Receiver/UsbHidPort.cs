// Stand-in for the answer receiver's USB HID port (no USB here). It is built into K12AnswerAdapter in place of
// the real K12AnswerAdapter.Hid component and plays the receiver:
// - it listens on 127.0.0.1, port from the environment variable K12_RECEIVER_PORT (default 5750);
// - a connected client is the receiver being plugged in (reported through DeviceChangeNotifier), the last
//   client leaving is the receiver being pulled out;
// - each line a client sends is one keypad frame, "<keypad address, 12 hex digits> <payload hex>" (spaces in the
//   payload are ignored), e.g. "504144303031 0A A0"; the stand-in frames and checksums it and raises OnDataRecieved;
// - every frame the program writes goes out to the clients as a hex line (header to trailer);
// - it answers the receiver's own part: a base-info request (GTBI) gets an SDBI frame with the settings below, and
//   a command to the base (address 00x6, the broadcast address or the base's own) gets an ACK.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace K12AnswerAdapter.Hid
{
    public delegate void DataRecievedEventHandler(object sender, DataRecievedEventArgs args);

    public class DataRecievedEventArgs : EventArgs
    {
        public readonly byte[] data;

        public DataRecievedEventArgs(byte[] data)
        {
            this.data = data;
        }
    }

    public class UsbHidPort
    {
        internal const int WM_DEVICECHANGE = 0x0219;
        internal const int DBT_DEVICEARRIVAL = 0x8000;
        internal const int DBT_DEVICEREMOVECOMPLETE = 0x8004;

        // The receiver's settings, reported in its base-info frame.
        private static readonly byte[] BaseAddress = Encoding.ASCII.GetBytes("BASE01");
        private static readonly byte[] BaseSN = Encoding.ASCII.GetBytes("K12RECEIVER1");
        private const string BaseName = "K12Base";
        private const byte Channel = 1;

        private readonly BlockingCollection<Action> _inbox = new BlockingCollection<Action>();
        private readonly List<StreamWriter> _clients = new List<StreamWriter>();

        public int VendorId { get; set; }
        public int ProductId { get; set; }
        public int PreferredInterface { get; set; }

        public event EventHandler OnSpecifiedDeviceArrived;
        public event EventHandler OnSpecifiedDeviceRemoved;
        public event EventHandler OnDataSent;
        public event DataRecievedEventHandler OnDataRecieved;

        /// <summary>
        /// Device-change messages, as the OS would send them; DeviceChangeNotifier passes them on.
        /// </summary>
        internal event Action<Message> DeviceMessage;

        /// <summary>
        /// Starts listening. Everything the receiver reports is raised on one reading thread.
        /// </summary>
        internal void Start()
        {
            int port;
            if (!int.TryParse(Environment.GetEnvironmentVariable("K12_RECEIVER_PORT"), out port))
            {
                port = 5750;
            }
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                foreach (var action in _inbox.GetConsumingEnumerable())
                {
                    try { action(); }
                    catch (Exception ex) { LogerHelper.Error("UsbHidPort", ex.ToString()); }
                }
            }) { IsBackground = true }.Start();
            new Thread(() =>
            {
                while (true)
                {
                    var client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        private void Serve(TcpClient client)
        {
            var stream = client.GetStream();
            var writer = new StreamWriter(stream) { AutoFlush = true, NewLine = "\n" };
            var reader = new StreamReader(stream);
            lock (_clients)
            {
                _clients.Add(writer);
                if (_clients.Count == 1) Notify(DBT_DEVICEARRIVAL);
            }
            try
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    var parts = line.Trim().Split(new[] { ' ' }, 2);
                    if (parts.Length == 2)
                    {
                        try { Receive(Hex(parts[0]), Hex(parts[1])); }
                        catch (FormatException) { }
                    }
                }
            }
            catch (IOException) { }
            lock (_clients)
            {
                _clients.Remove(writer);
                if (_clients.Count == 0) Notify(DBT_DEVICEREMOVECOMPLETE);
            }
            client.Close();
        }

        private static byte[] Hex(string text)
        {
            text = new string(text.Where(c => !char.IsWhiteSpace(c)).ToArray());
            return Enumerable.Range(0, text.Length / 2).Select(i => Convert.ToByte(text.Substring(i * 2, 2), 16)).ToArray();
        }

        private void Notify(int change)
        {
            _inbox.Add(() => DeviceMessage?.Invoke(Message.Create(IntPtr.Zero, WM_DEVICECHANGE, (IntPtr)change, IntPtr.Zero)));
        }

        /// <summary>
        /// A frame from address with this payload reaches the program.
        /// </summary>
        private void Receive(byte[] address, byte[] payload)
        {
            byte[] frame = Common.BuildCommand(address, new[] { (byte)payload.Length }.Concat(payload).ToArray());
            _inbox.Add(() => OnDataRecieved?.Invoke(this, new DataRecievedEventArgs(frame)));
        }

        public void ParseMessages(ref Message m)
        {
            if (m.Msg != WM_DEVICECHANGE) return;
            if (m.WParam.ToInt32() == DBT_DEVICEARRIVAL) OnSpecifiedDeviceArrived?.Invoke(this, EventArgs.Empty);
            if (m.WParam.ToInt32() == DBT_DEVICEREMOVECOMPLETE) OnSpecifiedDeviceRemoved?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Writes one 64-byte frame to the receiver.
        /// </summary>
        public void SendData(byte[] data)
        {
            string line = Common.ByteConvertToHexStr(data.Take(12 + data[8]).ToArray(), ' ');
            lock (_clients)
            {
                foreach (var writer in _clients)
                {
                    try { writer.WriteLine(line); }
                    catch (IOException) { }
                }
            }
            OnDataSent?.Invoke(this, EventArgs.Empty);

            byte[] address = data.Skip(2).Take(6).ToArray();
            if (Common.CompareBytes(address, new byte[6]) || Common.CompareBytes(address, ConstantManager.Baddress) || Common.CompareBytes(address, BaseAddress))
            {
                Receive(address, new byte[] { 0xFF, data[9] });
                if (data[9] == 0x0D)
                {
                    Receive(BaseAddress, BaseInfo());
                }
            }
        }

        /// <summary>
        /// SDBI: 0E sn(12) address(6) date(8) version(11) channel name(8) power(2) repeat
        /// </summary>
        private static byte[] BaseInfo()
        {
            byte[] info = new byte[50];
            info[0] = 0x0E;
            BaseSN.CopyTo(info, 1);
            BaseAddress.CopyTo(info, 13);
            Encoding.ASCII.GetBytes("20190101").CopyTo(info, 19);
            Encoding.ASCII.GetBytes("V1.0").CopyTo(info, 27);
            info[38] = Channel;
            Encoding.ASCII.GetBytes(BaseName).CopyTo(info, 39);
            info[48] = 0x05;
            info[49] = 3;
            return info;
        }
    }
}
