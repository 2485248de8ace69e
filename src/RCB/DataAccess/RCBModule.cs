/*
 * Names the modules as typed values on Int16 codes 1 to 5: billing for Sop and Ivc, mass billing
 * for each, and the importer, with descriptions from Messages. The explicit conversions turn a
 * stored code back into its value and throw InvalidCastException for 0 or any code above 5.
 */
using System;
using LannoTro.GPFramework;
using System.Reflection;

namespace RCB.DataAccess
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    public sealed class RCBModule : ExtEnumValue<RCBModule, Int16>
    {
        private RCBModule(Int16 value, String name, String description) : base(value, name, description) { }

        /// <summary>
        /// Each name string matches its property name, and codes start at 1, so no module value
        /// stands for 0.
        /// </summary>
        public static RCBModule RecurringContractBillingForSop { get { return GetInstance(1, "RecurringContractBillingForSop", Messages.RCBModuleRecurringContractBillingSop); } }
        public static RCBModule RecurringContractBillingForIvc { get { return GetInstance(2, "RecurringContractBillingForIvc", Messages.RCBModuleRecurringContractBillingIvc); } }
        public static RCBModule MassBillingSop                 { get { return GetInstance(3, "MassBillingSop", Messages.RCBModuleMassBillingSop); } }
        public static RCBModule MassBillingIvc                 { get { return GetInstance(4, "MassBillingIvc", Messages.RCBModuleMassBillingIvc); } }
        public static RCBModule RecurringContractImporter      { get { return GetInstance(5, "RecurringContractImporter", Messages.RCBModuleRecurringContractImporter); } }

        public static explicit operator RCBModule(Int16 value)
        {
            switch (value)
            {
                case 1: return RCBModule.RecurringContractBillingForSop;
                case 2: return RCBModule.RecurringContractBillingForIvc;
                case 3: return RCBModule.MassBillingSop;
                case 4: return RCBModule.MassBillingIvc;
                case 5: return RCBModule.RecurringContractImporter;
            }

            throw new InvalidCastException();
        }

        /// <summary>
        /// Shares the Int16 switch; an Int32 outside the Int16 range is narrowed first, so in an
        /// unchecked context 65539 becomes 3 and returns MassBillingSop.
        /// </summary>
        public static explicit operator RCBModule(Int32 value)
        {
            return (RCBModule)(Int16)value;
        }
    }
}
