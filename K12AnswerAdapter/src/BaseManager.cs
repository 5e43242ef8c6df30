/*
 * Owns the single connection to the USB HID base station. It loads a byte table from disk, wires
 * the HID port's arrival, removal, sent and received events, and runs a background loop that
 * retransmits commands in QueueSendCmd until they are acknowledged or give up. Incoming frames are
 * checked for header, length, CRC8 and trailer, then decoded through AnalyzeCommond. They are
 * matched against queued commands to mark them acknowledged, deduplicated by packet sequence and
 * raised to subscribers as ResponseStatus results. The receive path and the resend loop share
 * QueueSendCmd under a lock on the queue itself. Callers get the instance with GetInstance, call
 * Open once and register handlers to receive results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.IO;

namespace K12AnswerAdapter
{
    public class BaseManager
    {
        private static readonly object lockHelper = new object();
        private static volatile BaseManager _instance = null;

        private K12AnswerAdapter.Hid.UsbHidPort usbHidPort;

        private BaseManager()
        {
            // The resend thread is created here but only started by Open; as a background thread
            // it does not keep the process alive on exit.
            _repeatThread = new Thread(RepeatSendCmd);
            _repeatThread.IsBackground = true;
        }

        public static BaseManager GetInstance()
        {
            // Double-checked locking: the outer test skips lockHelper once the instance exists,
            // and the inner test stops two threads that both saw null from each constructing one;
            // _instance is volatile so the unlocked read sees the published instance.
            if (_instance == null)
            {
                lock (lockHelper)
                {
                    if (_instance == null)
                        _instance = new BaseManager();
                }
            }
            return _instance;
        }

        private bool _usbConnected = false;
        /// <summary>
        /// Set true by the arrival handler and false by the removal handler; the setter also lets
        /// callers overwrite it directly.
        /// </summary>
        public bool UsbConnected
        {
            get { return _usbConnected; }
            set { _usbConnected = value; }
        }
        /// <summary>
        /// Passed to AnalyzeCommond.Analyza_BASE_CMD with every valid frame, so SetNewDefice
        /// changes how later frames are decoded.
        /// </summary>
        private bool IsNewDevice { get; set; }

        /// <summary>
        /// Sequence number of the last data frame passed on; a nonzero repeat of it is discarded as
        /// a duplicate.
        /// </summary>
        private short packNumber = 0;

        public void SetNewDefice(bool isNewDevice)
        {
            IsNewDevice = isNewDevice;
        }

        #region 法开放
        /// <summary>
        /// 打开基站设备
        /// </summary>
        /// <returns></returns>
        public bool Open()
        {
            // Once the port exists, Open returns true without redoing anything, which also keeps
            // _repeatThread.Start from running twice, since a started Thread cannot be started
            // again.
            if (usbHidPort != null)
            {
                return true;
            }

            // The file is read relative to the process's current directory, so the working
            // directory decides whether it is found.
            string path = Environment.CurrentDirectory + "/gbk.dzk";
            FileStream fs = null;
            try
            {
                fs = new System.IO.FileStream(path, FileMode.Open, FileAccess.Read);
                FontLib = new byte[fs.Length];
                fs.Read(FontLib, 0, FontLib.Length);
            }
            catch (IOException ex)
            {
                // Any IOException, including a missing file, is logged and returns false before
                // the port is created, so usbHidPort stays null and a later Open starts over.
                LogerHelper.Error("BaseManager->Open", ex.ToString());
                return false;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }

            // Only a device with this vendor ID, product ID and preferred interface raises the
            // specified-device arrival and removal events.
            usbHidPort = new K12AnswerAdapter.Hid.UsbHidPort();
            usbHidPort.VendorId = 0x483; //483
            usbHidPort.ProductId = 0x5750;
            usbHidPort.PreferredInterface = 0x0100;
            usbHidPort.OnSpecifiedDeviceArrived += new EventHandler(UsbHidPort_OnSpecifiedDeviceArrived);
            usbHidPort.OnSpecifiedDeviceRemoved += new EventHandler(UsbHidPort_OnSpecifiedDeviceRemoved);
            usbHidPort.OnDataSent += new EventHandler(UsbHidPort_OnDataSent);
            usbHidPort.OnDataRecieved += new K12AnswerAdapter.Hid.DataRecievedEventHandler(UsbHidPort_OnDataRecieved);

            // Device-change window messages are routed to DeviceChangeNotifier_DeviceNotify, which
            // hands them to the port so it can raise the arrival and removal events.
            DeviceChangeNotifier.Start(usbHidPort);
            DeviceChangeNotifier.DeviceNotify += new DeviceChangeNotifier.DeviceNotifyDelegate(DeviceChangeNotifier_DeviceNotify);

            _repeatThread.Start();

            return true;
        }

        public bool Close()
        {
            return true;
        }
        #endregion



        #region Usb事件
        /// <summary>
        /// Usb插入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UsbHidPort_OnSpecifiedDeviceArrived(object sender, EventArgs e)
        {
            // The flag is updated before subscribers are notified, so a handler reading
            // UsbConnected sees the new state.
            _usbConnected = true;

            if (_deviceChangedHandler != null)
            {
                _deviceChangedHandler(BaseStatus.BASE_STATUS_ARRIVED);
            }

            System.Diagnostics.Debug.WriteLine("-----基站插入电脑.");
        }

        /// <summary>
        /// Usb移除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UsbHidPort_OnSpecifiedDeviceRemoved(object sender, EventArgs e)
        {
            _usbConnected = false;

            if (_deviceChangedHandler != null)
            {
                _deviceChangedHandler(BaseStatus.BASE_STATUS_REMOVED);
            }

            System.Diagnostics.Debug.WriteLine("-----基站拔出电脑.");
        }

        /// <summary>
        /// Usb发送成功
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UsbHidPort_OnDataSent(object sender, EventArgs e)
        {
            System.Diagnostics.Debug.WriteLine("-----[" + DateTime.Now.ToString("HH:mm:ss fff") + "]基站发送数据成功.");
        }

        /// <summary>
        /// 接收Usb返回的数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public void UsbHidPort_OnDataRecieved(object sender, K12AnswerAdapter.Hid.DataRecievedEventArgs args)
        {
            // Every raw frame reaches the back-data handler with 1 before any validation, even
            // frames rejected below.
            byte[] data = args.data;

            //9/27修改，解决换页时频繁显示
            if (data.Length > 8 && data[9] == 0x26)
            {

            }
            else
            {
                // Frames whose byte 9 is 0x26 are only left out of this debug log; they are
                // processed like any other.
                System.Diagnostics.Debug.WriteLine("-----[" + DateTime.Now.ToString("HH:mm:ss fff") + "]基站接收数据." + Common.ByteConvertToHexStr(data, ' '));
            }

            if (_backDataHandler != null)
            {
                _backDataHandler(data, 1);
            }

            // Frames shorter than 13 bytes are reported as RES_ERR with the raw bytes in
            // ResultData and go no further.
            if (data.Length < 13)
            {
                if (_receiveDataHandler != null)
                {
                    _receiveDataHandler(ResponseStatus.RES_ERR, new BaseModel { ResultData = data });
                }

                return;
            }

            // The frame is dropped when either header byte differs from 0xA0 0xE0.
            if (data[0] != 0xA0 || data[1] != 0xE0)
            {
                if (_receiveDataHandler != null)
                {
                    _receiveDataHandler(ResponseStatus.RES_ERR, new BaseModel { ResultData = data });
                }

                return;
            }

            // Frame layout: bytes 0-1 header, 2-7 device address, 8 payload length n, 9 to 8+n
            // payload, 9+n CRC8, 10+n and 11+n trailer, then an optional two-byte sequence at
            // 12+n. With n = 3 the payload is bytes 9-11, the CRC byte 12, the trailer 13-14 and
            // the sequence 15-16.
            var address = data.Skip(2).Take(6).ToArray();
            int datalen = Convert.ToInt32(data[8]);
            // A frame needs at least 12 + n bytes to cover payload, checksum and trailer; the
            // sequence bytes are not required.
            if (data.Length < 12 + datalen)
            {
                if (_receiveDataHandler != null)
                {
                    _receiveDataHandler(ResponseStatus.RES_ERR, new BaseModel { ResultData = data });
                }

                return;
            }

            var cmddata = data.Skip(9).Take(datalen).ToArray();
            var checknum = data.Skip(9 + datalen).Take(1).First();
            // The CRC8-CCITT covers the length byte and the payload, bytes 8 through 8+n, but not
            // the header or address.
            var checkdata = data.Skip(8).Take(1 + datalen).ToArray();
            var checknumber = new CRC8Calc(CRC8_POLY.CRC8_CCITT);

            if (checknumber.Checksum(checkdata) != checknum)
            {
                if (_receiveDataHandler != null)
                {
                    _receiveDataHandler(ResponseStatus.RES_ERR, new BaseModel { ResultData = data });
                }

                return;
            }

            if (data[10 + datalen] != 0xDE || data[11 + datalen] != 0xAF)
            {
                if (_receiveDataHandler != null)
                {
                    _receiveDataHandler(ResponseStatus.RES_ERR, new BaseModel { ResultData = data });
                }

                return;
            }


            // Decoding happens before the command type is checked, so acknowledgements and data
            // frames both produce a resultData.
            var resultData = AnalyzeCommond.Analyza_BASE_CMD(address, cmddata, IsNewDevice);

            // 0xFF is an acknowledgement: payload byte 1 names the acknowledged command, and the
            // remaining bytes go to ConfirmReceive as extra match data, which only command 0x0C
            // uses.
            if (cmddata[0] == 0xFF)
            {
                //确认收到指令
                ConfirmReceive(address, cmddata[1], cmddata.Skip(2).ToArray());
                ResponseData(ResponseStatus.RES_ACKO, resultData);
            }
            else if (cmddata[0] == 0xFE)
            {
                // 0xFE is reported as RES_ACKE without calling ConfirmReceive, so no queued
                // command is marked by it.
                ResponseData(ResponseStatus.RES_ACKE, resultData);
            }
            else
            {
                //确认收到指令
                ConfirmReceive(address, cmddata[0]);

                //获取包序号
                var senserBytes = data.Skip(11 + datalen + 1).Take(2).ToArray();
                // The sequence bytes sit just after the trailer; with fewer than two present the
                // sequence counts as 0. BitConverter reads them in the machine's byte order.
                short senser = senserBytes.Length < 2 ? (short)0 : BitConverter.ToInt16(senserBytes, 0);

                // The duplicate test runs after ConfirmReceive, so a dropped duplicate still marks
                // its command. Sequence 0 is never a duplicate and resets packNumber: sequences 5,
                // 5 deliver once, while 5, 0, 5 deliver three times.
                if (senser != 0 && senser == packNumber)
                {
                    //重复包后丢弃
                    return;
                }

                packNumber = senser;

                ResponseData(ResponseStatus.RES_DATA, resultData);
            }
        }

        /// <summary>
        /// Raises the receive handler only when someone is subscribed; the RES_ERR paths above call
        /// the handler directly instead.
        /// </summary>
        private void ResponseData(ResponseStatus status, BaseModel model)
        {
            if (_receiveDataHandler != null)
            {
                _receiveDataHandler(status, model);
            }
        }

        /// <summary>
        /// 基站状态变更
        /// </summary>
        /// <param name="msg"></param>
        private void DeviceChangeNotifier_DeviceNotify(Message msg)
        {
            System.Diagnostics.Debug.WriteLine("-----基站状态变更.");
            // Lets the HID port inspect the device-change message to decide whether its matched
            // device arrived or left.
            usbHidPort.ParseMessages(ref msg);
        }
        #endregion

        #region 事件增减

        public void SetDeviceChangedHandler(DeviceChangedHandler handler, bool isCover = true)
        {
            // With isCover true, the default, every earlier subscriber is dropped and only handler
            // remains; with false it is added alongside them. The other two setters follow the
            // same rule.
            if (isCover)
            {
                _deviceChangedHandler = null;
            }
            _deviceChangedHandler += handler;
        }

        public void RemoveDeviceChangedHandler(DeviceChangedHandler handler)
        {
            _deviceChangedHandler -= handler;
        }

        /// <summary>
        /// Back-data subscribers receive 1 as the second argument for frames received from the port
        /// and 0 for frames passed to BackSendData.
        /// </summary>
        public void SetBackDataHandler(BackDataHandler handler, bool isCover = true)
        {
            if (isCover)
            {
                _backDataHandler = null;
            }
            _backDataHandler += handler;
        }

        public void RemoveBackDataHandler(BackDataHandler handler)
        {
            _backDataHandler -= handler;
        }



        public void SetReceiveDataHandler(ReceiveDataHandler handler, bool isCover = true)
        {
            if (isCover)
            {
                _receiveDataHandler = null;
            }
            _receiveDataHandler += handler;
        }

        public void RemoveReceiveDataHandler(ReceiveDataHandler handler)
        {
            _receiveDataHandler -= handler;
        }

        private event DeviceChangedHandler _deviceChangedHandler;
        private event BackDataHandler _backDataHandler;
        private event ReceiveDataHandler _receiveDataHandler;

        #endregion

        #region 指令消息管理

        internal Thread _repeatThread;
        /// <summary>
        /// Holds a send count and wait time per command byte, with at most one entry per byte as
        /// kept by SetRepeateCmdInfo.
        /// </summary>
        internal List<RepeateCmd> _repeateCmds = new List<RepeateCmd>();
        /// <summary>
        /// Shared by ConfirmReceive on the receive side and by RepeatSendCmd; both lock the queue
        /// object itself while touching it.
        /// </summary>
        internal Queue<CommandInfo> QueueSendCmd = new Queue<CommandInfo>();

        /// <summary>
        /// Resent apart from the queue by SendActionRepeate and cleared only when its send limit is
        /// reached; ConfirmReceive does not touch it.
        /// </summary>
        internal CommandInfo ActionCommand = null;

        private CommandManager _cmdManager;
        internal byte[] FontLib = null;
        /// <summary>
        /// Defaults are 5 sends and 200 ms, then 10 sends and 100 ms, exposed through the four
        /// properties below.
        /// </summary>
        private int _repeatSendCount = 5;
        private int _repeatSendTime = 200;
        private int _turnSendCount = 10;
        private int _turnSendTime = 100;

        public int RepeatSendCount
        {
            get { return _repeatSendCount; }
            set { _repeatSendCount = value; }
        }

        public int RepeatSendTime
        {
            get { return _repeatSendTime; }
            set { _repeatSendTime = value; }
        }


        public int TurnSendCount
        {
            get { return _turnSendCount; }
            set { _turnSendCount = value; }
        }

        public int TurnSendTime
        {
            get { return _turnSendTime; }
            set { _turnSendTime = value; }
        }

        public void SetRepeateCmdInfo(byte cmd, int sendCount, int waitTime)
        {
            // Updates the existing entry for cmd in place, otherwise appends one, so each command
            // byte keeps a single entry.
            var model = _repeateCmds.FirstOrDefault(p => p.cmd == cmd);
            if (model != null)
            {
                model.SendCount = sendCount;
                model.WaitTime = waitTime;
            }
            else
            {
                model = new RepeateCmd { cmd = cmd, SendCount = sendCount, WaitTime = waitTime };
                _repeateCmds.Add(model);
            }
        }


        public void DeleteRepeateCmdInfo(byte[] cmds)
        {
            // Command bytes with no entry are ignored.
            foreach (var cmd in cmds)
            {
                var model = _repeateCmds.FirstOrDefault(p => p.cmd == cmd);
                if (model != null)
                {
                    _repeateCmds.Remove(model);
                }
            }
        }

        /// <summary>
        /// 获取指令管理器
        /// </summary>
        /// <returns></returns>
        public CommandManager GetCommandManager()
        {
            // Created on the first call with the port as it is at that moment and reused
            // afterwards; the resend loop sends through this same instance.
            if (_cmdManager == null)
            {
                _cmdManager = new CommandManager(usbHidPort, this);
            }

            return _cmdManager;
        }


        /// <summary>
        /// 收到指令确认
        /// </summary>
        /// <param name="cmd"></param>
        private void ConfirmReceive(byte[] address, byte cmd, byte[] data = null)
        {
            // Every queued command with a matching Cmd is a candidate. For 0x0C the extra data
            // must equal bytes 10-11 of the queued frame and the address must match, and only the
            // first such entry is marked. For 0x0E, 0x0F and 0x20 the first entry with that byte
            // is marked whatever its address. For any other command every entry whose address
            // matches, or is null, is marked. Marked entries are removed once RepeatSendCmd finds
            // them at the head.
            lock (QueueSendCmd)
            {
                var list = QueueSendCmd.Where(p => p.Cmd == cmd);
                foreach (var item in list)
                {
                    if (cmd == 0x0C)
                    {
                        var dataarray = item.CmdArray.Skip(10).Take(2).ToArray();

                        //信息收藏
                        if (Common.CompareBytes(data, dataarray) && Common.CompareBytes(address, item.DeviceAddress))
                        {
                            item.IsOk = true;
                            break;
                        }
                    }
                    else if (cmd == 0x0E || cmd == 0x0F || cmd == 0x20)
                    {
                        item.IsOk = true;
                        break;
                    }
                    else
                    {
                        if (item.DeviceAddress == null || Common.CompareBytes(address, item.DeviceAddress))
                        {
                            item.IsOk = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 指令重发
        /// </summary>
        private void RepeatSendCmd()
        {
            // Runs forever, looking at one queue entry per pass with a 1 ms sleep between passes.
            // An acknowledged head is removed. It is removed with RES_TIMEOUT when SendCount has
            // reached MaxSentCound or, for command 0x23, two seconds after StartTime. Otherwise it
            // moves to the tail, resent first if WaitTime has passed, so one waiting command does
            // not block those behind it.
            while (true)
            {
                // sentOver records whether this pass resent a queued command; the action command
                // is only considered on passes that did not, so the two are never sent in the same
                // pass.
                bool sentOver = false;
                if (QueueSendCmd.Count > 0)
                {
                    lock (QueueSendCmd)
                    {
                        var info = QueueSendCmd.Peek();
                        if (info.IsOk)
                        {
                            QueueSendCmd.Dequeue();
                        }
                        else if ((info.SendCount >= info.MaxSentCound) || (info.Cmd == 0x23 && info.StartTime.AddSeconds(2).CompareTo(DateTime.Now) < 0))
                        {
                            // The timeout report takes the command byte from frame byte 9 and the
                            // device address from bytes 2-7, the same layout incoming frames use.
                            ResponseData(ResponseStatus.RES_TIMEOUT, new BaseModel { Cmd = info.CmdArray[9], MacAddress = info.CmdArray.Skip(2).Take(6).ToArray(), Status = true });
                            QueueSendCmd.Dequeue();
                        }
                        else
                        {
                            // Example: with WaitTime 200 and SendTime t, the entry is resent on
                            // the first pass at or after t + 200 ms, and each resend raises
                            // SendCount by one.
                            if (DateTime.Now.CompareTo(info.SendTime.AddMilliseconds(info.WaitTime)) >= 0)
                            {
                                info.SendCount = info.SendCount + 1;
                                info.SendTime = DateTime.Now;
                                GetCommandManager().SendCommand(info.CmdArray, false);
                                QueueSendCmd.Enqueue(QueueSendCmd.Dequeue());
                                sentOver = true;
                            }
                            else
                            {
                                //未到重发时间则移动到末尾
                                QueueSendCmd.Enqueue(QueueSendCmd.Dequeue());
                            }
                        }
                    }
                }

                //闯关规则重发
                if (sentOver == false)
                    SendActionRepeate();

                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// 闯关规则重发
        /// </summary>
        private void SendActionRepeate()
        {
            // The limit check runs before the time check: with MaxSentCound 3 and SendCount
            // starting at 0 there are three sends, and the next pass clears ActionCommand without
            // sending.
            if (ActionCommand != null)
            {
                if (ActionCommand.SendCount >= ActionCommand.MaxSentCound)
                {
                    ActionCommand = null;
                    return;
                }

                if (DateTime.Now.CompareTo(ActionCommand.SendTime.AddMilliseconds(ActionCommand.WaitTime)) >= 0)
                {
                    ActionCommand.SendCount = ActionCommand.SendCount + 1;
                    ActionCommand.SendTime = DateTime.Now;
                    GetCommandManager().SendCommand(ActionCommand.CmdArray, false);
                }
            }
        }

        /// <summary>
        /// Reports outgoing frames to back-data subscribers with 0, the counterpart of the 1 used
        /// for received frames.
        /// </summary>
        internal void BackSendData(byte[] data)
        {
            if (_backDataHandler != null)
            {
                _backDataHandler(data, 0);
            }
        }

        #endregion
    }
}
