namespace K12AnswerAdapter
{
    /// <summary>
    /// 指令生成状态。BulidCommond 写 CMD_ 开头的名字，上层读 OK/ADDRESSERR/DATAERR，两套名字是同一个值。
    /// </summary>
    public enum BulidCmdStatus
    {
        CMD_OK = 0,
        OK = CMD_OK,
        CMD_ERROR_ADDRESS = 1,
        ADDRESSERR = CMD_ERROR_ADDRESS,
        CMD_ERROR_DATA = 2,
        DATAERR = CMD_ERROR_DATA,
        NOCONNECT = 3
    }

    /// <summary>
    /// 基站状态：插入/拔出，BASE_STATUS_ 与 Device 两套名字是同一个值。
    /// </summary>
    public enum BaseStatus
    {
        BASE_STATUS_ARRIVED = 0,
        DeviceConnect = BASE_STATUS_ARRIVED,
        BASE_STATUS_REMOVED = 1,
        DeviceDisconnect = BASE_STATUS_REMOVED
    }

    /// <summary>
    /// 基站回应状态，RES_ 与 ResponseReceive 两套名字是同一个值。
    /// </summary>
    public enum ResponseStatus
    {
        RES_DATA = 0,
        ResponseReceiveData = RES_DATA,
        RES_ACKO = 1,
        ResponseReceiveACKO = RES_ACKO,
        RES_ACKE = 2,
        ResponseReceiveACKE = RES_ACKE,
        RES_ERR = 3,
        RES_TIMEOUT = 4
    }
}
