namespace K12AnswerAdapter
{
    /// <summary>
    /// 提交讲评结果
    /// </summary>
    public class SDCMModel : BaseModel
    {
        /// <summary>
        /// 学号
        /// </summary>
        public string StudentNum { get; set; }
        /// <summary>
        /// 题号
        /// </summary>
        public int QuestionNo { get; set; }
        /// <summary>
        /// 批改结果
        /// </summary>
        public string CorrectResult { get; set; }

        public SDCMModel()
        {
            Cmd = 0x08;
        }
    }
}
