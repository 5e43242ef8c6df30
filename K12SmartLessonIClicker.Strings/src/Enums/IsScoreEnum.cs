namespace K12SmartLessonIClicker.Enums
{
    /// <summary>
    /// 习题是否计分。Compared with the int IsScore of a package, so the values are int constants.
    /// </summary>
    public static class IsScoreEnum
    {
        public const int 无分值 = 0;
    }
}
