namespace K12AnswerAdapter
{
    /// <summary>
    /// 下发作业
    /// </summary>
    public class WKDLModel : BaseModel
    {
        /// <summary>
        /// 作业名称
        /// </summary>
        public string WorkName { get; set; }
        /// <summary>
        /// 作业数量
        /// </summary>
        public int WorkCount { get; set; }
        /// <summary>
        /// 作业类型
        /// </summary>
        public int [] WorkType { get; set; }

        /// <summary>
        /// 初始化
        /// </summary>
        public WKDLModel(string workName,int workCount,int[] workType)
        {
            // 0x01 is the same command byte the homework download builders write.
            Cmd = 0x01;
            WorkName = workName;
            WorkCount = workCount;
            WorkType = workType;
        }
    }
}
