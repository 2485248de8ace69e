/*
 * Represents the document kind, Empty, Quote, Order or Invoice, as typed values on Int16 codes 0
 * to 3, with explicit conversions from Int16 and Int32 codes that throw InvalidCastException for
 * any other code.
 */
using System;
using LannoTro.GPFramework;
using System.Reflection;

namespace RCB.DataAccess
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    public sealed class DocumentType : ExtEnumValue<DocumentType, Int16>
    {
        private DocumentType(Int16 value, String name, String description) : base(value, name, description) { }

        /// <summary>
        /// Empty has an empty description string, while the other values use their name as
        /// description text.
        /// </summary>
        public static DocumentType Empty { get { return GetInstance(0, "Empty", ""); } }
        public static DocumentType Quote { get { return GetInstance(1, "Quote", "Quote"); } }
        public static DocumentType Order { get { return GetInstance(2, "Order", "Order"); } }
        public static DocumentType Invoice { get { return GetInstance(3, "Invoice", "Invoice"); } }

        public static explicit operator DocumentType(Int16 value)
        {
            switch (value)
            {
                case 0: return DocumentType.Empty;
                case 1: return DocumentType.Quote;
                case 2: return DocumentType.Order;
                case 3: return DocumentType.Invoice;
            }

            throw new InvalidCastException();
        }

        /// <summary>
        /// Narrows to Int16 and reuses the switch above, so an out-of-range Int32 is checked only
        /// after that cast.
        /// </summary>
        public static explicit operator DocumentType(Int32 value)
        {
            return (DocumentType)(Int16)value;
        }
    }
}
