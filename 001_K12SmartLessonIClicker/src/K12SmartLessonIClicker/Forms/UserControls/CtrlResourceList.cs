using System;
using DSkin.Controls;
using K12SmartLessonIClicker.AppService;

namespace K12SmartLessonIClicker.Forms.UserControls
{
    /// <summary>习题资源列表 (placeholder: only what FrmDownLoadResources and FrmSendResources compile against; the exercise-list job writes it).</summary>
    public class CtrlResourceList : DSkinUserControl
    {
        public CtrlResourceList(ILessonResourcesService lessonResourcesService, IClassRecordService classRecordService, IQuestionService questionService, string title)
        {
        }

        public void IncreaseResources()
        {
            throw new NotImplementedException();
        }
    }
}
