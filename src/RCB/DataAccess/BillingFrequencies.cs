/*
 * Defines enum-like value types (billing frequency, billing cycle type, contract sort order and
 * automatic payment type) on the ExtEnumValue base, each value a static property that passes a
 * fixed Int16 code, a name and a localized description from Messages to GetInstance. Each type's
 * explicit casts from Int16 and Int32 map a stored code back to its property value and throw
 * InvalidCastException for a code with no property. BillingFrequency also takes part in sorting:
 * CompareTo ranks it against another frequency, a raw Int16 code or an Int32 day count, and the
 * static Compare lets either operand be the frequency.
 */
using System;
using System.Collections;
using System.Reflection;

using LannoTro.GPFramework;

namespace RCB.DataAccess {

    #region BillingFrequency

	/// <summary>
	/// Contains information about a Billing Frequency.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
	public sealed class BillingFrequency : ExtEnumValue<BillingFrequency, short>, IComparable {

		#region Constructors

		/// <summary>
		/// The constructor is private, so code outside this class cannot create frequencies; values
		/// are reached through the static properties, which pass their code, name and description
		/// to the base class's GetInstance.
		/// </summary>
		private BillingFrequency(short value, String name, String description) : base(value, name, description) { }
		
		#endregion Constructors

		#region Properties

		/// <summary>
		/// Codes run from 0 for Empty to 11 for UDMonths in declaration order, and the Int16 cast
		/// below must list the same code for each property, or casting that code throws.
		/// </summary>
		public static BillingFrequency Empty {
			get { return GetInstance((Int16)0, "Empty", Messages.BillingFrequencyEmpty); }
		}

		public static BillingFrequency Daily {
			get { return GetInstance((Int16)1, "Daily", Messages.BillingFrequencyDaily); }
		}

		public static BillingFrequency Weekly {
			get { return GetInstance((Int16)2, "Weekly", Messages.BillingFrequencyWeekly); }
		}

		public static BillingFrequency Biweekly {
			get { return GetInstance((Int16)3, "Biweekly", Messages.BillingFrequencyBiweekly); }
		}

		public static BillingFrequency Monthly {
			get { return GetInstance((Int16)4, "Monthly", Messages.BillingFrequencyMonthly); }
		}

		public static BillingFrequency Bimonthly {
			get { return GetInstance((Int16)5, "Bimonthly", Messages.BillingFrequencyBimonthly); }
		}

		public static BillingFrequency Quarterly {
			get { return GetInstance((Int16)6, "Quarterly", Messages.BillingFrequencyQuarterly); }
		}

		public static BillingFrequency Semiannually {
			get { return GetInstance((Int16)7, "Semiannually", Messages.BillingFrequencySemiannually); }
		}

		public static BillingFrequency Annually {
			get { return GetInstance((Int16)8, "Annually", Messages.BillingFrequencyAnnually); }
		}

		public static BillingFrequency OneTime {
			get { return GetInstance((Int16)9, "OneTime", Messages.BillingFrequencyOneTime); }
		}

		/// <summary>
		/// UDDays and UDMonths, like Empty, have no place in the shortest-to-longest ranking that
		/// CompareTo gives the fixed periods from Daily to Annually.
		/// </summary>
		public static BillingFrequency UDDays {
			get { return GetInstance((Int16)10, "UDDays", Messages.BillingFrequencyUDDays); }
		}

		public static BillingFrequency UDMonths {
			get { return GetInstance((Int16)11, "UDMonths", Messages.BillingFrequencyUDMonths); }
		}
		#endregion Properties

		#region Explicit Cast Operators

		/// <summary>
		/// Turns a stored code back into its frequency, for example 4 gives Monthly; any code
		/// outside 0 to 11 throws InvalidCastException instead of returning a value.
		/// </summary>
		public static explicit operator BillingFrequency(Int16 value) {
			switch (value) {
				case (Int16)0: return BillingFrequency.Empty;
				case (Int16)1: return BillingFrequency.Daily;
				case (Int16)2: return BillingFrequency.Weekly;
				case (Int16)3: return BillingFrequency.Biweekly;
				case (Int16)4: return BillingFrequency.Monthly;
				case (Int16)5: return BillingFrequency.Bimonthly;
				case (Int16)6: return BillingFrequency.Quarterly;
				case (Int16)7: return BillingFrequency.Semiannually;
				case (Int16)8: return BillingFrequency.Annually;
				case (Int16)9: return BillingFrequency.OneTime;
				case (Int16)10: return BillingFrequency.UDDays;
				case (Int16)11: return BillingFrequency.UDMonths;
				default: throw new System.InvalidCastException();
			}
		}

