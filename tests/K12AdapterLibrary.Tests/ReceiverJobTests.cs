using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using K12AdapterLibrary.AnswerAdapter;
using K12AdapterLibrary.DataCache;
using K12AdapterLibrary.Models;
using K12AdapterLibrary.Models.EventModel;
using K12AnswerAdapter;
using K12AnswerAdapter.Hid;
using Xunit;

namespace K12AdapterLibrary.Tests
{
    /// <summary>
    /// The receiver jobs, through K12DeviceManager, the question sender and the handlers, with a tester on the
    /// stand-in receiver's connection.
    /// </summary>
    [Collection("Receiver")]
    public class ReceiverJobTests
    {
        private readonly ReceiverFixture _f;

        public ReceiverJobTests(ReceiverFixture fixture)
        {
            _f = fixture;
            _f.Clear();
        }

        [Fact]
        public void ReceiverPulledAndPluggedAgainReportsBaseInfo()
        {
            _f.Tester.Dispose();
            _f.WaitEvent<DeviceChangedEventData>(e => !e.IsConnect);

            _f.Connect();
            _f.Tester.Expect(0x0D, new byte[6]);
            _f.WaitEvent<DeviceChangedEventData>(e => e.IsConnect);
            Assert.Equal(ReceiverFixture.Pad("BASE01"), DeviceInfo.MacAddress);
            Assert.Equal("K12Base", DeviceInfo.BaseName);
            Assert.Equal(1, DeviceInfo.Channel);
        }

        [Fact]
        public void SingleQuestionIsBroadcastAsExdl()
        {
            var result = new K12AdapterQuestionSender().Send(new SendQuestion { cmd = 0, name = "q1", questions = new[] { new Question { type = 1, snum = 1 } } });

            Assert.Equal("", result);
            Assert.Equal(1, _f.Tester.Expect(0x09, ConstantManager.Baddress)[10]);
            _f.WaitEvent<DistrubteQuestionResultEventData>(e => e.Cmd == 0 && e.IsSuccess);
        }

        [Fact]
        public void KeypadAnswerReachesSubscriberDecoded()
        {
            new K12AdapterQuestionSender().Send(new SendQuestion { cmd = 0, name = "q2", questions = new[] { new Question { type = 0, snum = 1 } } });
            _f.Tester.Send(ReceiverFixture.Hex("PAD001") + " 0A A0");

            var evt = _f.WaitEvent<ReceiveAnswerEventData>(e => e.Answer.kid == 1);
            Assert.Equal("A,C", evt.Answer.answers.Single().answer);
        }

        [Fact]
        public void SignInBindsKeypadThroughNameDownload()
        {
            var pad = ReceiverFixture.Hex("PAD002") + " ";
            var address = ReceiverFixture.Pad("PAD002");
            _f.Tester.Send(pad + "22" + ReceiverFixture.Hex("SN00000PAD002") + ReceiverFixture.Hex("000000"));
            _f.Tester.Expect(0x23, address);
            _f.Tester.Send(pad + "FF23");
            _f.Tester.Expect(0x0B, address);
            _f.Tester.Send(pad + "FF0B");
            var dlhz = _f.Tester.Expect(0x0C, address);
            Assert.Equal(new byte[] { 0xE9, 0x46 }, dlhz.Skip(10).Take(2));
            Assert.False(K12AnwerAdapterSessionFactory.GetSession(address).IsBind);
            _f.Tester.Send(pad + "FF0C E946");
            _f.Tester.Expect(0x24, address);
            _f.Tester.Send(pad + "FF24");

            Assert.True(SpinWait.SpinUntil(() => K12AnwerAdapterSessionFactory.GetSession(address).IsBind, 5000));
        }

        [Fact]
        public void HomeworkPagesMakeOneAnswerSet()
        {
            var questions = Enumerable.Range(1, 37).Select(i => new Question { type = 0, snum = i }).ToArray();
            Assert.Equal("", new K12AdapterQuestionSender().Send(new SendQuestion { cmd = 2, name = "hw1", questions = questions }));
            _f.Tester.Expect(0x01, ConstantManager.Baddress);

            var page = ReceiverFixture.Hex("PAD003") + " 03 00 687731 25 ";
            _f.Tester.Send(page + "20 80" + string.Concat(Enumerable.Repeat("40", 35)));
            _f.Tester.Send(page + "21 20");

            var answers = _f.WaitEvent<ReceiveAnswerEventData>(e => e.Answer.kid == 3).Answer.answers;
            Assert.Equal(37, answers.Length);
            Assert.Equal(new[] { "A", "B", "C" }, new[] { answers[0], answers[35], answers[36] }.Select(a => a.answer));
            Assert.Equal("37", answers[36].number);
        }

