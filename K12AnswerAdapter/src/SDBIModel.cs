namespace K12AnswerAdapter
{
    /// <summary>
    /// 基站信息
    /// </summary>
    public class SDBIModel : BaseModel
    {
        public string BaseSN { get; set; }
        public byte[] Address { get; set; }
        public string ProductionDate { get; set; }
        public string Version { get; set; }
        public int Channel { get; set; }
        public string BaseName { get; set; }
        public string BasePower { get; set; }
        public int RepeatTime { get; set; }

        public SDBIModel()
        {
            Cmd = 0x0E;
        }
    }
}
