using System;

// Recurring Contract Billing constants.
namespace RCB.DataAccess
{
    
    
    /// <summary>
    /// Recurring Contract Billing constants.
    /// </summary>
    public static class RCBConstants
    {
        /// <summary>
        /// Fixed to 1 January 1900 rather than DateTime.MinValue, so callers can compare stored
        /// dates against this value to detect an unset date.
        /// </summary>
        private static readonly DateTime _emptyDate = new DateTime(1900, 1, 1);

        /// <summary>
        /// Gets the empty date.
        /// </summary>
        /// <value>The empty date.</value>
        public static DateTime EmptyDate
        {
            get
            {
                return _emptyDate;
            }
        }

        /// <summary>
        /// Gets the Great Plains corresponding product ID value for the Recurring Contract Billing app.
        /// </summary>
        /// <value>The Recurring Contract Billing product ID.</value>
        public static short DexRCBProductId
        {
            get
            {
                // Returned as a short because product IDs are compared and passed as 16-bit
                // values; 504 identifies this add-on.
                return 504;
            }
        }

        /// <summary>
        /// Gets the Great Plains corresponding product ID value for the RED product.
        /// </summary>
        /// <value>The RED product ID.</value>
        public static short DexREDProductId
        {
            get
            {
                // Product ID of the related RED add-on, used to tell it apart from this one.
                return 1045;
            }
        }

        /// <summary>
        /// Gets the Great Plains corresponding product ID value for the PT product.
        /// </summary>
        /// <value>The PT product ID.</value>
        public static short DexPTProductId
        {
            get
            {
                // Product ID of the related PT add-on.
                return 977;
            }
        }
    }
}
