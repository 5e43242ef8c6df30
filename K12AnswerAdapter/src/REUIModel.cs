namespace K12AnswerAdapter
{
    /// <summary>
    /// 答题器上的学生信息
    /// </summary>
    public class REUIModel : BaseModel
    {
        public string StudentNum { get; set; }
        public string StudentCardId { get; set; }
        public string StudentName { get; set; }

        public REUIModel()
        {
            Cmd = 0x16;
        }
    }
}
