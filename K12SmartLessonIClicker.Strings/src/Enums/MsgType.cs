namespace K12SmartLessonIClicker.Enums
{
    /// <summary>
    /// 提示框类型。FrmDialogs lays out two kinds: YesNo (取消 and 确定, for a question the caller goes on with
    /// on OK) and Ok/IKnow (我知道了 alone, which closes with Cancel, for a message that only tells). Every
    /// other name is an alias that takes the value of the kind its callers expect.
    /// </summary>
    public enum MsgType
    {
        YesNo = 0,
        Ok = 1,
        IKnow = 2,
        OK = Ok,
        HitOK = Ok,
        IsOk = YesNo,
        OkCancel = YesNo,
        OK2Cancel2 = Ok,
        YesOrNo = YesNo,
        Warn = Ok,
        Warning = Ok,
        question = YesNo,
        error = Ok,
        Error = Ok,
        Failure = Ok,
        AlertMsg = YesNo,
        MsgAlert = YesNo,
        MsgLoad = Ok,
        MsgError = Ok,
        // Asks (是否退出当前账号？) and tells (日志发送失败): both close under 取消/确定.
        Information = YesNo,
        IsTip = Ok,
        LogOut = YesNo,
        Image = Ok,
    }
}
