/*
 * Defines the billing-day choices as a closed set of typed values over Int16 codes, built on the
 * framework's ExtEnumValue base. Each static property asks the base's GetInstance for the value
 * with a fixed code, a name and a description from Messages. The explicit conversions turn stored
 * integer codes back into those properties. Codes run from -1 for Empty, through 0 for
 * NotApplicable and 1 to 30 for single days, to 31 for EndOfMonth; any other code fails the
 * conversion with InvalidCastException.
 */
using System;
using System.Reflection;
using LannoTro.GPFramework;


namespace RCB.DataAccess
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    public sealed class BillingDay : ExtEnumValue<BillingDay, Int16>
    {
        /// <summary>
        /// Private, so instances come only through the static properties below via GetInstance;
        /// value is the stored code, name is the identifier string and description is the display
        /// text.
        /// </summary>
        private BillingDay(Int16 value, String name, String description) : base(value, name, description) { }

        /// <summary>
        /// Empty uses -1 so that it stays distinct from 0, which is NotApplicable; both sit outside
        /// the 1 to 31 day range.
        /// </summary>
        public static BillingDay Empty { get { return GetInstance(-1, "Empty", Messages.BillingDayEmpty); } }
        public static BillingDay NotApplicable { get { return GetInstance(0, "NotApplicable", Messages.BillingDayNotApplicable); } }

        /// <summary>
        /// Day1 to Day30 carry their day number as the code, so a code read back from storage
        /// equals the day of month; for example, 15 is Day15.
        /// </summary>
        public static BillingDay Day1 { get { return GetInstance(1, "Day1", Messages.BillingDay01); } }
        public static BillingDay Day2 { get { return GetInstance(2, "Day2", Messages.BillingDay02); } }
        public static BillingDay Day3 { get { return GetInstance(3, "Day3", Messages.BillingDay03); } }
        public static BillingDay Day4 { get { return GetInstance(4, "Day4", Messages.BillingDay04); } }
        public static BillingDay Day5 { get { return GetInstance(5, "Day5", Messages.BillingDay05); } }
        public static BillingDay Day6 { get { return GetInstance(6, "Day6", Messages.BillingDay06); } }
        public static BillingDay Day7 { get { return GetInstance(7, "Day7", Messages.BillingDay07); } }
        public static BillingDay Day8 { get { return GetInstance(8, "Day8", Messages.BillingDay08); } }
        public static BillingDay Day9 { get { return GetInstance(9, "Day9", Messages.BillingDay09); } }
        public static BillingDay Day10 { get { return GetInstance(10, "Day10", Messages.BillingDay10); } }
        public static BillingDay Day11 { get { return GetInstance(11, "Day11", Messages.BillingDay11); } }
        public static BillingDay Day12 { get { return GetInstance(12, "Day12", Messages.BillingDay12); } }
        public static BillingDay Day13 { get { return GetInstance(13, "Day13", Messages.BillingDay13); } }
        public static BillingDay Day14 { get { return GetInstance(14, "Day14", Messages.BillingDay14); } }
        public static BillingDay Day15 { get { return GetInstance(15, "Day15", Messages.BillingDay15); } }
        public static BillingDay Day16 { get { return GetInstance(16, "Day16", Messages.BillingDay16); } }
        public static BillingDay Day17 { get { return GetInstance(17, "Day17", Messages.BillingDay17); } }
        public static BillingDay Day18 { get { return GetInstance(18, "Day18", Messages.BillingDay18); } }
        public static BillingDay Day19 { get { return GetInstance(19, "Day19", Messages.BillingDay19); } }
        public static BillingDay Day20 { get { return GetInstance(20, "Day20", Messages.BillingDay20); } }
        public static BillingDay Day21 { get { return GetInstance(21, "Day21", Messages.BillingDay21); } }
        public static BillingDay Day22 { get { return GetInstance(22, "Day22", Messages.BillingDay22); } }
        public static BillingDay Day23 { get { return GetInstance(23, "Day23", Messages.BillingDay23); } }
        public static BillingDay Day24 { get { return GetInstance(24, "Day24", Messages.BillingDay24); } }
        public static BillingDay Day25 { get { return GetInstance(25, "Day25", Messages.BillingDay25); } }
        public static BillingDay Day26 { get { return GetInstance(26, "Day26", Messages.BillingDay26); } }
        public static BillingDay Day27 { get { return GetInstance(27, "Day27", Messages.BillingDay27); } }
        public static BillingDay Day28 { get { return GetInstance(28, "Day28", Messages.BillingDay28); } }
        public static BillingDay Day29 { get { return GetInstance(29, "Day29", Messages.BillingDay29); } }
        public static BillingDay Day30 { get { return GetInstance(30, "Day30", Messages.BillingDay30); } }
        /// <summary>
        /// No Day31 member exists; code 31 maps to this EndOfMonth value instead.
        /// </summary>
        public static BillingDay EndOfMonth { get { return GetInstance(31, "EndOfMonth", Messages.BillingDayEndOfMonth); } }

        /// <summary>
        /// Maps each stored code back to its property through an explicit switch, so this mapping
        /// must be kept in step with the properties above when a value is added. For example,
        /// (BillingDay)(Int16)31 returns EndOfMonth and (Int16)0 returns NotApplicable.
        /// </summary>
        public static explicit operator BillingDay(Int16 value)
        {
            switch (value)
            {
                case -1:
                    return BillingDay.Empty;
                case 0:
                    return BillingDay.NotApplicable;
                case 1:
                    return BillingDay.Day1;
                case 2:
                    return BillingDay.Day2;
                case 3:
                    return BillingDay.Day3;
                case 4:
                    return BillingDay.Day4;
                case 5:
                    return BillingDay.Day5;
                case 6:
                    return BillingDay.Day6;
                case 7:
                    return BillingDay.Day7;
                case 8:
                    return BillingDay.Day8;
                case 9:
                    return BillingDay.Day9;
                case 10:
                    return BillingDay.Day10;
                case 11:
                    return BillingDay.Day11;
                case 12:
                    return BillingDay.Day12;
                case 13:
                    return BillingDay.Day13;
                case 14:
                    return BillingDay.Day14;
                case 15:
                    return BillingDay.Day15;
                case 16:
                    return BillingDay.Day16;
                case 17:
                    return BillingDay.Day17;
                case 18:
                    return BillingDay.Day18;
                case 19:
                    return BillingDay.Day19;
                case 20:
                    return BillingDay.Day20;
                case 21:
                    return BillingDay.Day21;
                case 22:
                    return BillingDay.Day22;
                case 23:
                    return BillingDay.Day23;
                case 24:
                    return BillingDay.Day24;
                case 25:
                    return BillingDay.Day25;
                case 26:
                    return BillingDay.Day26;
                case 27:
                    return BillingDay.Day27;
                case 28:
                    return BillingDay.Day28;
                case 29:
                    return BillingDay.Day29;
                case 30:
                    return BillingDay.Day30;
                case 31:
                    return BillingDay.EndOfMonth;
            }

            // Codes outside -1 to 31, such as 32 or -2, reach here; no fallback value is returned,
            // so callers reading unchecked data must handle the exception.
            throw new InvalidCastException();
        }

        /// <summary>
        /// Lets Int32 codes reuse the Int16 switch. In an unchecked context the narrowing cast
        /// keeps the low 16 bits, so 65537 becomes 1 and yields Day1 rather than throwing; in a
        /// checked context the cast throws OverflowException first.
        /// </summary>
        public static explicit operator BillingDay(Int32 value)
        {
            return (BillingDay)(Int16)value;
        }
    }
}
