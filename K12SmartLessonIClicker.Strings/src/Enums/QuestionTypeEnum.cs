namespace K12SmartLessonIClicker.Enums
{
    /// <summary>
    /// 题目选项类型，与题目的 Type 字段比较（0 单选，1 多选，2 判断）。
    /// </summary>
    public enum QuestionTypeEnum
    {
        SingleOptions = 0,
        MultipleOptions = 1,
        Judgment = 2,
    }
}
