/*
 * Defines a fixed set of billing status values, each pairing a short code with a name and a
 * description taken from Messages. The five static properties ask GetInstance for codes 0 through
 * 4. The explicit casts map a short or int code back to those same properties. Any code outside 0
 * to 4 throws InvalidCastException.
 */
using System.Reflection;
using LannoTro.GPFramework;

namespace RCB.DataAccess
{
	[Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    public sealed class BillingStatus : ExtEnumValue<BillingStatus, short>
    {
        /// <summary>
        /// Private, so no code outside this class can construct a status directly. It forwards the
        /// code, name and description to the base.
        /// </summary>
        private BillingStatus(short value, string name, string description)
            : base(value, name, description)
        {
        }

        public static BillingStatus Empty
        {
			get { return GetInstance(0, "Empty", Messages.BillingStatusEmpty); }
        }

        public static BillingStatus Active
        {
			get { return GetInstance(1, "Active", Messages.BillingStatusActive); }
        }

        public static BillingStatus Inactive
        {
			get { return GetInstance(2, "Inactive", Messages.BillingStatusInactive); }
        }

		public static BillingStatus OnHold
        {
			get { return GetInstance(3, "OnHold", Messages.BillingStatusOnHold); }
        }

        public static BillingStatus Expired
        {
			get { return GetInstance(4, "Expired", Messages.BillingStatusExpired); }
        }

        #region Conversions.
        // These conversions are not mathematically sound (they lose precision).

        public static explicit operator BillingStatus(short value)
        {
            // Each case returns the matching static property, so a cast yields the same value as
            // reading the property; for example (BillingStatus)(short)3 gives OnHold.
            switch (value)
            {
                case 0: return BillingStatus.Empty;
                case 1: return BillingStatus.Active;
                case 2: return BillingStatus.Inactive;
                case 3: return BillingStatus.OnHold;
                case 4: return BillingStatus.Expired;
                default: throw new System.InvalidCastException();
            }
        }

        public static explicit operator BillingStatus(int value)
        {
            // The int is narrowed to short before the switch. In the default unchecked context
            // 65537 becomes 1 and maps to Active, while -1 stays -1 and throws
            // InvalidCastException.
            return ((BillingStatus)(short)value);
        }
        #endregion
    }
}
