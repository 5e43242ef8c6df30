namespace K12SmartLessonIClicker.Enums
{
    /// <summary>
    /// 学生提交状态；records count the students whose IsCommit is 1.
    /// </summary>
    public enum CommitQuestionType
    {
        NoCommit = 0,
        AnsweringNotCommit = 1,
    }
}
