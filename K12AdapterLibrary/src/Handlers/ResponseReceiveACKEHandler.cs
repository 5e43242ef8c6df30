/*
 * Handles ACK-E replies. Cmd 0x0e clears DeviceInfo.IsConnect and publishes a change event once,
 * and every other Cmd is ignored.
 */
using K12AdapterLibrary.DataCache;
using K12AdapterLibrary.EventBus;
using K12AdapterLibrary.Models.EventModel;
using K12AnswerAdapter;

namespace K12AdapterLibrary.Handlers
{
    /// <summary>
    /// 处理ACKE
    /// </summary>
    public class ResponseReceiveACKEHandler
    {
        public void Entry(BaseModel model)
        {
            if(model.Cmd == 0x0e)//基站返回连接失败
            {
                BaseDisconnect(model);
            }
        }

        private void BaseDisconnect(BaseModel model)
        {
            // Only the change from connected publishes, so repeated 0x0e replies stay silent until
            // something sets IsConnect again.
            if (DeviceInfo.IsConnect)//第一次
            {
                DeviceInfo.IsConnect = false;
                //通知老师打开基站
                EventBusManager.Instance.Publish(new DeviceChangedEventData(DeviceInfo.IsConnect));
            }

        }
    }
}
