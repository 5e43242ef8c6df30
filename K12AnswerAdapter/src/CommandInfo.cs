using System;

namespace K12AnswerAdapter
{
    /// <summary>
    /// 等待确认（或轮发）的一条已发送指令
    /// </summary>
    public class CommandInfo
    {
        public byte Cmd { get; set; }

        /// <summary>
        /// 整个64字节报文
        /// </summary>
        public byte[] CmdArray { get; set; }

        /// <summary>
        /// 目标地址，确认回应须来自这个地址
        /// </summary>
        public byte[] DeviceAddress { get; set; }

        public bool IsOk { get; set; }

        public int SendCount { get; set; }

        public int MaxSentCound { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime SendTime { get; set; }

        /// <summary>
        /// 重发间隔（毫秒）
        /// </summary>
        public int WaitTime { get; set; }
    }
}
