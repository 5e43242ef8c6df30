namespace K12SmartLessonIClicker.Enums
{
    /// <summary>
    /// 操作模式：0为答题，1为批改。
    /// </summary>
    public enum OperationModeEnum
    {
        AnswerMode = 0,
        MarkMode = 1,
    }
}
