/*
 * Defines the rounding method as typed values on Int16 codes: Empty at 0, Multiple at 1 and Ends
 * at 2, with Messages descriptions, plus explicit conversions that throw InvalidCastException for
 * other codes.
 */
using System;
using LannoTro.GPFramework;
using System.Reflection;

namespace RCB.DataAccess
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    public sealed class RoundHow : ExtEnumValue<RoundHow, Int16>, IComparable
    {
        private RoundHow(Int16 value, String name, String description) : base(value, name, description) { }

        public static RoundHow Empty    { get { return GetInstance(0, "Empty",      Messages.RoundHowEmpty); } }
        public static RoundHow Multiple { get { return GetInstance(1, "Multiple",   Messages.RoundHowMultiple); } }
        public static RoundHow Ends     { get { return GetInstance(2, "Ends",       Messages.RoundHowEnds); } }

        public static explicit operator RoundHow(Int16 value)
        {
            switch (value)
            {
                case 0: return RoundHow.Empty;
                case 1: return RoundHow.Multiple;
                case 2: return RoundHow.Ends;
            }

            throw new InvalidCastException();
        }

        /// <summary>
        /// Narrows to Int16 and then reuses the switch, so both conversions accept the same codes.
        /// </summary>
        public static explicit operator RoundHow(Int32 value)
        {
            return (RoundHow)(Int16)value;
        }
    }
}
