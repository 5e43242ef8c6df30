namespace K12AnswerAdapter
{
    /// <summary>
    /// 答题器心跳
    /// </summary>
    public class WCHRModel : BaseModel
    {
        public int DataId { get; set; }

        public WCHRModel()
        {
            Cmd = 0x26;
        }
    }
}
