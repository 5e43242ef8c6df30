/*
 * Keeps the static, shared lists of tablets connected as students, keyed by MAC byte arrays, and
 * publishes online and offline events for them on the event bus. AddSession is both registration
 * and heartbeat: a known device gets a fresh HeartTime, and an unknown one becomes a session only
 * if it matches the cached student list. If no student list is loaded yet, the device is parked in
 * PreSessions instead. TeacherLogin later promotes the parked devices that match and announces
 * every session that is not away. MonitorHeartBeatTime is meant to be called repeatedly; it marks
 * sessions that are no longer online as away and removes closed ones.
 */
using K12AdapterLibrary.EventBus;
using K12AdapterLibrary.Models.EventModel;
using K12AnswerAdapter;
using System;
using System.Collections.Generic;
using System.Linq;

namespace K12AdapterLibrary.AnswerAdapter
{
    /// <summary>
    ///  链接有线平板工厂
    /// </summary>
    public class K12AnwerAdapterSessionFactory
    {
        /// <summary>
        /// 有线链接学生
        /// </summary>
        private static List<K12AnwerAdapterSession> Sessions = new List<K12AnwerAdapterSession>();

        /// <summary>
        /// 预备链接学生
        /// </summary>
        private static List<PreSessionModel> PreSessions = new List<PreSessionModel>();


        /// <summary>
        /// Placeholder for a device that reported before any student list existed; it holds only
        /// the MAC and the time it was last heard from.
        /// </summary>
        internal class PreSessionModel
        {
            public PreSessionModel(byte[] macAddress)
            {
                this.MacAddress = macAddress;
                // The heartbeat starts at creation, and AddSession refreshes it each time the same
                // MAC reports again before class starts.
                this.HeartBeat = DateTime.Now;
            }

            public byte[] MacAddress
            {
                get;
                private set;
            }

            public DateTime HeartBeat
            {
                get;
                set;
            }

        }

        /// <summary>
        /// Serialises the creation of sessions in AddSession against TeacherLogin moving
        /// PreSessions into Sessions, so a device is not promoted twice.
        /// </summary>
        private static object _loginLock = new object();

        /// <summary>
        /// 当前链接学生
        /// </summary>
        public static List<Tuple<int,string>> ConnectStudent
        {
            // Works on a ToList snapshot and leaves out away sessions, returning a new (kid, name)
            // list on each read.
            get
            {
                List<Tuple<int, string>> res = new List<Tuple<int, string>>();
                foreach(var item in Sessions.ToList().Where(p=>!p.IsAway))
                {
                    res.Add(new Tuple<int, string>(item.kid,item.name));
                }
                return res;
            }
        }

        /// <summary>
        /// 获取状态为正常的kid集合
        /// </summary>
        public static List<int> GetAllConnectStudentKid
        {
            // Same filter as ConnectStudent, so both lists contain the same students in the same
            // order, but only kids are returned.
            get
            {
                List<int> kids = new List<int>();
                foreach (var item in Sessions.ToList().Where(p => !p.IsAway))
                {
                    kids.Add(item.kid);
                }
                return kids;
            }
        }


