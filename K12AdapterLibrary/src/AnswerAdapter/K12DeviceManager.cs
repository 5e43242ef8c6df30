/*
 * Wraps BaseManager in a lazily created singleton. The constructor registers three callbacks, sets
 * resend parameters for three command codes and opens the manager, and the callbacks simply
 * re-raise their arguments as public events. Send turns selected build failures into error text
 * and only passes the bytes to the command manager when there is no error. RepeateSend and
 * PadRepeateSend rebroadcast the command kept in the static _backCommond, which the constructor
 * creates.
 */
using K12AdapterLibrary.EventBus;
using K12AdapterLibrary.Models;
using K12AnswerAdapter;
using System;

namespace K12AdapterLibrary.AnswerAdapter
{
    /// <summary>
    /// 设备管理
    /// </summary>
    public class K12DeviceManager
    {
        #region 字段
        /// <summary>
        /// Set on the first read of Instance; that read constructs the manager and opens it.
        /// </summary>
        private static K12DeviceManager _instance;

        /// <summary>
        /// 设备改变
        /// </summary>
        public event Action<BaseStatus> OnDeviceChanged;

        /// <summary>
        /// 接收数据
        /// </summary>
        public event Action<ResponseStatus,BaseModel> OnReceivedData;

        /// <summary>
        /// 回传数据
        /// </summary>
        public event Action<byte[],int > OnBackData;

        /// <summary>
        /// 练习后台补发的报文
        /// </summary>
        public static BackCommond _backCommond = null;
        private static object _lock = new object();
        #endregion
        #region  构造函数
        private K12DeviceManager()
        {
            _backCommond = new BackCommond();
            manager = BaseManager.GetInstance();
            // The handlers are registered before Open, so events raised once the manager is open
            // reach them.
            manager.SetDeviceChangedHandler(OnDeviceChangedHandler, true);
            manager.SetReceiveDataHandler(OnReceiveDataHandler, true);
            manager.SetBackDataHandler(OnBackDataHandler, true);
            // 0x23, 0x0b and 0x0c are the Cmd values that ResponseReceiveACKOHandler answers, so
            // these settings govern resends of the steps in its naming sequence.
            manager.SetRepeateCmdInfo(0x23,30,60);//设置点名重发的次数和时间
            manager.SetRepeateCmdInfo(0x0b, 3, 3000);//设置发送姓名重发的次数和时间
            manager.SetRepeateCmdInfo(0x0c, 3, 5000);//广播姓名重发的次数和时间
            manager.SetNewDefice(true);//新旧设备判断
            manager.Open();

        }
        #endregion

        #region 属性
        /// <summary>
        /// The BaseManager obtained in the constructor. Send and the two resend methods use its
        /// command manager.
        /// </summary>
        public BaseManager manager
        {
            get; private set;
        }

        /// <summary>
        /// 获取单例
        /// </summary>
        public static K12DeviceManager Instance
        {
            // Creation is lazy and not locked, and merely reading Instance opens the device.
            get
            {
                if (_instance == null)
                {
                    _instance = new K12DeviceManager();
                }
                return _instance;
            }
        }
        #endregion

        #region 方法
        private void OnDeviceChangedHandler(BaseStatus status)
        {
            // With no subscriber attached, the status is dropped.
            OnDeviceChanged?.Invoke(status);
        }

        private void OnReceiveDataHandler(ResponseStatus status, BaseModel model)
        {
            OnReceivedData?.Invoke(status, model);
        }

        private void OnBackDataHandler(byte[] data,int flag)
        {            
            // DeviceBackDataHandler.Handle has the same (data, flag) shape and is a likely
            // subscriber.
            OnBackData?.Invoke(data, flag);            
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="status"></param>
        /// <param name="data"></param>
        /// <param name="isRepeat"></param>
        /// <returns></returns>
        public string Send(BulidCmdStatus status, byte[] data,bool isRepeat = true)
        {
            // A mapped status returns its text without sending anything. For example, NOCONNECT
            // yields "基站没有连接". OK and every unmapped status send the data and return whatever
            // SendCommand returns.
            string err_info = string.Empty;
            err_info = StatusMapStr(status);
            if (string.IsNullOrEmpty(err_info))
            {
                err_info = manager.GetCommandManager().SendCommand(data, isRepeat);
            }
            return err_info;
        }

        /// <summary>
        /// 状态码映射
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        private string StatusMapStr(BulidCmdStatus status)
        {
            // Only three statuses are mapped. Every other status maps to the empty string, which
            // Send treats as permission to send.
            string err_info = string.Empty;
            //仅仅映射部分
            switch (status)
            {
                case BulidCmdStatus.NOCONNECT:
                    err_info = "基站没有连接";
                    break;
                case BulidCmdStatus.ADDRESSERR:
                    err_info = "发送地址错误";
                    break;
                case BulidCmdStatus.DATAERR:
                    err_info = "发送数据格式错误";
                    break;
                default:
                    err_info = string.Empty;
                    break;
            }
            return err_info;
        }
        /// <summary>
        /// 请求重传
        /// </summary>
        public void RepeateSend(byte[] macAddress)
        {
            // Only acts while _backCommond.IsRepeate is set. GetSession here also registers or
            // refreshes the device.
            if (_backCommond.IsRepeate)
            {
                //要求重传并且需要回答的问题已经回答过了，就不补发该录音 
                //将客户端不回答的话就会一直不断地补发
                K12AnwerAdapterSession session = K12AnwerAdapterSessionFactory.GetSession(macAddress);
                // Rebroadcast is skipped only when all of these hold: the session exists, the
                // current question's WorkName matches the stored command, the type is GatherAnswer
                // or Question, and the student has answered. In every other case the command is
                // sent again.
                if (session != null && DataCache.QuestionCache.CurrentQuestion != null && DataCache.QuestionCache.CurrentQuestion.WorkName == _backCommond.WorkName)
                {
                    if (_backCommond.Type == BackCommond.BackCommondType.GatherAnswer
                    || _backCommond.Type == BackCommond.BackCommondType.Question)
                    {
                        if (session.IsAnswer)
                        {
                            return;
                        }
                    }                    
                }
                //广播补发
                byte[] broadcastBytes = _backCommond.Commond.Clone() as byte[];
                BulidCmdStatus queststatus;
                // The cloned command is wrapped in an RSCM frame to ConstantManager.Baddress. It
                // is sent through RepeatSendCommand only when the build reports OK; otherwise
                // nothing is sent.
                byte[] queryAddressValue = BulidCommond.Bulid_CMD_RSCM(out queststatus, ConstantManager.Baddress, broadcastBytes);
                if (queststatus == BulidCmdStatus.OK)
                {
                    manager.GetCommandManager().RepeatSendCommand(queryAddressValue);
                }
            }          
        }

        /// <summary>
        /// 普通练习请求重传
        /// </summary>
        public void PadRepeateSend()
        {
            //广播补发
            byte[] broadcastBytes = _backCommond.Commond.Clone() as byte[];     
            // Bypasses the status mapping, the IsRepeate flag and the answered check, and discards
            // Send's result text.
            Send(BulidCmdStatus.OK, broadcastBytes, true);//发送命令         
        }
        #endregion

    }
}
