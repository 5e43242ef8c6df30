/*
 * Enumerations naming the application's forms and the kinds of change a form message can signal:
 * opening, closing or updating.
 */
namespace K12SmartLessonIClicker.Forms.Manager.EventDatas
{
    /// <summary>
    /// 定义窗体类型枚举
    /// </summary>
    public enum FrmTypes
    {
        /// <summary>
        /// Values come from implicit numbering starting at 0, so inserting a member shifts every
        /// later value.
        /// </summary>
        FrmLogin,
        FrmHome,
        FrmDownLoadResources,
        FrmChooseClass,
        FrmDistriQuestionStemList,
        FrmTipMsgForm,
        FrmQuestionCustom,
        FrmStudentListAnswer,
        FrmClassRecord,
        FrmQuestionsAnalyze,
        FrmQuestionsAnalyzeDetails,
        FrmSendResources,
        FrmAnswerList,
        FrmQuestionModifyAnswer,
        FrmUpdate,
        FrmMenu,
    }

    /// <summary>
    /// 定义消息类型枚举
    /// </summary>
    public enum FrmChangeTypes
    {
        FrmOpen,
        FrmClose,
        FrmUpdata
    }

}
