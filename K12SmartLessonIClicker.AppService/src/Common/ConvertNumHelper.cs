using System;

namespace K12SmartLessonIClicker.Common
{
    /// <summary>
    /// 题组序号与中文数字互转（一 … 九十九）
    /// </summary>
    public static class ConvertNumHelper
    {
        private static readonly string[] Digits = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };

        /// <summary>
        /// 1 → 一，10 → 十，21 → 二十一
        /// </summary>
        public static string ConvertNumberToChina(int number)
        {
            if (number < 10)
            {
                return Digits[number];
            }
            var tens = number / 10;
            var ones = number % 10;
            return (tens == 1 ? "" : Digits[tens]) + "十" + (ones == 0 ? "" : Digits[ones]);
        }

        /// <summary>
        /// 一 → 1，十 → 10，二十一 → 21
        /// </summary>
        public static int ConvertChinaToNumber(string text)
        {
            var index = text.IndexOf('十');
            if (index < 0)
            {
                return Array.IndexOf(Digits, text);
            }
            var tens = index == 0 ? 1 : Array.IndexOf(Digits, text.Substring(0, index));
            var ones = index == text.Length - 1 ? 0 : Array.IndexOf(Digits, text.Substring(index + 1));
            return tens * 10 + ones;
        }
    }
}
