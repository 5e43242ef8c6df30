namespace K12SmartLessonIClicker.Forms.Models
{
    /// <summary>
    /// 向授权平台验证的结果
    /// </summary>
    public class ServerVerifyResult
    {
        /// <summary>
        /// The names ActivateManager gives the result types; None is NetOK.
        /// </summary>
        public static class ErrorType
        {
            public const ServerVerifyResultType None = ServerVerifyResultType.NetOK;
            public const ServerVerifyResultType Network = ServerVerifyResultType.Network;
            public const ServerVerifyResultType Local = ServerVerifyResultType.Local;
        }

        public ServerVerifyResult(ServerVerifyResultType type, bool isVaild, string errorMsg)
        {
            Type = type;
            IsVaild = isVaild;
            ErrorMsg = errorMsg;
        }

        public ServerVerifyResultType Type { get; private set; }

        /// <summary>
        /// 平台是否认可此激活码
        /// </summary>
        public bool IsVaild { get; private set; }

        public string ErrorMsg { get; private set; }
    }
}
