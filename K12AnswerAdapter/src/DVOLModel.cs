namespace K12AnswerAdapter
{
    /// <summary>
    /// 答题器请求补发
    /// </summary>
    public class DVOLModel : BaseModel
    {
        public DVOLModel()
        {
            Cmd = 0x30;
        }
    }
}
