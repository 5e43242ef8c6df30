/*
 * Row models for student score Excel reports. Each student row holds a flat list of per-question
 * scores, and GroupScores splits that list into one sub-list per major question number.
 * StudentScoreQuestionIdNumber is the shared cell type and can be built with or without a major
 * question number; without one, BigNumber stays 0, so all such entries land in the same group.
 */
using K12SmartLessonIClicker.Forms.Models;
using System.Collections.Generic;
using System.Linq;

namespace K12SmartLessonIClicker.Forms.Manager.Reports.Models
{
    /// <summary>
    /// 学生总分数据
    /// </summary>
    public class StudentScoreDetailExcelItemModel
    {
        public StudentScoreDetailExcelItemModel()
        {
            // Starts with an empty list so callers can add scores without a null check; if null is
            // assigned later, GroupScores throws from GroupBy.
            Scores = new List<StudentScoreQuestionIdNumber>();
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 分数
        /// </summary>
        public List<StudentScoreQuestionIdNumber> Scores { get; set; }

        /// <summary>
        /// 按主观题题号转换为列表
        /// </summary>
        public List<List<StudentScoreQuestionIdNumber>> GroupScores
        {
            get
            {
                // Built fresh on every get, so adding to or removing from the returned lists never
                // changes Scores.
                List<List<StudentScoreQuestionIdNumber>> questionNoTwolist = new List<List<StudentScoreQuestionIdNumber>>();
                //按题号分组
                IEnumerable<IGrouping<int, StudentScoreQuestionIdNumber>> questionNolist = this.Scores.GroupBy(p => p.BigNumber);
                // GroupBy keeps groups in the order in which each BigNumber first appears, and
                // items keep their order within a group; e.g. BigNumbers 1, 2, 1 give [[first,
                // third], [second]].
                foreach (var item in questionNolist)
                {
                    List<StudentScoreQuestionIdNumber> ds = new List<StudentScoreQuestionIdNumber>();
                    ds.AddRange(item);
                    questionNoTwolist.Add(ds);
                }

                return questionNoTwolist;
            }
        }

    }

    /// <summary>
    /// 学生分数详情
    /// </summary>
    public class StudentScoreDetailExcelQuestionItemModel
    {
        public StudentScoreDetailExcelQuestionItemModel()
        {
            // Empty at construction so QuestionNo can be appended to directly.
            QuestionNo = new List<StudentScoreQuestionIdNumber>();
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 分数
        /// </summary>
        public float Socre { get; set; }
        /// <summary>
        /// 大题题号 小题题号 q_i_x
        /// </summary>
        public List<StudentScoreQuestionIdNumber> QuestionNo { get; set; }

    }

    /// <summary>
    /// 学生题目分值详情
    /// </summary>
    public class StudentScoreQuestionIdNumber
    {
        /// <summary>
        /// 学生题目分值详情
        /// </summary>
        /// <param name="questionId">题组Id</param>
        /// <param name="number">题目编号</param>
        /// <param name="score">分值</param>
        public StudentScoreQuestionIdNumber(long questionId, int number, float score)
        {
            // This constructor leaves BigNumber at its default of 0.
            this.QuestionId = questionId;
            this.Score = score;
            this.Number = number;
        }


        /// <summary>
        /// Sets QuestionId, Number and Score through the three-argument constructor first, then
        /// BigNumber.
        /// </summary>
        public StudentScoreQuestionIdNumber(long questionId, int bigNumber, int number, float score)
                  : this(questionId,  number,  score)
            {
            this.BigNumber = bigNumber;
           
        }

        /// <summary>
        /// 题目ID
        /// </summary>
        public long QuestionId { get; set; }

        /// <summary>
        /// 题目编号
        /// </summary>
        public int Number { get; set; }
        /// <summary>
        /// 分值
        /// </summary>
        public float Score { get; set; }

        /// <summary>
        /// 大题题号
        /// </summary>
        public int BigNumber { get; set; }



    }
}
