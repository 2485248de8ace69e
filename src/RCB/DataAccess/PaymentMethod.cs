/*
 * Defines payment methods as typed values on Int16 codes: None at 0, CreditCard at 1 and Eft at 2,
 * each with Messages text, plus explicit conversions from stored Int16 or Int32 codes.
 */
using System;
using System.Reflection;
using LannoTro.GPFramework;

namespace RCB.DataAccess
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    public sealed class PaymentMethod : ExtEnumValue<PaymentMethod, Int16>
    {
        private PaymentMethod(Int16 value, String name, String description) : base(value, name, description) { }

        public static PaymentMethod None        { get { return GetInstance(0, "None",       Messages.PaymentMethodNone); } }
        public static PaymentMethod CreditCard  { get { return GetInstance(1, "CreditCard", Messages.PaymentMethodCreditCard); } }
        public static PaymentMethod Eft         { get { return GetInstance(2, "Eft",        Messages.PaymentMethodEft); } }

        public static explicit operator PaymentMethod(Int16 value)
        {
            switch (value)
            {
                case 0: return PaymentMethod.None;
                case 1: return PaymentMethod.CreditCard;
                case 2: return PaymentMethod.Eft;
            }

            // Codes beyond 0 to 2 throw rather than mapping to None, so an unknown stored method
            // surfaces as InvalidCastException.
            throw new InvalidCastException();
        }

        public static explicit operator PaymentMethod(Int32 value)
        {
            return (PaymentMethod)(Int16)value;
        }
    }
}
