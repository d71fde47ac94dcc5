using System;
using SELLEZO.p5069_62.Properties;

namespace SELLEZO.p5069_62.Apl
{
    /// <summary>
    /// 表示単位 (mm or inch, from the user setting)
    /// </summary>
    public static class Unit
    {
        public enum UnitType
        {
            Mm,
            Inch,
            Degree,
        }

        public static UnitType CurrentUnit => Settings.Default.IsInch ? UnitType.Inch : UnitType.Mm;

        public static string CurrentUnitName => CurrentUnit == UnitType.Inch ? "inch" : "mm";

        /// <summary>
        /// Converts millimetres to inches rounded to step; 50.8 with step 0.01 gives 2.00.
        /// </summary>
        public static decimal MmToInch(decimal step, decimal mmValue)
        {
            return Math.Round(mmValue / 25.4M / step, MidpointRounding.AwayFromZero) * step;
        }

        /// <summary>
        /// Replaces the unit mark in text with the current unit name.
        /// </summary>
        public static string GetCurrentUnitString(string text)
        {
            var mark = Resources.UnitMark;
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(mark))
            {
                return text ?? string.Empty;
            }
            return text.Replace(mark, CurrentUnitName);
        }

        /// <summary>
        /// True when the text carries the unit mark, i.e. the value is a length that follows the unit.
        /// </summary>
        internal static bool HasUnitMark(string text)
        {
            var mark = Resources.UnitMark;
            return !string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(mark) && text.Contains(mark);
        }
    }
}
