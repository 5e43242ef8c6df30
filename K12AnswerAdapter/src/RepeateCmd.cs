namespace K12AnswerAdapter
{
    /// <summary>
    /// 某条指令自己的重发次数和间隔（毫秒），没有设置的指令用 BaseManager 的默认值
    /// </summary>
    public class RepeateCmd
    {
        public byte cmd { get; set; }

        public int SendCount { get; set; }

        public int WaitTime { get; set; }
    }
}
