/*
 * Describes a question-library package and its questions, and derives the package's objective
 * score from its question groups. The package constructor starts with an empty QuestionGroupList.
 * ObjectiveScore walks every question of every group in that list and totals the scores of
 * questions whose Type is 0, 1 or 2.
 */
using System.Collections.Generic;
using System.Linq;

namespace K12SmartLessonIClicker.AppService
{
    public  class LibraryPackageDto
    {
        /// <summary>
        /// The list is created here so that a new package starts with no groups rather than a null
        /// list.
        /// </summary>
        public LibraryPackageDto()
        {
            this.QuestionGroupList = new List<QuestionGroupDto>();
        }
        public long Id { get; set; }
        public int CloudId { get; set; }

        public string Title { get; set; }

        public int Type { get; set; }

        public int IsScore { get; set; }

        public float Score { get; set; }

        public string CloudKey { get; set; }

        public long GradeId { get; set; }

        public long SemesterId { get; set; }

        public long SourceId { get; set; }

        public long LibraryId { get; set; }
        public long FKClassRoomId { get; set; }

        public int CloudModify { get; set; }

        public int IsOpen { get; set; }

        /// <summary>
        /// This can still be set to null from outside, which is why ObjectiveScore checks it.
        /// </summary>
        public List<QuestionGroupDto> QuestionGroupList { get; set; }

        /// <summary>
        /// Computed on every read and never stored. A null or empty group list gives 0. Scores are
        /// summed as float and rounded to one decimal with Math.Round's default to-even rule, so
        /// 2.25 + 3 = 5.25 becomes 5.2, while 1.5 + 2.37 = 3.87 becomes 3.9.
        /// </summary>
        public float ObjectiveScore
        {
            get
            {
                if (QuestionGroupList==null)
                {
                    return 0;
                }
                return
                    (float)
                        System.Math.Round(
                            QuestionGroupList.SelectMany(p => p.QuestionList)
                                .Where(p => p.Type == 0 || p.Type == 1 || p.Type == 2)
                                .Sum(p => p.Score), 1);
            }
        }


    }
    public class QuestionResourceDto
    {   
        /// <summary>
        /// 设置后默认0，题干最优顺序
        /// </summary>
        public long Id { get; set; }

        public string UUId { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        /// 选项个数，点题时需要
        /// </summary>
        public int Options { get; set; }

        /// <summary>
        /// 分数
        /// </summary>
        public float Score { get; set; }

        /// <summary>
        /// 题干类型:0-选择题  1-判断题  2-填空题 3-解答题 4-数学方程式 5-结束语6-评分7-作图题
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 题干内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 解析
        /// </summary>
        public string Explain { get; set; }

        /// <summary>
        /// 答案
        /// </summary>
        public string Answer { get; set; }

        /// <summary>
        /// FK_题库包Id
        /// </summary>
        public long PackageId { get; set; } 

        /// <summary>
        /// 题干组Id(默认0)
        /// </summary>
        public long FKQusetionGroupId { get; set; }

        /// <summary>
        /// Used by the work service as the credit for an answer graded IsCorrect == 2, in place of
        /// the full Score.
        /// </summary>
        public float MissingScore { get; set; }
    }
}
