using System;

namespace K12SmartLessonIClicker.Common.Base
{
    /// <summary>
    /// 时间帮助类
    /// </summary>
    public static class DateTimeHelper
    {
        private static readonly string[] WeekNames = { "星期日", "星期一", "星期二", "星期三", "星期四", "星期五", "星期六" };

        /// <summary>
        /// 相差小时数 (first - second)
        /// </summary>
        public static double DiffHours(DateTime first, DateTime second)
        {
            return (first - second).TotalHours;
        }

        public static string ToString(DateTime time, string format)
        {
            return time.ToString(format);
        }

        /// <summary>
        /// 日期标题：今天、昨天，今年的写月日，其余写年月日
        /// </summary>
        public static string DateCumpute(DateTime time, DateTime now)
        {
            if (time.Date == now.Date)
            {
                return "今天";
            }
            if (time.Date == now.Date.AddDays(-1))
            {
                return "昨天";
            }
            return time.ToString(time.Year == now.Year ? "MM月dd日" : "yyyy年MM月dd日");
        }

        public static string GetWeekNameOfDay(DateTime time)
        {
            return WeekNames[(int)time.DayOfWeek];
        }
    }
}