		/// <summary>
		/// Narrows to Int16 first, so in C#'s default unchecked context a value such as 65540 wraps
		/// to 4 and yields Monthly rather than throwing.
		/// </summary>
		public static explicit operator BillingFrequency(Int32 value) {
			return (BillingFrequency)((Int16)value);
		}

		#endregion Explicit Cast Operators

		#region Methods

		/// <summary>
		/// True only for Monthly, Bimonthly, Quarterly, Semiannually and Annually; Daily, Weekly,
		/// Biweekly, OneTime, Empty, UDDays and UDMonths all return false.
		/// </summary>
		public static bool MonthBasedBillingFrequency(BillingFrequency frequency) {
			if (frequency == BillingFrequency.Monthly) {
				return true;
			} else if (frequency == BillingFrequency.Bimonthly) {
				return true;
			} else if (frequency == BillingFrequency.Quarterly) {
				return true;
			} else if (frequency == BillingFrequency.Semiannually) {
				return true;
			} else if (frequency == BillingFrequency.Annually) {
				return true;
			} else {
				return false;
			}
		}

		#endregion Methods

		#region IComparable

		/// <summary>
		/// Accepts three kinds of operand: another BillingFrequency is ranked by period length, an
		/// Int16 is compared as a raw code, and an Int32 is read as a number of days; a null or any
		/// other type returns 1.
		/// </summary>
		public int CompareTo(object obj) {

			// A null argument sorts before this frequency.
			if (obj == null) {
				return 1;
			}

			if (obj is BillingFrequency) {

				BillingFrequency value;
				value = obj as BillingFrequency;
				if (value.Value == this.Value) {
					return 0;
				}

				// The checks run in a fixed order: an argument of Empty, UDDays, UDMonths or Daily
				// makes this sort after it, and an argument of OneTime makes this sort before it;
				// equal values have already returned 0.
				if (value == BillingFrequency.Empty) {
					return 1;
				} else if (value == BillingFrequency.UDDays) {
					return 1;
				} else if (value == BillingFrequency.UDMonths) {
					return 1;
				} else if (value == BillingFrequency.OneTime) {
					return -1;
				} else if (value == BillingFrequency.Daily) {
					return 1;
				} else if (this == BillingFrequency.OneTime) {
					return 1;
				} else if (value == BillingFrequency.Weekly) {
					if (this.In(BillingFrequency.Daily)) {
						return -1;
					} else {
						return 1;
					}
				} else if (value == BillingFrequency.Biweekly) {
					if (this.In(BillingFrequency.Daily, BillingFrequency.Weekly)) {
						return -1;
					} else {
						return 1;
					}
				} else if (value == BillingFrequency.Monthly) {
					if (this.In(BillingFrequency.Daily, BillingFrequency.Weekly, BillingFrequency.Biweekly)) {
						return -1;
					} else {
						return 1;
					}
				} else if (value == BillingFrequency.Bimonthly) {
					if (this.In(BillingFrequency.Daily, BillingFrequency.Weekly, BillingFrequency.Biweekly, BillingFrequency.Monthly)) {
						return -1;
					} else {
						return 1;
					}
				} else if (value == BillingFrequency.Quarterly) {
					if (this.In(BillingFrequency.Daily, BillingFrequency.Weekly, BillingFrequency.Biweekly, BillingFrequency.Monthly, BillingFrequency.Bimonthly)) {
						return -1;
					} else {
						return 1;
					}
				} else if (value == BillingFrequency.Semiannually) {
					if (this.In(BillingFrequency.Daily, BillingFrequency.Weekly, BillingFrequency.Biweekly, BillingFrequency.Monthly, BillingFrequency.Bimonthly, BillingFrequency.Quarterly)) {
						return -1;
					} else {
						return 1;
					}
				} else if (value == BillingFrequency.Annually) {
					if (this.In(BillingFrequency.Daily, BillingFrequency.Weekly, BillingFrequency.Biweekly, BillingFrequency.Monthly, BillingFrequency.Bimonthly, BillingFrequency.Quarterly, BillingFrequency.Semiannually)) {
						return -1;
					} else {
						return 1;
					}
				}

			} else if (obj is Int16) {

				// Compares against a bare code without casting it to a frequency, so codes with no
				// property are accepted here.
				Int16 value;
				value = (Int16)obj;
				if (this.Value == value) {
					return 0;
				}

				// OneTime (code 9) is forced to sort last on either side before the numeric
				// comparison, so OneTime against 11 returns 1 even though 9 is smaller.
				if (this.Value == BillingFrequency.OneTime.Value) {
					return 1;
				} else if (value == BillingFrequency.OneTime.Value) {
					return -1;
				}

				// Plain code order; for example Weekly (2) against 4 returns -1, and against 1
				// returns 1.
				if (this.Value > value) {
					return 1;
				} else {
					return -1;
				}

			} else if (obj is Int32) {

				// Places this frequency relative to a span of days; this branch never returns 0,
				// even when the span matches the period.
				Int32 days;
				days = (Int32)obj;
				
				// OneTime sorts after any day count, including negative ones.
				if (this == BillingFrequency.OneTime) {
					return 1;
				} else if (days >= 365) {
					return -1;
				} else if (days >= 180) {
					if (this.In(BillingFrequency.Annually)) {
						return 1;
					} else {
						return -1;
					}
				} else if (days >= 90) {
					if (this.In(BillingFrequency.Semiannually, BillingFrequency.Annually)) {
						return 1;
					} else {
						return -1;
					}
				} else if (days >= 60) {
					if (this.In(BillingFrequency.Quarterly, BillingFrequency.Semiannually, BillingFrequency.Annually)) {
						return 1;
					} else {
						return -1;
					}
				} else if (days >= 31) {
					// Each threshold splits the frequencies into those longer than the span (1)
					// and the rest (-1); for 45 days, Bimonthly and longer return 1 while Monthly
					// returns -1.
					if (this.In(BillingFrequency.Bimonthly, BillingFrequency.Quarterly, BillingFrequency.Semiannually, BillingFrequency.Annually)) {
						return 1;
					} else {
						return -1;
					}
				} else if (days >= 14) {
					if (this.In(BillingFrequency.Monthly, BillingFrequency.Bimonthly, BillingFrequency.Quarterly, BillingFrequency.Semiannually, BillingFrequency.Annually)) {
						return 1;
					} else {
						return -1;
					}
				} else if (days >= 7) {
					if (this.In(BillingFrequency.Biweekly, BillingFrequency.Monthly, BillingFrequency.Bimonthly, BillingFrequency.Quarterly, BillingFrequency.Semiannually, BillingFrequency.Annually)) {
						return 1;
					} else {
						return -1;
					}
				} else if (days >= 1) {
					if (this.In(BillingFrequency.Weekly, BillingFrequency.Biweekly, BillingFrequency.Monthly, BillingFrequency.Bimonthly, BillingFrequency.Quarterly, BillingFrequency.Semiannually, BillingFrequency.Annually)) {
						return 1;
					} else {
						return -1;
					}
				} else if (days >= 0) {
					// A span of 0 days puts every fixed period from Daily up after it; Empty,
					// UDDays and UDMonths return -1 here and for every non-negative span.
					if (this.In(BillingFrequency.Daily, BillingFrequency.Weekly, BillingFrequency.Biweekly, BillingFrequency.Monthly, BillingFrequency.Bimonthly, BillingFrequency.Quarterly, BillingFrequency.Semiannually, BillingFrequency.Annually)) {
						return 1;
					} else {
						return -1;
					}
				} else {
					// Negative day counts sort before every frequency.
					return 1;
				}
			}
			// Reached for operands that are neither a frequency, an Int16 nor an Int32, which all
			// sort before this frequency.
			return 1;
		}

