namespace K12AnswerAdapter
{
    /// <summary>
    /// 提交单题答案
    /// </summary>
    public class SDEXModel : BaseModel
    {
        /// <summary>
        /// 答案（旧版，已解析）
        /// </summary>
        public string Answer { get; set; }
        /// <summary>
        /// 答案字节（新版，未解析）
        /// </summary>
        public byte Result { get; set; }

        public SDEXModel()
        {
            Cmd = 0x0A;
        }
    }
}
