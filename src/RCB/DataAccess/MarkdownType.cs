/*
 * Defines the two markdown kinds, Percentage on code 0 and Amount on code 1, as typed values with
 * Messages text, and converts Int16 or Int32 codes back to them.
 */
using System;
using LannoTro.GPFramework;
using System.Reflection;

namespace RCB.DataAccess
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    public sealed class MarkdownType : ExtEnumValue<MarkdownType, Int16>
    {
        private MarkdownType(Int16 value, String name, String description) : base(value, name, description) { }

        public static MarkdownType Percentage { get { return GetInstance(0, "Percentage", Messages.MarkdownTypePercentage); } }
        public static MarkdownType Amount     { get { return GetInstance(1, "Amount",     Messages.MarkdownTypeAmount); } }

        public static explicit operator MarkdownType(Int16 value)
        {
            switch (value)
            {
                case 0: return MarkdownType.Percentage;
                case 1: return MarkdownType.Amount;
            }

            // Any code other than 0 or 1 throws, so a zero code means Percentage here rather than
            // an empty value.
            throw new InvalidCastException();
        }

        public static explicit operator MarkdownType(Int32 value)
        {
            return (MarkdownType)(Int16)value;
        }
    }
}