		/// <summary>
		/// Lets a sort comparer mix frequencies with codes or day counts in either position by
		/// routing the call through whichever operand is a BillingFrequency.
		/// </summary>
		public static int Compare(Object x, Object y) {
			if (x is BillingFrequency) {
				return (x as IComparable).CompareTo(y);
			} else if (y is BillingFrequency) {
				// The result is negated because the operands were swapped, so Compare(3, Monthly)
				// returns the opposite of Monthly.CompareTo(3).
				return (y as IComparable).CompareTo(x) * -1;
			} else {
				// Neither operand is a frequency, so the framework's default ordering applies.
				return Comparer.Default.Compare(x, y);
			}
		}

		#endregion IComparable
	
	}

    #endregion BillingFrequency

	#region BillingCycleType

	/// <summary>
	/// Contains information about a Billing Cycle Type.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
	public sealed class BillingCycleType : ExtEnumValue<BillingCycleType, Int16> {

		#region Constructors

		private BillingCycleType(Int16 value, String name, String description) : base(value, name, description) { }

		#endregion Constructors

		#region Properties

		/// <summary>
		/// InArrears takes code 0 and InAdvance code 1; these are the only codes the casts below
		/// accept.
		/// </summary>
		public static BillingCycleType InArrears {
			get { return GetInstance((Int16)0, "InArrears", Messages.BillingCycleTypeInArrears); }
		}

		public static BillingCycleType InAdvance {
			get { return GetInstance((Int16)1, "InAdvance", Messages.BillingCycleTypeInAdvance); }
		}

		#endregion Properties

		#region Explicit Cast Operators

		public static explicit operator BillingCycleType(Int16 value) {
			switch (value) {
				case (Int16)0: return BillingCycleType.InArrears;
				case (Int16)1: return BillingCycleType.InAdvance;
				default: throw new System.InvalidCastException();
			}
		}

