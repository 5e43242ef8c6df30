namespace K12SmartLessonIClicker.Enums
{
    /// <summary>
    /// 判题结果：全对、半对、错误或未答。
    /// </summary>
    public enum Judge
    {
        Empty = 0,
        Full = 1,
        Half = 2,
    }
}
