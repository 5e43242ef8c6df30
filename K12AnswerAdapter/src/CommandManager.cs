using System;
using System.Linq;

namespace K12AnswerAdapter
{
    /// <summary>
    /// 指令管理：唯一往基站写报文的地方，需要时把报文放进重发队列等待确认
    /// </summary>
    public class CommandManager
    {
        private K12AnswerAdapter.Hid.UsbHidPort _usbHidPort;
        private BaseManager _baseManager;

        public CommandManager(K12AnswerAdapter.Hid.UsbHidPort usbHidPort, BaseManager baseManager)
        {
            _usbHidPort = usbHidPort;
            _baseManager = baseManager;
        }

        /// <summary>
        /// 发送指令。isRepeat 为 true 时放进重发队列，直到收到确认或超时；成功返回空串，否则返回错误信息
        /// </summary>
        public string SendCommand(byte[] cmdArray, bool isRepeat)
        {
            if (_usbHidPort == null || !_baseManager.UsbConnected)
            {
                return "基站没有连接";
            }

            if (isRepeat)
            {
                // 有单独设置的指令按它的次数和间隔重发，其余用默认值
                var repeate = _baseManager._repeateCmds.FirstOrDefault(p => p.cmd == cmdArray[9]);
                lock (_baseManager.QueueSendCmd)
                {
                    _baseManager.QueueSendCmd.Enqueue(new CommandInfo
                    {
                        Cmd = cmdArray[9],
                        CmdArray = cmdArray,
                        DeviceAddress = cmdArray.Skip(2).Take(6).ToArray(),
                        SendCount = 1,
                        MaxSentCound = repeate != null ? repeate.SendCount : _baseManager.RepeatSendCount,
                        WaitTime = repeate != null ? repeate.WaitTime : _baseManager.RepeatSendTime,
                        StartTime = DateTime.Now,
                        SendTime = DateTime.Now
                    });
                }
            }

            _usbHidPort.SendData(cmdArray);
            _baseManager.BackSendData(cmdArray);
            return string.Empty;
        }

        /// <summary>
        /// 闯关规则补发：发送一次，之后按 TurnSendCount/TurnSendTime 轮发，不等确认
        /// </summary>
        public void RepeatSendCommand(byte[] cmdArray)
        {
            if (string.IsNullOrEmpty(SendCommand(cmdArray, false)))
            {
                _baseManager.ActionCommand = new CommandInfo
                {
                    Cmd = cmdArray[9],
                    CmdArray = cmdArray,
                    SendCount = 1,
                    MaxSentCound = _baseManager.TurnSendCount,
                    WaitTime = _baseManager.TurnSendTime,
                    StartTime = DateTime.Now,
                    SendTime = DateTime.Now
                };
            }
        }
    }
}
