namespace K12SmartLessonIClicker.Forms.Manager.EventDatas
{
    /// <summary>
    /// 个人信息改变消息类型
    /// </summary>
    public enum PersonChangeTypes
    {
        /// <summary>
        /// Explicit values start at 1, so the default 0 matches no change type.
        /// </summary>
        School=1,//切换学校，切换学段
        Course=2,//切换科目
        Grade=3,//切换年部，切换年级
        Exit=4,//退出登录
    }
}
