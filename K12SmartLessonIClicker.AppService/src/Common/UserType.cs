namespace K12SmartLessonIClicker.Common
{
    /// <summary>
    /// 云平台用户类型；登录只接受教师账户
    /// </summary>
    public enum UserType
    {
        TeacherAccount = 1,
    }
}
