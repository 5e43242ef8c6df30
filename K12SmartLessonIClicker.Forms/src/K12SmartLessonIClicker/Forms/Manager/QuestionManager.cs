/*
 * Turns a library package into one shared, static question set with the class's students, then
 * grades each incoming clicker answer set against it. LoadQuestionWork must run before
 * SetStudentAnswer, because grading looks students up in WorkView.Students and pairs answers with
 * WorkView.Questions by position. A reload reuses the existing view, resets its timing and rate,
 * then replaces the student and question arrays.
 */
using System.Collections.Generic;
using System.Linq;
using K12AdapterLibrary.Models.EventModel;
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.AppService.LessonResources.Dto;
using K12SmartLessonIClicker.AppService.QuestionWork.Dto;
using K12SmartLessonIClicker.Enums;
using K12SmartLessonIClicker.Strings;

namespace K12SmartLessonIClicker.Forms.Manager
{
    public class QuestionManager
    {
        /// <summary>
        /// Shared by every method here, so each load or answer changes the one instance all callers
        /// see.
        /// </summary>
        public static QuestionWorkView WorkView { get; private set; }

        public static ExerciserResourceDto ExerciserResource { get; private set; }

        public static LibraryPackageDto LibraryPackage { get; private set; }

        //对象化题目数据
        public static void LoadQuestionWork(ExerciserResourceDto exerciserResource, LibraryPackageDto libraryPackage,string workName)
        {
            ExerciserResource = exerciserResource;
            LibraryPackage = libraryPackage;

            // The first load creates the view. Later loads reuse it, zeroing WorkTime and
            // CorrectRate through ClearQuestionWorkView.
            if (WorkView == null)
            {
                WorkView = new QuestionWorkView();
            }
            else
            {
                ClearQuestionWorkView();
            }

            WorkView.Students = ClassLoginDataCache.StudentListCache.Select(p =>
                new StudentView { StudentId = p.StudentId, Name = p.Name }).ToArray();

            WorkView.WorkName = workName;

            // A nonzero IsScore selects ObjectiveScore as the work's score. Otherwise the score is
            // 0.
            if (libraryPackage.IsScore != 0)
                WorkView.Score = libraryPackage.ObjectiveScore;
            else
                WorkView.Score = 0;

            var questions = new List<QuestionView>();
            // Groups and their questions are flattened in list order. That array position is what
            // an answer's index is graded against, so this order must match the order of the
            // clicker's answers.
            foreach (var group in libraryPackage.QuestionGroupList)
            {
                foreach (var item in group.QuestionList)
                {
                    var qv = new QuestionView
                    {
                        Answer = item.Answer,
                        QuestionId = item.Id,
                        Score = item.Score,
                        Explain = item.Explain,
                        Number = item.Number,
                        Type = item.Type,
                        Options = item.Options,
                        BigNum = (int)item.FKQusetionGroupId,
                        MissingScore = item.MissingScore
                    };

                    questions.Add(qv);
                }
            }


            WorkView.Questions = questions.ToArray();
        }

        public static void SetStudentAnswer(ReceiveAnswerEventData answer)
        {
            // SingleOrDefault throws if two students share an id. An id matching no student ends
            // the call without grading.
            var student =
                WorkView.Students.SingleOrDefault(p => p.StudentId == answer.Answer.kid);
            //先判断刷题学生是否接入了课堂，如果没有接入直接返回
            if (student == null) return;

            student.IsCommit = (int)CommitQuestionType.AnsweringNotCommit;
            var answers = answer.Answer.answers.Select(p => p.answer).ToArray();
            JudgeQuestionResult(student, answers);
        }

        //判题
        private static void JudgeQuestionResult(StudentView student, string[] answers)
        {
            var results = new List<ResultView>();
            // Answer i is graded against question i. More answers than questions would push the
            // index past the question array and throw.
            for (var i = 0; i < answers.Count(); i++)
            {
                var result = new ResultView();
                var question = WorkView.Questions[i];
                // Separators are stripped so "A,C" becomes "AC", the form compared with the stored
                // answer.
                var answer = answers[i].Replace(",", "");
                result.QuestionId = question.QuestionId;
                result.Result = answer;
                switch (question.Type)
                {
                    //单选
                    case (int)QuestionType.SingleSelection:
                        result.IsCorrect = question.Answer.Equals(answer) ? 1 : 0;
                        break;
                    //多选题
                    case (int)QuestionType.MultipleSelection:
                        if (answer.Equals(question.Answer))
                        {
                            result.IsCorrect = (int)Judge.Full;//全对
                        }
                        else if (!string.IsNullOrEmpty(answer) && answer.All(p => question.Answer.IndexOf(p) >= 0))
                        {
                            result.IsCorrect = (int)Judge.Half;//半对
                        }
                        else
                        {
                            result.IsCorrect = (int)Judge.Empty;//全错
                        }
                        break;
                    //判断题
                    case (int)QuestionType.Judgment:
                        // "Y" maps to "1" and "N" to "0", and any other text stays unchanged. The
                        // mapped value is also what gets stored as the result.
                        var str = answer.Equals("Y") ? "1" : answer.Equals("N") ? "0" : answer;
                        result.Result = str;
                        result.IsCorrect = question.Answer.Equals(str) ? 1 : 0;
                        break;
                    // Other question types keep the ResultView's default IsCorrect.
                    default: break;
                }

                results.Add(result);
            }

            // Replaces any earlier results, so a student's later submission overwrites the
            // previous one.
            student.Results = results.ToArray();
        }

        //清除上一次收到的答案
        private static void ClearQuestionWorkView()
        {
            WorkView.WorkTime = 0;
            WorkView.CorrectRate = 0;
            for (var i = 0; i < WorkView.StudentCount; i++)
            {
                var student = WorkView.Students[i];
                student.IsCommit = (int)CommitQuestionType.NoCommit;
                student.Results = new ResultView[] { };
            }
        }
    }
}
