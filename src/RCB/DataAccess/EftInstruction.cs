/*
 * Models an EFT instruction as typed values over Int16 codes, with four named values for codes 0
 * to 3. Unlike the other value sets here, converting an unknown code does not throw: it builds a
 * new instance whose name and description are both the code as text.
 */
using System;
using System.Reflection;
using LannoTro.GPFramework;

namespace RCB.DataAccess
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    public sealed class EftInstruction : ExtEnumValue<EftInstruction, Int16>
    {
        /// <summary>
        /// Public so callers can also create values for codes with no named property; the name is
        /// the code converted to a string.
        /// </summary>
        public EftInstruction(Int16 value, String description) : base(value, Convert.ToString(value), description) { }

        private EftInstruction(Int16 value, String name, String description) : base(value, name, description) { }

        public static EftInstruction None          { get { return GetInstance(0, "None",           Messages.EftInstructionNone); } }
        public static EftInstruction Active        { get { return GetInstance(1, "Active",         Messages.EftInstructionActive); } }
        public static EftInstruction HoldBilling   { get { return GetInstance(2, "HoldBilling",    Messages.EftInstructionHoldBilling); } }
        public static EftInstruction BillWithoutEft { get { return GetInstance(3, "BillWithoutEft", Messages.EftInstructionBillWithoutEft); } }

        public static explicit operator EftInstruction(Int16 value)
        {
            switch (value)
            {
                case 0: return EftInstruction.None;
                case 1: return EftInstruction.Active;
                case 2: return EftInstruction.HoldBilling;
                case 3: return EftInstruction.BillWithoutEft;
            }

            // For example, code 7 yields an instance with value 7, name "7" and description "7".
            return new EftInstruction(value, Convert.ToString(value));
        }

        public static explicit operator EftInstruction(Int32 value)
        {
            return (EftInstruction)(Int16)value;
        }
    }
}
