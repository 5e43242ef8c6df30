using System;
using Easy.MessageHub;
using K12AdapterLibrary.EventBus;
using K12AdapterLibrary.Handlers;
using K12AdapterLibrary.Models.EventModel;
using K12AnswerAdapter;
using K12SmartLessonIClicker.Forms.Manager.EventDatas;

namespace K12SmartLessonIClicker.Forms.Manager
{
    /// <summary>
    /// Bridges adapter-library events into the app. Question results and answers go out through
    /// MessageHub, adapter status becomes a session status message, and log entries go to
    /// K12Logger.
    /// </summary>
    public class AdapterDeviceManager : IEventHandler<AdapterStatusChangedEventData>, IEventHandler<DeviceChangedEventData>, IEventHandler<DistrubteQuestionResultEventData>, IEventHandler<LogEventData>, IEventHandler<ReceiveAnswerEventData>
    {
        private K12AdapterLibrary.AnswerAdapter.K12DeviceManager mDeviceManager;

        private DeviceBackDataHandler _DeviceBackDataHandler;
        private DeviceReceiveDataHandler _DeviceReceiveDataHandler;
        private DeviceStatusChangedHandler _DeviceStatusChangedHandler;

        private ResponseReceiveACKEHandler _ResponseReceiveACKEHandler;
        private ResponseReceiveACKOHandler _ResponseReceiveACKOHandler;
        private ResponseReceiveDataHandler _ResponseReceiveDataHandler;

        // 定时检查答题器心跳，超时的学生标为断开
        private System.Threading.Timer _heartBeatTimer;

        public AdapterDeviceManager()
        {
            mDeviceManager = K12AdapterLibrary.AnswerAdapter.K12DeviceManager.Instance;
            _ResponseReceiveACKEHandler = new ResponseReceiveACKEHandler();
            _ResponseReceiveACKOHandler = new ResponseReceiveACKOHandler();
            _ResponseReceiveDataHandler = new ResponseReceiveDataHandler();

            _DeviceBackDataHandler = new DeviceBackDataHandler();
            _DeviceStatusChangedHandler = new DeviceStatusChangedHandler();
            // The three response handlers are passed in so that received data is dispatched
            // through them.
            _DeviceReceiveDataHandler = new DeviceReceiveDataHandler(_ResponseReceiveACKEHandler, _ResponseReceiveACKOHandler, _ResponseReceiveDataHandler);

            // These subscriptions go on the shared device manager instance, and this class never
            // detaches them. Each additional AdapterDeviceManager adds another set, so every
            // callback would be handled once per instance.
            mDeviceManager.OnBackData += new Action<byte[], int>(_DeviceBackDataHandler.Handle);
            mDeviceManager.OnDeviceChanged += new Action<BaseStatus>(_DeviceStatusChangedHandler.Handle);
            mDeviceManager.OnReceivedData += new Action<ResponseStatus, BaseModel>(_DeviceReceiveDataHandler.Handle);
            _heartBeatTimer = new System.Threading.Timer(p => K12AdapterLibrary.AnswerAdapter.K12AnwerAdapterSessionFactory.MonitorHeartBeatTime(), null, 1000, 1000);
        }

        #region DistrubteQuestionResultEventData

        public DistrubteQuestionResultEventData EventHandle(DistrubteQuestionResultEventData evt)
        {
            MessageHub.Instance.Publish(evt);
            return evt;
        }

        #endregion

        #region AdapterStatusChangedEventData

        public AdapterStatusChangedEventData EventHandle(AdapterStatusChangedEventData evt)
        {
            // Only the session kid and the connection flag are carried over. "S" is always passed
            // as the third argument.
            MessageHub.Instance.Publish(new SessionStatusChangedEventData(evt.Session.kid, evt.IsConnect, "S"));
            return evt;
        }

        #endregion

        #region DeviceChangedEventData

        public DeviceChangedEventData EventHandle(DeviceChangedEventData evt)
        {
            MessageHub.Instance.Publish(evt);
            return evt;
        }

        #endregion

        #region LogEventData

        public LogEventData EventHandle(LogEventData evt)
        {
            // Error entries write evt.Error and every other type writes evt.Msg. A Msg on an error
            // entry is therefore not logged.
            if (evt.Type == LogEventData.LogType.Error)
            {
                K12Logger.Instance().WriteErrorLog(this.GetType(), evt.Error);
            }
            else
            {
                K12Logger.Instance().WriteInformationLog(this.GetType(), evt.Msg);
            }
            return evt;
        }

        #endregion

        public ReceiveAnswerEventData EventHandle(ReceiveAnswerEventData evt)
        {
            // The answer is stored before it is published, so subscribers reacting to the message
            // can already read it from QuestionManager.
            QuestionManager.SetStudentAnswer(evt);
            MessageHub.Instance.Publish(evt);
            return evt;
        }
    }
}
