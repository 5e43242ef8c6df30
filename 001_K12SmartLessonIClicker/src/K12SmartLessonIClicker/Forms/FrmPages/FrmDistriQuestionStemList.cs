using System;
using K12SmartLessonIClicker.AppService.LessonResources.Dto;

namespace K12SmartLessonIClicker.Forms.FrmPages
{
    /// <summary>下发答题题目列表 (placeholder: only what ManagerFrmPages compiles against; the send-questions job writes it).</summary>
    public class FrmDistriQuestionStemList : FrmBase
    {
        public bool SetQuestionStem(ExerciserResourceDto exerciserResource)
        {
            throw new NotImplementedException();
        }
    }
}
