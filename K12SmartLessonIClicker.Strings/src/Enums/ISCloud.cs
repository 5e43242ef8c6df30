namespace K12SmartLessonIClicker.Enums
{
    /// <summary>
    /// 习题与云端的同步状态，存于 Tb_LibraryPackage.CloudModify（1 = 已同步）。
    /// </summary>
    public enum ISCloud
    {
        Synchronized = 1,
    }
}
