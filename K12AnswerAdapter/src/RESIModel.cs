namespace K12AnswerAdapter
{
    /// <summary>
    /// 答题器信息
    /// </summary>
    public class RESIModel : BaseModel
    {
        public string DeviceSN { get; set; }
        public byte[] Address { get; set; }
        public string ProductionDate { get; set; }

        public RESIModel()
        {
            Cmd = 0x11;
        }
    }
}
