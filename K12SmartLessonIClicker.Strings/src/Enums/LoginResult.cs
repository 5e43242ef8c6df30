namespace K12SmartLessonIClicker.Enums
{
    /// <summary>
    /// 登录结果。Compared with the row count that saving the school choice returns, where 0 means
    /// nothing was saved.
    /// </summary>
    public enum LoginResult
    {
        LoginSuccess = 0,
    }
}
