/*
 * Reacts to base station status changes. A connect sends the GTBI command built by BulidCommond,
 * and the error text Send returns is discarded. A disconnect publishes
 * DeviceChangedEventData(false) only while DeviceInfo.IsConnect is still true, so repeated
 * disconnects announce once.
 */
using K12AdapterLibrary.AnswerAdapter;
using K12AdapterLibrary.DataCache;
using K12AdapterLibrary.EventBus;
using K12AdapterLibrary.Models.EventModel;
using K12AnswerAdapter;

namespace K12AdapterLibrary.Handlers
{
    /// <summary>
    /// 设备状态处理
    /// </summary>
    public class DeviceStatusChangedHandler
    {
        public void Handle(BaseStatus status)
        {
            switch (status)
            {
                case BaseStatus.DeviceConnect:
                    BulidCmdStatus bulildCmdStatus;
                    byte[] cmdGTBIValue = BulidCommond.Bulid_CMD_GTBI(out bulildCmdStatus);
                    K12DeviceManager.Instance.Send(bulildCmdStatus, cmdGTBIValue, true);//发送命令   
                    break;
                case BaseStatus.DeviceDisconnect:
                    // Same once-only check as ResponseReceiveACKEHandler.BaseDisconnect, so either
                    // path, whichever comes first, reports the loss.
                    if (DeviceInfo.IsConnect)//第一次
                    {
                        DeviceInfo.IsConnect = false;
                        //通知老师打开基站
                        EventBusManager.Instance.Publish(new DeviceChangedEventData(DeviceInfo.IsConnect));

                    }
                    break;
                default:
                    break;
            }
        }
    }
}
