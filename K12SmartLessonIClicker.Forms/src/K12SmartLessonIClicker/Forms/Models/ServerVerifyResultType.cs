namespace K12SmartLessonIClicker.Forms.Models
{
    /// <summary>
    /// 验证结果类型：NetOK 表示平台已应答，其余为网络或本地数据出错。
    /// </summary>
    public enum ServerVerifyResultType
    {
        NetOK,
        Network,
        Local,
    }
}
