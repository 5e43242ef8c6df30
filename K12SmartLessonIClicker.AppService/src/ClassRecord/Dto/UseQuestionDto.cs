namespace K12SmartLessonIClicker.AppService.ClassRecord.Dto
{
   public class UseQuestionDto
    {
        /// <summary>
        /// 题目Id
        /// </summary>
        public long QuestionId { get; set; }
        /// <summary>
        /// 题目答案
        /// </summary>
        public string QuestionAnswer { get; set; }
        /// <summary>
        /// 作答时间
        /// </summary>
        public int TakeTime { get; set; }
        /// <summary>
        /// 答题正确率
        /// </summary>
        public int CorrectRate { get; set; }
        /// <summary>
        /// 关联班级记录Id
        /// </summary>
        public long FKClassRecordId { get; set; }
    }
}
