namespace K12AnswerAdapter
{
    /// <summary>
    /// 查找基站
    /// </summary>
    public class FDBIModel : BaseModel
    {
        public FDBIModel()
        {
            Cmd = 0x18;
        }
    }
}
