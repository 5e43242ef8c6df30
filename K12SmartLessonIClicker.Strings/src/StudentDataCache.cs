/*
 * Holds one student's record in the current class: identity, device serial, sign-in and heartbeat
 * times, and answer state. The byte key derived from the device serial is computed once and then
 * cached. Online status is recalculated on every read from the last heartbeat time.
 */
using System;
using System.Collections.Generic;

namespace K12SmartLessonIClicker.Strings
{
    /// <summary>
    /// 服务器保存学生信息缓存类
    /// </summary>
    public class StudentDataCache
    {
        public object lockobj = new object();
        /// <summary>
        /// 学生
        /// </summary>
        public int StudentId { get; set; }
        public int StudentUserId { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 学号
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// 设备SN码
        /// </summary>
        public string DeviceSn { get; set; }
        /// <summary>
        /// 设备SN码
        /// </summary>
        public string ONumber { get; set; }


        /// <summary>
        /// Backing cache for macAddress. Null means the key has not been derived yet, so the getter
        /// computes it on the first read.
        /// </summary>
        private byte[] _macAddress { get; set; }
        /// <summary>
        /// 设备SN码从第8位起截取，用于UDP心跳包解析关联遥控器用户
        /// </summary>
        public byte[] macAddress
        {
            get
            {
                if (_macAddress != null)
                {
                    return _macAddress;
                }
                // Serials shorter than 13 characters yield an empty array instead of a short key,
                // so the derived key is either empty or at least 6 bytes long.
                if (string.IsNullOrEmpty(DeviceSn) || DeviceSn.Length < 13)
                {
                    _macAddress = new byte[0];
                }
                else
                {
                    // Takes every character from index 7 onward as ASCII bytes; for example, a
                    // 13-character serial gives 6 bytes. The result is cached, so changing
                    // DeviceSn later does not change the key unless the setter resets it to null.
                    _macAddress = System.Text.Encoding.ASCII.GetBytes(DeviceSn.Substring(7));
                }
                return _macAddress;
            }
            set
            {
                this._macAddress = value;
            }
        }

        /// <summary>
        /// 是否绑定iclicker,管理社保存绑定iclicker的映射关系
        /// </summary>
        public bool IsBind { get; set; }
        /// <summary>
        /// 最后签到时间
        /// </summary>
        public DateTime? SignTime { get; set; }
        /// <summary>
        /// 最后心跳时间
        /// </summary>
        public DateTime? HeartTime { get; set; }
        /// <summary>
        /// 是否在线
        /// </summary>
        public bool IsOnline
        {
            get
            {
                if (HeartTime.HasValue)
                {
                    // Online means the last heartbeat is at most 30 seconds old. A heartbeat at
                    // 10:00:00 counts as online until 10:00:30 inclusive, and a student with no
                    // heartbeat is always offline.
                    var ts = HeartTime.Value.AddMilliseconds(30000);
                    if (ts.CompareTo(DateTime.Now) >= 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }


        /// <summary>
        /// 请求注册顺序的姓名
        /// </summary>
        public List<string> NameAry { get; set; }

        /// <summary>
        /// 请求注册顺序IClicker的按键值
        /// </summary>
        public List<string> AnswerList { get; set; }
        /// <summary>
        /// IClicker按键对应按键值映射
        /// </summary>
        public Dictionary<int, string[]> MapAnswer { get; set; }
        /// <summary>
        /// 是否已经作答
        /// </summary>
        public bool IsAnswer { get; set; }


        /// <summary>
        /// Creates the answer collections empty so that callers can add to them without null
        /// checks.
        /// </summary>
        public StudentDataCache()
        {
            NameAry = new List<string>();
            AnswerList = new List<string>();
            MapAnswer = new Dictionary<int, string[]>();

        }


    }
}
