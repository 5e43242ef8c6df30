using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using K12AdapterLibrary.AnswerAdapter;
using K12AdapterLibrary.DataCache;
using K12AdapterLibrary.EventBus;
using K12AdapterLibrary.Handlers;
using K12AdapterLibrary.Models;
using K12AdapterLibrary.Models.EventModel;
using K12AnswerAdapter;
using Xunit;

namespace K12AdapterLibrary.Tests
{
    [CollectionDefinition("Receiver")]
    public class ReceiverCollection : ICollectionFixture<ReceiverFixture>
    {
    }

    /// <summary>
    /// The one K12DeviceManager of the process over the stand-in receiver, joined to the handlers as the
    /// program joins them, with a class roster of keypads PAD001..PAD003 and a tester connected.
    /// </summary>
    public class ReceiverFixture : IDisposable, IEventHandler<DeviceChangedEventData>,
        IEventHandler<DistrubteQuestionResultEventData>, IEventHandler<ReceiveAnswerEventData>
    {
        private readonly int _port;
        private readonly List<object> _events = new List<object>();
        public readonly List<Tuple<ResponseStatus, BaseModel>> Responses = new List<Tuple<ResponseStatus, BaseModel>>();

        public ReceiverFixture()
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            _port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Environment.SetEnvironmentVariable("K12_RECEIVER_PORT", _port.ToString());
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;

            Device = K12DeviceManager.Instance;
            Device.OnBackData += new DeviceBackDataHandler().Handle;
            Device.OnDeviceChanged += new DeviceStatusChangedHandler().Handle;
            Device.OnReceivedData += new DeviceReceiveDataHandler(new ResponseReceiveACKEHandler(), new ResponseReceiveACKOHandler(), new ResponseReceiveDataHandler()).Handle;
            Device.OnReceivedData += (s, m) => { lock (Responses) Responses.Add(Tuple.Create(s, m)); };
            EventBusManager.Instance.Subscribe<DeviceChangedEventData>(this);
            EventBusManager.Instance.Subscribe<DistrubteQuestionResultEventData>(this);
            EventBusManager.Instance.Subscribe<ReceiveAnswerEventData>(this);

            CacheDataFactory.StudentList.AddRange(new[] { "学生一", "朱镕基", "学生三" }.Select((name, i) => new StudentInfo
            {
                Kid = i + 1, Name = name, SNumber = "00000" + (i + 1), SN = "SN00000PAD00" + (i + 1)
            }));
            Connect();
            Assert.True(SpinWait.SpinUntil(() => DeviceInfo.IsConnect, 5000), "no base info");
        }

        public K12DeviceManager Device { get; }

        public Tester Tester { get; private set; }

        public void Connect()
        {
            Tester = new Tester(_port);
        }

        public static byte[] Pad(string id)
        {
            return Encoding.ASCII.GetBytes(id);
        }

        public static string Hex(string ascii)
        {
            return string.Concat(Encoding.ASCII.GetBytes(ascii).Select(b => b.ToString("X2")));
        }

        public void Clear()
        {
            lock (_events) _events.Clear();
            lock (Responses) Responses.Clear();
            Tester.Collect(0);
        }

        public T WaitEvent<T>(Func<T, bool> match)
        {
            T found = default(T);
            Assert.True(SpinWait.SpinUntil(() =>
            {
                lock (_events) found = _events.OfType<T>().FirstOrDefault(match);
                return found != null;
            }, 5000), "no " + typeof(T).Name);
            return found;
        }

        private T Record<T>(T evt)
        {
            lock (_events) _events.Add(evt);
            return evt;
        }

        public DeviceChangedEventData EventHandle(DeviceChangedEventData evt) => Record(evt);
        public DistrubteQuestionResultEventData EventHandle(DistrubteQuestionResultEventData evt) => Record(evt);
        public ReceiveAnswerEventData EventHandle(ReceiveAnswerEventData evt) => Record(evt);

        public void Dispose()
        {
            Tester.Dispose();
        }
    }

    /// <summary>
    /// A tester's connection to the stand-in receiver: sends keypad lines, reads the frames the program wrote.
    /// </summary>
    public class Tester : IDisposable
    {
        private readonly TcpClient _client;
        private readonly StreamWriter _writer;
        private readonly BlockingCollection<byte[]> _frames = new BlockingCollection<byte[]>();

        public Tester(int port)
        {
            _client = new TcpClient("127.0.0.1", port);
            var stream = _client.GetStream();
            _writer = new StreamWriter(stream) { AutoFlush = true };
            var reader = new StreamReader(stream);
            new Thread(() =>
            {
                try
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                        _frames.Add(line.Split(' ').Select(h => Convert.ToByte(h, 16)).ToArray());
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        public void Send(string line)
        {
            _writer.WriteLine(line);
        }

        /// <summary>
        /// The next frame with this command to this address; other frames before it are skipped.
        /// </summary>
        public byte[] Expect(byte cmd, byte[] address)
        {
            var frame = Collect(5000, f => f[9] == cmd && f.Skip(2).Take(6).SequenceEqual(address)).LastOrDefault();
            Assert.True(frame != null, "no frame " + cmd.ToString("X2"));
            return frame;
        }

        /// <summary>
        /// Frames written within ms milliseconds, or up to the first one that matches stop.
        /// </summary>
        public List<byte[]> Collect(int ms, Func<byte[], bool> stop = null)
        {
            var list = new List<byte[]>();
            var end = DateTime.Now.AddMilliseconds(ms);
            byte[] frame;
            while (_frames.TryTake(out frame, Math.Max(0, (int)(end - DateTime.Now).TotalMilliseconds)))
            {
                list.Add(frame);
                if (stop != null && stop(frame)) return list;
            }
            return stop == null ? list : new List<byte[]>();
        }

        public void Dispose()
        {
            _client.Close();
        }
    }
}
