namespace K12AnswerAdapter
{
    /// <summary>
    /// 按键返回【控制指令】
    /// </summary>
    public class ACKOModel : BaseModel
    {
        /// <summary>
        /// 设备名
        /// </summary>
        public string Name { get; set; }

        public ACKOModel()
        {
            // 0xFF matches the acknowledgement command byte written by Bulid_CMD_ACKO.
            Cmd = 0xFF;
        }
    }

    /// <summary>
    /// 错误返回【控制指令】
    /// </summary>
    public class ACKEModel : BaseModel
    {
        /// <summary>
        /// 错误码
        /// </summary>
        public int ErrorCode { get; set; }

        public ACKEModel()
        {
            // 0xFE matches the error acknowledgement byte written by Bulid_CMD_ACKE.
            Cmd = 0xFE;
        }
    }
}
