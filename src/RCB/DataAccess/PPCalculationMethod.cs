/*
 * Defines the calculation-method choices as typed values on Int16 codes: Empty at 0, DP at 1 and
 * EP at 2, with descriptions from Messages. The explicit conversions map those codes back and
 * throw InvalidCastException for any other code.
 */
using System;
using LannoTro.GPFramework;
using System.Reflection;

namespace RCB.DataAccess
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    public sealed class PPCalculationMethod : ExtEnumValue<PPCalculationMethod, Int16>, IComparable
    {
        private PPCalculationMethod(Int16 value, String name, String description) : base(value, name, description) { }

        public static PPCalculationMethod Empty { get { return GetInstance(0, "Empty", Messages.PPCalculationMethodEmpty); } }
        public static PPCalculationMethod DP    { get { return GetInstance(1, "DP",    Messages.PPCalculationMethodDP); } }
        public static PPCalculationMethod EP    { get { return GetInstance(2, "EP",    Messages.PPCalculationMethodEP); } }

        public static explicit operator PPCalculationMethod(Int16 value)
        {
            switch (value)
            {
                case 0: return PPCalculationMethod.Empty;
                case 1: return PPCalculationMethod.DP;
                case 2: return PPCalculationMethod.EP;
            }

            throw new InvalidCastException();
        }

        /// <summary>
        /// Int32 codes are narrowed to Int16 before the switch, so both overloads share one
        /// mapping.
        /// </summary>
        public static explicit operator PPCalculationMethod(Int32 value)
        {
            return (PPCalculationMethod)(Int16)value;
        }
    }
}
