namespace K12SmartLessonIClicker.Enums
{
    /// <summary>
    /// 资源类型。
    /// </summary>
    public enum ResourceTypes
    {
    }
}
