/*
 * Prints frames from the device manager's back-data callback to the console, with a millisecond
 * timestamp and space-separated hex.
 */
using K12AdapterLibrary.EventBus;
using K12AdapterLibrary.Models.EventModel;
using K12AnswerAdapter;
using System;
using System.Text;

namespace K12AdapterLibrary.Handlers
{
    /// <summary>
    /// 设备回传数据
    /// </summary>
    public class DeviceBackDataHandler
    {
        /// <summary>
        /// 处理回显
        /// </summary>
        /// <param name="data"></param>
        /// <param name="flag">1 发送数据 2 点名 3 接收数据</param>
        public void Handle(byte[] data,int flag)
        {
            // A frame with flag 1 and byte 9 equal to 0x26 is not printed. For flag 1 the array
            // must therefore have at least ten bytes.
            if (flag == 1 && data[9] == 0x26)//点名不打印了
            {
                return;
            }           
                Console.WriteLine("上位机 " + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss:fff")+ " " + Common.ByteConvertToHexStr(data, ' '));                
                string res =Encoding.UTF8.GetString(data);
        }
    }
}
