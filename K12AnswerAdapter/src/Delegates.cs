namespace K12AnswerAdapter
{
    /// <summary>
    /// 基站插入/拔出
    /// </summary>
    public delegate void DeviceChangedHandler(BaseStatus status);

    /// <summary>
    /// 收到并解析好的基站数据
    /// </summary>
    public delegate void ReceiveDataHandler(ResponseStatus status, BaseModel model);

    /// <summary>
    /// 原始报文回显，flag 1 接收 0 发送
    /// </summary>
    public delegate void BackDataHandler(byte[] data, int flag);
}
