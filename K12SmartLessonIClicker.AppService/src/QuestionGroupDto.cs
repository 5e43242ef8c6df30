/*
 * Carries one question group's scoring settings and its child questions between the library
 * package pages and the Tb_QusetionGroup entity.
 */
using K12SmartLessonIClicker.Enums;
using System.Collections.Generic;

namespace K12SmartLessonIClicker.AppService
{
    public class QuestionGroupDto
    {
        public QuestionGroupDto()
        {
            // The list starts empty, so GetScoreSum gives 0 for a non-zero type when no questions
            // were added.
            QuestionList = new List<QuestionResourceDto>();
        }
        public int Id { get; set; }
        public string Order { get; set; }
        public int Number { get; set; }
        public float Score { get; set; }
        public float MissScore { get; set; }
        public string Title { get; set; }
        public QuestionType QType { get; set; }
        public long PackageId { get; set; }
        public List<QuestionResourceDto> QuestionList { get; set; }

        /// <summary>
        /// A type of 0 returns Score as the whole group's total. Any other value treats Score as
        /// per-question, so Score 2.5 with 4 questions gives 10.
        /// </summary>
        public float GetScoreSum(int type)
        {
            if (type == 0)
            {
                return Score;
            }
            return Score * QuestionList.Count;
        }
    }
}
