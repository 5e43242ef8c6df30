namespace K12SmartLessonIClicker.Enums
{
    /// <summary>
    /// 提示框类型。FrmDialogs shows OK and cancel for YesNo, one button for Ok and IKnow, and its
    /// default layout for every other kind.
    /// </summary>
    public enum MsgType
    {
        YesNo,
        Ok,
        OK,
        IKnow,
        HitOK,
        IsOk,
        OkCancel,
        OK2Cancel2,
        YesOrNo,
        Warn,
        Warning,
        question,
        error,
        Error,
        Failure,
        AlertMsg,
        MsgAlert,
        MsgLoad,
        MsgError,
        Information,
        IsTip,
        LogOut,
        Image,
    }
}
