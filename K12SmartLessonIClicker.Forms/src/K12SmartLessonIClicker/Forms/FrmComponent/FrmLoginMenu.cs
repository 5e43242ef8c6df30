namespace K12SmartLessonIClicker.Forms.FrmComponent
{
    /// <summary>
    /// 删除选中用户
    /// </summary>
    public delegate void DeleteUserInfoDelegate(string account);
    /// <summary>
    /// 切换选中地区
    /// </summary>
    public delegate void SelectLocalityDelegate(string name);
    /// <summary>
    /// 切换选中用户
    /// </summary>
    public delegate void SelectUserLoginDelegate(string account);
}