        [Fact]
        public void AckStopsResendsWhileUnansweredCommandTimesOut()
        {
            byte[] acked = ReceiverFixture.Pad("PAD004"), silent = ReceiverFixture.Pad("PAD005");
            BulidCmdStatus status;
            var frame = BulidCommond.Bulid_CMD_HOME(out status, acked);
            _f.Device.Send(status, frame, true);
            _f.Tester.Expect(0x12, acked);
            _f.Tester.Send(ReceiverFixture.Hex("PAD004") + " FF12");
            frame = BulidCommond.Bulid_CMD_HOME(out status, silent);
            _f.Device.Send(status, frame, true);

            var frames = _f.Tester.Collect(2000).Where(f => f[9] == 0x12).ToList();
            Assert.Equal(5, frames.Count(f => f.Skip(2).Take(6).SequenceEqual(silent)));
            Assert.DoesNotContain(frames, f => f.Skip(2).Take(6).SequenceEqual(acked));
            lock (_f.Responses)
            {
                var timeouts = _f.Responses.Where(r => r.Item1 == ResponseStatus.RES_TIMEOUT && r.Item2.Cmd == 0x12).ToList();
                Assert.Single(timeouts);
                Assert.Equal(silent, timeouts[0].Item2.MacAddress);
            }
        }

        [Fact]
        public void FramesWithBadCrcHeaderOrTrailerAreDropped()
        {
            var good = Common.BuildCommand(ReceiverFixture.Pad("PAD001"), new byte[] { 2, 0x0A, 0xA0 });
            var bad = new[] { 11, 1, 13 }.Select(i => { var f = (byte[])good.Clone(); f[i] ^= 0xFF; return f; });

            Assert.Equal(new[] { ResponseStatus.RES_ERR, ResponseStatus.RES_ERR, ResponseStatus.RES_ERR }, Inject(bad).Select(r => r.Item1).ToArray());
        }

        [Fact]
        public void FrameLayoutRoundTrip()
        {
            BulidCmdStatus status;
            var exdl = BulidCommond.Bulid_CMD_EXDL(out status, ConstantManager.Baddress, 1, 7, "031409");
            Assert.Equal(64, exdl.Length);
            Assert.Equal(new byte[] { 0xA0, 0xE0 }.Concat(ConstantManager.Baddress), exdl.Take(8));
            Assert.Equal(new byte[] { 9, 0x09, 1, 7 }.Concat(Encoding.ASCII.GetBytes("031409")), exdl.Skip(8).Take(10));
            Assert.Equal(new byte[] { new CRC8Calc(CRC8_POLY.CRC8_CCITT).Checksum(exdl.Skip(8).Take(10).ToArray()), 0xDE, 0xAF }, exdl.Skip(18).Take(3));
            Assert.Equal(0xF4, new CRC8Calc(CRC8_POLY.CRC8_CCITT).Checksum(Encoding.ASCII.GetBytes("123456789")));
            var rscm = BulidCommond.Bulid_CMD_RSCM(out status, ConstantManager.Baddress, exdl);
            Assert.Equal(new byte[] { 10, 0x29 }.Concat(exdl.Skip(9).Take(9)), rscm.Skip(8).Take(11));

            var resi = new byte[] { 28, 0x11 }.Concat(Encoding.ASCII.GetBytes("SN1")).Concat(new byte[24]).ToArray();
            var parsed = Inject(new[] { Common.BuildCommand(ReceiverFixture.Pad("PAD009"), resi) }).Single();
            Assert.Equal(ResponseStatus.RES_DATA, parsed.Item1);
            Assert.Equal("SN1", ((RESIModel)parsed.Item2).DeviceSN);
            Assert.Equal(ReceiverFixture.Pad("PAD009"), parsed.Item2.MacAddress);
        }

        /// <summary>
        /// Hands raw reports to the receive path as the HID port does; returns what it reported for them.
        /// </summary>
        private List<Tuple<ResponseStatus, BaseModel>> Inject(IEnumerable<byte[]> frames)
        {
            var seen = new List<Tuple<ResponseStatus, BaseModel>>();
            var thread = Thread.CurrentThread;
            Action<ResponseStatus, BaseModel> record = (s, m) => { if (Thread.CurrentThread == thread) seen.Add(Tuple.Create(s, m)); };
            _f.Device.OnReceivedData += record;
            foreach (var frame in frames)
                BaseManager.GetInstance().UsbHidPort_OnDataRecieved(null, new DataRecievedEventArgs(frame));
            _f.Device.OnReceivedData -= record;
            return seen;
        }
    }
}
