namespace K12AnswerAdapter
{
    /// <summary>
    /// 答题器签到
    /// </summary>
    public class CNSGModel : BaseModel
    {
        /// <summary>
        /// 答题器序列号
        /// </summary>
        public string DeviceSN { get; set; }
        /// <summary>
        /// 学号
        /// </summary>
        public string StudentNum { get; set; }

        public CNSGModel()
        {
            Cmd = 0x22;
        }
    }
}
