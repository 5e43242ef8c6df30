namespace K12SmartLessonIClicker.Common
{
    /// <summary>
    /// 字符串扩展
    /// </summary>
    public static class StringExtend
    {
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }
}
