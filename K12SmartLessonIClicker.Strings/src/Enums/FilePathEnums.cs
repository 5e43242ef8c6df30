namespace K12SmartLessonIClicker.Enums
{
    /// <summary>
    /// 本地文件夹名称：ToString() of each member is the folder name on disk.
    /// </summary>
    public enum FilePathEnums
    {
        DOWNLOAD_FIELPATH,
        DOWNLOAD_LESSON,
        DOWNLOAD_EXERCISE,
        DOWNLOAD_IMAGES,
        TEACHER_HEARD,
        INSTALLER_PATH,
        SAVE_WHITEBOARDIMAGES,
        installer,
    }
}
