/*
 * Defines how proration is measured, Days on code 1 or Months on code 2, as typed values with
 * descriptions from Messages, plus conversions from Int16 or Int32 codes.
 */
using System;
using LannoTro.GPFramework;
using System.Reflection;

namespace RCB.DataAccess
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    public sealed class ProrateHow : ExtEnumValue<ProrateHow, Int16>, IComparable
    {
        private ProrateHow(Int16 value, String name, String description) : base(value, name, description) { }

        public static ProrateHow Days       { get { return GetInstance(1, "Days",   Messages.ProrateHowDays); } }
        public static ProrateHow Months     { get { return GetInstance(2, "Months", Messages.ProrateHowMonths); } }

        public static explicit operator ProrateHow(Int16 value)
        {
            switch (value)
            {
                // Code 0 falls through to Days, so a zero code is read as Days and converting it
                // back gives code 1, not 0.
                case 0: 
                case 1: return ProrateHow.Days;
                case 2: return ProrateHow.Months;
            }

            throw new InvalidCastException();
        }

        public static explicit operator ProrateHow(Int32 value)
        {
            return (ProrateHow)(Int16)value;
        }
    }
}
