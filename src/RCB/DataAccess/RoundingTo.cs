/*
 * Defines the rounding direction as typed values on Int16 codes 0 to 4, Empty, None, Up, Down and
 * Nearest, and converts stored codes back to them.
 */
using System;
using LannoTro.GPFramework;
using System.Reflection;

namespace RCB.DataAccess
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    public sealed class RoundingTo : ExtEnumValue<RoundingTo, Int16>, IComparable
    {
        private RoundingTo(Int16 value, String name, String description) : base(value, name, description) { }

        /// <summary>
        /// Empty at 0 has an empty description and is kept apart from None at 1, so these codes sit
        /// one above those of ProrateTo, where None is 0.
        /// </summary>
        public static RoundingTo Empty { get { return GetInstance(0, "Empty",   ""); } }
        public static RoundingTo None  { get { return GetInstance(1, "None",    Messages.RoundToNone); } }
        public static RoundingTo Up    { get { return GetInstance(2, "Up",      Messages.RoundToUp); } }
        public static RoundingTo Down  { get { return GetInstance(3, "Down",    Messages.RoundToDown); } }
        public static RoundingTo Nearest { get { return GetInstance(4, "Nearest", Messages.RoundToNearest); } }

        public static explicit operator RoundingTo(Int16 value)
        {
            switch (value)
            {
                case 0: return RoundingTo.Empty;
                case 1: return RoundingTo.None;
                case 2: return RoundingTo.Up;
                case 3: return RoundingTo.Down;
                case 4: return RoundingTo.Nearest;
            }

            // Any code above 4 or below 0 throws InvalidCastException.
            throw new InvalidCastException();
        }

        public static explicit operator RoundingTo(Int32 value)
        {
            return (RoundingTo)(Int16)value;
        }
    }
}
