/*
 * Defines the direction a prorated value is taken, None, Up, Down or Nearest on Int16 codes 0 to
 * 3, as typed values with Messages text, and converts stored codes back to them.
 */
using System;
using LannoTro.GPFramework;
using System.Reflection;

namespace RCB.DataAccess
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    public sealed class ProrateTo : ExtEnumValue<ProrateTo, Int16>, IComparable
    {
        private ProrateTo(Int16 value, String name, String description) : base(value, name, description) { }

        public static ProrateTo None { get { return GetInstance(0, "None", Messages.ProrateToNone); } }
        public static ProrateTo Up   { get { return GetInstance(1, "Up",   Messages.ProrateToUp); } }
        public static ProrateTo Down { get { return GetInstance(2, "Down", Messages.ProrateToDown); } }
        public static ProrateTo Nearest { get { return GetInstance(3, "Nearest", Messages.ProrateToNearest); } }

        /// <summary>
        /// There is one case per code, so adding a property needs a matching case here; codes
        /// outside 0 to 3 throw InvalidCastException.
        /// </summary>
        public static explicit operator ProrateTo(Int16 value)
        {
            switch (value)
            {
                case 0: return ProrateTo.None;
                case 1: return ProrateTo.Up;
                case 2: return ProrateTo.Down;
                case 3: return ProrateTo.Nearest;
            }

            throw new InvalidCastException();
        }

        public static explicit operator ProrateTo(Int32 value)
        {
            return (ProrateTo)(Int16)value;
        }
    }
}