		public static explicit operator BillingCycleType(Int32 value) {
			return (BillingCycleType)((Int16)value);
		}

		#endregion Explicit Cast Operators

	}

    #endregion BillingCycleType

	#region ContractSortBy

	/// <summary>
	/// Contains information about a Contract Sort By.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
	public sealed class ContractSortBy : ExtEnumValue<ContractSortBy, short> {

		#region Constructors

		private ContractSortBy(Int16 value, String name, String description) : base(value, name, description) { }

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Sort-order codes start at 1; there is no value for code 0.
		/// </summary>
		public static ContractSortBy ContractNumber {
			get { return GetInstance((Int16)1, "ContractNumber", Messages.ContractSortByContractNumber); }
		}

		public static ContractSortBy CustomerNumber {
			get { return GetInstance((Int16)2, "CustomerNumber", Messages.ContractSortByCustomerNumber); }
		}

		public static ContractSortBy CustomerName {
			get { return GetInstance((Int16)3, "CustomerName", Messages.ContractSortByCustomerName); }
		}

		public static ContractSortBy PoNumber {
			get { return GetInstance((Int16)4, "PoNumber", Messages.ContractSortByPoNumber); }
		}

		public static ContractSortBy PoDate {
			get { return GetInstance((Int16)5, "PoDate", Messages.ContractSortByPoDate); }
		}

		public static ContractSortBy NextDateCustomerNumber {
			get { return GetInstance((Int16)6, "NextDateCustomerNumber", Messages.ContractSortByNextDateCustomerNumber); }
		}

		public static ContractSortBy NextDateContractClass {
			get { return GetInstance((Int16)7, "NextDateContractClass", Messages.ContractSortByNextDateContractClass); }
		}

		public static ContractSortBy ContractClass {
			get { return GetInstance((Int16)8, "ContractClass", Messages.ContractSortByContractClass); }
		}

		public static ContractSortBy ContractClassCustomerNumber {
			get { return GetInstance((Int16)9, "ContractClassCustomerNumber", Messages.ContractSortByContractClassCustomerNumber); }
		}

		#endregion Properties

		#region Explicit Cast Operators

		/// <summary>
		/// Casting 0, or any code outside 1 to 9, throws InvalidCastException.
		/// </summary>
		public static explicit operator ContractSortBy(Int16 value) {
			switch (value) {
				case (Int16)1: return ContractSortBy.ContractNumber;
				case (Int16)2: return ContractSortBy.CustomerNumber;
				case (Int16)3: return ContractSortBy.CustomerName;
				case (Int16)4: return ContractSortBy.PoNumber;
				case (Int16)5: return ContractSortBy.PoDate;
				case (Int16)6: return ContractSortBy.NextDateCustomerNumber;
				case (Int16)7: return ContractSortBy.NextDateContractClass;
				case (Int16)8: return ContractSortBy.ContractClass;
				case (Int16)9: return ContractSortBy.ContractClassCustomerNumber;
				default: throw new System.InvalidCastException();
			}
		}

		public static explicit operator ContractSortBy(Int32 value) {
			return (ContractSortBy)((Int16)value);
		}

		#endregion Explicit Cast Operators

	}

    #endregion ContractSortBy

	#region AutoPaymentType

	/// <summary>
	/// Contains information about a AutoPaymentType.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
	public sealed class AutoPaymentType : ExtEnumValue<AutoPaymentType, short> {

		#region Constructors

		private AutoPaymentType(Int16 value, String name, String description) : base(value, name, description) { }

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Codes 0 to 2 map to None, EftActive and EftHold; the casts below reject any other code.
		/// </summary>
		public static AutoPaymentType None {
			get { return GetInstance((Int16)0, "None", Messages.AutoPaymentTypeNone); }
		}

		public static AutoPaymentType EftActive {
			get { return GetInstance((Int16)1, "EftActive", Messages.AutoPaymentTypeEftActive); }
		}

		public static AutoPaymentType EftHold {
			get { return GetInstance((Int16)2, "EftHold", Messages.AutoPaymentTypeEftHold); }
		}

		#endregion Properties

		#region Explicit Cast Operators

		public static explicit operator AutoPaymentType(Int16 value) {
			switch (value) {
				case (Int16)0: return AutoPaymentType.None;
				case (Int16)1: return AutoPaymentType.EftActive;
				case (Int16)2: return AutoPaymentType.EftHold;
				default: throw new System.InvalidCastException();
			}
		}

		public static explicit operator AutoPaymentType(Int32 value) {
			return (AutoPaymentType)((Int16)value);
		}

		#endregion Explicit Cast Operators

	}

	#endregion

}
