/*
 * Describes one question for display: its number, stem, explanation, answer, type, option count
 * and scores. Two read-only properties turn the stored Type and Answer into display text.
 */
using System;

namespace K12SmartLessonIClicker.AppService.QuestionWork.Dto
{
    public class QuestionView
    {
        public Int64 QuestionId { get; set; }
        /// <summary>
        /// 题号
        /// </summary>
        public int Number { get; set; }
        /// <summary>
        /// 题干
        /// </summary>
        public String Content { get; set; }
        /// <summary>
        /// 解析
        /// </summary>
        public String Explain { get; set; }
        /// <summary>
        /// 答案
        /// </summary>
        public string Answer { get; set; }
        public double CorrectRate { get; set; }
        /// <summary>
        /// Only for Type 2 is the stored answer turned into a mark. "1" gives "√", "0" gives "X",
        /// and any other value gives an empty string. Every other type returns Answer unchanged,
        /// which may be null.
        /// </summary>
        public string AnswerDes
        {
            get
            {
                if (Type == 2)
                    return "1".Equals(Answer) ? "√" : "0".Equals(Answer) ? "X" : "";
                else
                    return Answer;
            }
        }

        public int Type { get; set; }
        /// <summary>
        /// Maps Type 0, 1 and 2 to their labels. Any other value, such as 3 or -1, falls through to
        /// the last label.
        /// </summary>
        public string TypeDes
        {
            get
            {
               if(Type == 0)
                {
                    return "单选题";
                }
                if(Type == 1)
                {
                    return "多选题";
                }
                if(Type == 2)
                {
                    return "判断题";
                }
                return "批改题";
            }
        }

        // 选项数
        public int Options { get; set; }
        /// <summary>
        /// 题目对应得分
        /// </summary>
        public float Score { get; set; }
        /// <summary>
        /// 未得分数
        /// </summary>
        public float MissingScore { get; set; }
        public int BigNum { get; set; }
    }
}
