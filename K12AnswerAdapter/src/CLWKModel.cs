namespace K12AnswerAdapter
{
    /// <summary>
    /// 清除作业
    /// </summary>
    public class CLWKModel : BaseModel
    {
        /// <summary>
        /// 作业名称
        /// </summary>
        public string WorkName { get; set; }

        /// <summary>
        /// 初始化
        /// </summary>
        public CLWKModel(string workName)
        {
            // 0x02 is the same command byte the erase builders use.
            Cmd = 0x02;
            WorkName = workName;
        }
    }
}
