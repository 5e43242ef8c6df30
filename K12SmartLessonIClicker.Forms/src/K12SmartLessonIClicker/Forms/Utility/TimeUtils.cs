using System;

namespace K12SmartLessonIClicker.Forms.Utility
{
    public class TimeUtils
    {
        /// <summary>
        /// 将c# DateTime时间格式转换为Unix时间戳格式
        /// </summary>
        /// <param name="dt">C# DateTime时间格式</param>
        /// <returns>Unix时间戳格式</returns>
        public static long ConvertDataTimeToLong(DateTime dt)
        {
            // The epoch is 1970-01-01 UTC shown in local time. Dropping the last four digits of
            // the tick count divides by 10,000 to give milliseconds, e.g. 1 s = 10,000,000 ticks
            // gives 1000. dt must be at least 1 ms after the epoch, or the substring is empty and
            // long.Parse throws.
            System.DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            TimeSpan toNow = dt.Subtract(dtStart);
            long timeStamp = toNow.Ticks;
            timeStamp = long.Parse(timeStamp.ToString().Substring(0, timeStamp.ToString().Length - 4));
            return timeStamp;
        }

        /// <summary>
        /// 将时间戳转换为c# DateTime时间格式
        /// </summary>
        /// <param name="d">时间戳</param>
        /// <returns>C# DateTime时间格式</returns>
        public static DateTime ConvertLongToDateTime(long d)
        {
            // Here d is read as milliseconds after the epoch and scaled to 100-ns ticks.
            System.DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            long lTime = d * 10000;
            TimeSpan toNow = new TimeSpan(lTime);
            return dtStart.Add(toNow);
        }

        public static DateTime ConvertUnixToDataTime(string UnixTime)
        {
            // A value of 13 or more digits is treated as milliseconds and cut to its first 10
            // digits (seconds). Shorter strings are taken as seconds directly.
            if (UnixTime.Length >= 13)
            {
                UnixTime = UnixTime.Substring(0, 10);
            }

            DateTime dt = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(double.Parse(UnixTime));
            return dt;
        }
    }
}
