/*
 * Data exception for an item that is not assigned to a site, tied to the field that holds the
 * item. Because it derives from RCBDataException, RCBDataObject stores and reports it like any
 * other field error, and GetFieldException can pick it out by type.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace RCB.DataAccess
{
    public class RCBItemNotAssignedToSiteException : RCBDataException
    {
        public RCBItemNotAssignedToSiteException()
        {
        }

        /// <summary>
        /// The one-argument form supplies the standard ItemNotAssignedToSite warning as the
        /// message.
        /// </summary>
        public RCBItemNotAssignedToSiteException(string fieldName)
            : base(fieldName, Warnings.ItemNotAssignedToSite)
        {
        }

        public RCBItemNotAssignedToSiteException(string fieldName, string message)
            : base(fieldName, message)
        {
        }

        public RCBItemNotAssignedToSiteException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public RCBItemNotAssignedToSiteException(string fieldName, string message, Exception innerException)
            : base(fieldName, message, innerException)
        {
        }
    }
}
