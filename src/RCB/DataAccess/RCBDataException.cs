/*
 * Exception for a failed data check that can name the field it concerns, so RCBDataObject can
 * group errors by field and forms can show each one beside its field. FieldName travels through
 * serialization under its own key.
 */
using System;
using System.Runtime.Serialization;

namespace RCB.DataAccess
{
    public class RCBDataException : System.Data.DataException
    {
        public RCBDataException()
        {
        }

        public RCBDataException(string fieldName, string message)
            : base(message)
        {
            // A blank or whitespace-only field name is stored as null, so "" and "  " both mean no
            // field; null itself stays null.
            if (fieldName != null && fieldName.Trim().Length == 0)
            {
                _fieldName = null;
            }
            else
            {
                _fieldName = fieldName;
            }
        }

        public RCBDataException(SerializationInfo info, StreamingContext context)
            : base(info,context)
        {
            _fieldName = info.GetString(KEY_FIELDNAME);
        }

        public RCBDataException(string fieldName, string message, Exception innerException)
            : base(message, innerException)
        {
            // This overload stores fieldName exactly as given and does not turn blank names into
            // null.
            _fieldName = fieldName;
        }

        public string FieldName
        {
            get { return _fieldName; }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

           // Pairs with the serialization constructor, which reads the same key back.
           info.AddValue(KEY_FIELDNAME, _fieldName);
        }

        string _fieldName = null;
        const string KEY_FIELDNAME = "FIELDNAME";
    }
}
