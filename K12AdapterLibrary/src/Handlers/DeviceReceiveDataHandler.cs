/*
 * Dispatches each device response to one of three handlers chosen by ResponseStatus. The handlers
 * are supplied in the constructor. A null model, or one whose Status is false, stops here; the
 * failure is logged with its ErrorMsg. ReceiveData goes to the data handler, ACK-O to the ACK-O
 * handler as an ACKOModel, and ACK-E to the ACK-E handler. Any other status is ignored.
 */
using K12AdapterLibrary.AnswerAdapter;
using K12AdapterLibrary.DataCache;
using K12AdapterLibrary.EventBus;
using K12AdapterLibrary.Models;
using K12AdapterLibrary.Models.EventModel;
using K12AnswerAdapter;
using System;

namespace K12AdapterLibrary.Handlers
{
    /// <summary>
    /// 设备回应数据
    /// </summary>
    public class DeviceReceiveDataHandler
    {
        private ResponseReceiveACKEHandler mReceiveACKEHandler;

        private ResponseReceiveACKOHandler mReceiveACKOHandler;

        private ResponseReceiveDataHandler mReceiveDataHandler;

        public DeviceReceiveDataHandler(ResponseReceiveACKEHandler receiveACKEHandler , ResponseReceiveACKOHandler receiveACKOHandler, ResponseReceiveDataHandler receiveDataHandler)
        {
            // The handlers are stored without null checks, so a null handler only fails when its
            // status arrives and is then caught and logged below.
            mReceiveACKEHandler = receiveACKEHandler;
            mReceiveACKOHandler = receiveACKOHandler;
            mReceiveDataHandler = receiveDataHandler;
        }

        /// <summary>
        /// 处理接收数据
        /// </summary>
        /// <param name="status"></param>
        /// <param name="model"></param>
        public void Handle(ResponseStatus status,BaseModel model)
        {
            try
            {
                if (model == null)
                {
                    return;
                }
                if (!model.Status)
                {
                    EventBusManager.Instance.Publish(new LogEventData(LogEventData.LogType.Info, "[DEV-行105]-" + model.ErrorMsg));
                    return;
                }
          
                if (status == ResponseStatus.ResponseReceiveData) //处理接收数据
                {
                    mReceiveDataHandler.Entry(model);
                }
                else if (status == ResponseStatus.ResponseReceiveACKO) //处理ACK-O
                {
                    // The as cast gives null for a model of another type, and
                    // ResponseReceiveACKOHandler.Entry returns on null.
                    mReceiveACKOHandler.Entry(model as ACKOModel);
                }
                else if (status == ResponseStatus.ResponseReceiveACKE) //处理ACK-E
                {
                    mReceiveACKEHandler.Entry(model);
                }             
            }
            catch (Exception e)
            {
                // Exceptions from any handler are logged and swallowed, so the callback into the
                // device manager does not throw.
                EventBusManager.Instance.Publish(new LogEventData(e));             
            }
           
        }
    }
}
