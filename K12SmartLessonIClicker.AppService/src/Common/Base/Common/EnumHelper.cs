using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace K12SmartLessonIClicker.Common.Base.Common
{
    /// <summary>
    /// 枚举帮助类
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// The [Description] of the value. Several names may share one value (QuestionType), so the
        /// field is found by its value, not by the name ToString() happens to pick.
        /// </summary>
        public static string GetDescription(Enum value)
        {
            var field = value.GetType().GetFields(BindingFlags.Public | BindingFlags.Static)
                .First(f => f.GetValue(null).Equals(value) && f.GetCustomAttribute<DescriptionAttribute>() != null);
            return field.GetCustomAttribute<DescriptionAttribute>().Description;
        }
    }
}
