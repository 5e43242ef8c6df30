/*
 * Event data reporting that the session with the given Kid has connected or disconnected, plus a
 * Type string; the constructor sets all three values.
 */
namespace K12SmartLessonIClicker.Forms.Manager.EventDatas
{
    public class SessionStatusChangedEventData
    {
        public SessionStatusChangedEventData(int kid, bool isConnected, string type)
        {
            Kid = kid;
            IsConnection = isConnected;

            Type = type;
        }

        /// <summary>
        /// kid
        /// </summary>
        public int Kid { get; set; }

        /// <summary>
        /// 是否连接  true 连接  false 断开连接
        /// </summary>
        public bool IsConnection { get; set; }

        public string Type { get; set; }
    }
}