        /// <summary>
        /// 监控链接数据的心跳时间
        /// </summary>
        public static void MonitorHeartBeatTime()
        {
            // Collects first and acts afterwards because RemoveSession shrinks Sessions, which
            // would shift the indexes of this loop. A session that is both offline and closed is
            // marked away and reported offline, then removed and reported offline a second time.
            try
            {
                List<K12AnwerAdapterSession> removeSessions = new List<K12AnwerAdapterSession>();
                List<K12AnwerAdapterSession> disconnectSessions = new List<K12AnwerAdapterSession>();
                if (Sessions.Count == 0)
                {
                    return;
                }
                for (int i = 0; i < Sessions.Count; i++)
                {
                    var item = Sessions.ElementAt(i);
                    if (!item.IsOnline)
                    {
                        Console.WriteLine("执行超时：{0} vs {1}", DateTime.Now, item.HeartTime);
                        removeSessions.Add(item);
                    }
                    if (item.IsClosed)
                    {
                        disconnectSessions.Add(item);
                    }
                }
                //修改学生的状态为异常
                if (removeSessions.Count > 0)
                {
                    foreach (var item in removeSessions)
                    {
                        // Only the change to away publishes a disconnect, so a session that stays
                        // offline across many monitor runs is reported once.
                        if (!item.IsAway)
                        {
                            item.IsAway = true;
                            SendDisconnectToTeacher(item);
                        }
                    }
                }
                if (disconnectSessions.Count > 0)
                {
                    foreach (var item in disconnectSessions)
                    {
                        RemoveSession(item);
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged through the event bus and not rethrown, so one failed run
                // does not stop later calls.
                EventBusManager.Instance.Publish(new LogEventData(e));
            }
        }

        /// <summary>
        /// 更新心跳时间
        /// </summary>
        /// <param name="macAddress"></param>
        public static void UpdateHeartBeatTime(byte[] macAddress)
        {
            // A heartbeat goes through the same path as registration, so a heartbeat from an
            // unknown but listed device creates its session.
            AddSession(macAddress);
        }

        /// <summary>
        /// 添加链接
        /// </summary>
        /// <param name="macAddress"></param>
        public static void AddSession(byte[] macAddress)
        {
            // Lookup by MAC content through Common.CompareBytes, not by array reference. This path
            // runs outside _loginLock.
            var session = Sessions.FirstOrDefault(p => Common.CompareBytes(p.macAddress, macAddress));
                if (session != null)//学生已存在
                {
                    // A device returning from away is cleared and announced again before its
                    // HeartTime is refreshed.
                    if (session.IsAway)
                    {
                        session.IsAway = false;
                        NotifyTeacherStudentLogin(session);
                    }
                    session.HeartTime = DateTime.Now;
                    var studenInfo = K12AdapterLibrary.DataCache.CacheDataFactory.StudentList.FirstOrDefault(p => Common.CompareBytes(macAddress, p.macAddress));
                    // Identity fields are copied from the cache only when the Kid differs, so a
                    // reloaded student list with a different kid for this MAC rebinds the session
                    // to that student.
                    if (studenInfo != null && studenInfo.Kid != session.kid)
                    {
                        session.kid = studenInfo.Kid;
                        session.classId = studenInfo.ClassId;
                        session.className = studenInfo.ClassName;
                        session.name = studenInfo.Name;
                        session.sNumber = studenInfo.SNumber;
                    }                  
                }
                else
                {
                    lock (_loginLock)
                    {
                        // An empty student list means class has not started. Each MAC is parked at
                        // most once, and a repeat only refreshes its HeartBeat.
                        if (K12AdapterLibrary.DataCache.CacheDataFactory.StudentList.Count <= 0)//还没有开课堂
                        {
                            //如果不存在这个设备，则加入到预备状态
                            var exist_session = PreSessions.FirstOrDefault(p => Common.CompareBytes(p.MacAddress, macAddress));
                            if (exist_session != null)
                            {
                                exist_session.HeartBeat = DateTime.Now;
                                return;
                            }
                            PreSessions.Add(new PreSessionModel(macAddress));
                        }
                        else
                        {
                            var studenInfo = K12AdapterLibrary.DataCache.CacheDataFactory.StudentList.FirstOrDefault(p => Common.CompareBytes(macAddress, p.macAddress));
                            // Existence is tested again inside the lock because another caller may
                            // have added the session after the unlocked lookup above. A MAC with
                            // no matching student gets neither a session nor a pre-session.
                            if (studenInfo != null && !Sessions.Exists(p => Common.CompareBytes(p.macAddress, macAddress)))
                            {
                                var model = new K12AnwerAdapterSession(studenInfo);
                                Sessions.Add(model);
                                //通知老师登陆
                                NotifyTeacherStudentLogin(model);
                            }
                        }
                    }
                   
                }
            
        }

        /// <summary>
        /// 删除Session
        /// </summary>
        /// <param name="session"></param>
        public static void RemoveSession(K12AnwerAdapterSession session)
        {
            // The Contains guard means the disconnect event is published only for a session that
            // was actually in the list.
            if (Sessions.Contains(session))
            {
                Sessions.Remove(session);
                SendDisconnectToTeacher(session);
            }
           
        }

        /// <summary>
        /// 获取所有的session
        /// </summary>
        /// <returns></returns>
        public static List<K12AnwerAdapterSession> GetSessions()
        {
          
            // Returns the live shared list, not a copy, so callers see later changes and their
            // changes affect the factory.
            return Sessions;
        }

        /// <summary>
        /// 断开老师
        /// </summary>
        /// <param name="session"></param>
        private static void SendDisconnectToTeacher(K12AnwerAdapterSession session)
        {
            // The false flag marks the student offline; NotifyTeacherStudentLogin sends the same
            // event type with true.
            EventBusManager.Instance.Publish(new AdapterStatusChangedEventData(session, false));
        }

        /// <summary>
        /// 是否存在连接
        /// </summary>
        /// <param name="macAddress"></param>
        public static bool ExistClient(byte[] macAddress)
        {
            // Pure check: unlike GetSession(byte[]), it does not register or refresh the device.
            return Sessions.Exists(p => Common.CompareBytes(p.macAddress, macAddress));
        }

        /// <summary>
        /// 获取链接模型
        /// </summary>
        /// <param name="macAddress"></param>
        /// <returns></returns>
        public static K12AnwerAdapterSession GetSession(byte[] macAddress)
        {
            // Registering first makes every lookup also count as a heartbeat and possibly a login
            // event. The result is null when the MAC has no student, or while the student list is
            // empty.
            AddSession(macAddress);
            return Sessions.FirstOrDefault(p => Common.CompareBytes(p.macAddress, macAddress));
        }

        /// <summary>
        /// 获取链接模型
        /// </summary>
        /// <param name="sn"></param>
        /// <returns></returns>
        public static K12AnwerAdapterSession GetSession(string sn)
        {
            // Matches sn case-insensitively under the current culture, and does not register
            // anything.
            return Sessions.FirstOrDefault(p=>p.sn.Equals(sn,StringComparison.CurrentCultureIgnoreCase));
        }

        /// <summary>
        /// 清空所有的session
        /// </summary>
        public static void ClearSession()
        {
            // Clearing publishes no disconnect events and leaves PreSessions untouched.
            if (Sessions != null)
            {
                Sessions.Clear();
            }
        }

        /// <summary>
        /// 老师登陆
        /// </summary>
        public static void TeacherLogin()
        {
            // Without a student list the call does nothing, and parked devices stay in PreSessions
            // for a later call.
            if (K12AdapterLibrary.DataCache.CacheDataFactory.StudentList.Count <= 0)//还没有开课堂
            {
                return;
            }
            List<K12AnwerAdapterSession> announce;
            lock(_loginLock)
            {
                foreach (var preSession in PreSessions)//数据同步
                {
                    // Parked MACs that already have a session are skipped. Those with no matching
                    // student are dropped by the Clear below.
                    if (!Sessions.Exists(p => Common.CompareBytes(preSession.MacAddress, p.macAddress)))
                    {
                        var studenInfo = K12AdapterLibrary.DataCache.CacheDataFactory.StudentList.FirstOrDefault(p => Common.CompareBytes(preSession.MacAddress, p.macAddress));
                        if (studenInfo != null)
                        {
                            var model = new K12AnwerAdapterSession(studenInfo);
                            Sessions.Add(model);

                        }
                    }
                }
                PreSessions.Clear();
                // The snapshot is taken under the lock so that publishing runs outside it.
                announce = Sessions.ToList();
            }       
            //通知老师在线
            foreach (var session in announce)
            {
                // Every non-away session is announced, including ones already announced by
                // AddSession, and newly promoted ones are announced here too.
                if (!session.IsAway)
                {
                    NotifyTeacherStudentLogin(session);
                }
            }
        }

       
        /// <summary>
        /// 清空每个学生的作答状态
        /// </summary>
        public static void ClearSessionAnswerStatus()
        {
            // Each session gets new empty answer collections and IsAnswer false, which RepeateSend
            // reads when deciding whether to rebroadcast.
            foreach (K12AnwerAdapterSession session in Sessions.ToList())
            {
                session.AnswerList = new List<string>();
                session.MapAnswer = new Dictionary<int, string[]>();
                session.IsAnswer = false;
            }
        }

        /// <summary>
        /// 通知老师学生上线
        /// </summary>
        /// <param name="session"></param>
        private static void NotifyTeacherStudentLogin(K12AnwerAdapterSession session)
        {        
            EventBusManager.Instance.Publish(new AdapterStatusChangedEventData(session, true));
        }

    }
}
