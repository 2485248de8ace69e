/*
 * Base class for bindable data objects that collect validation errors as RCBDataException objects
 * instead of throwing them. Subclasses add errors with AddDataError and remove them with
 * ClearDataErrors. The list is created on the first error and set back to null once it is empty,
 * so null always means no errors. Errors are matched to fields by FieldName, and every lookup
 * except GetFieldException treats a null name as "". Windows Forms binding reads the errors
 * through IDataErrorInfo, and GetExceptions builds a capped list of messages for display.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Collections;
using System.Reflection;

namespace RCB.DataAccess
{
	public abstract class RCBDataObject : IDataErrorInfo, INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// An iterator over the live list: it yields nothing when there are no errors, and adding
        /// or removing errors while a caller is still enumerating makes List throw
        /// InvalidOperationException.
        /// </summary>
        public IEnumerable<RCBDataException> DataExceptions
        {
            get
            {
                if (_dataExceptions != null)
                {
                    foreach (RCBDataException dataException in _dataExceptions)
                    {
                        yield return dataException;
                    }
                }
            }
        }
		
		/// <summary>
		/// Strips a leading "set_" in any letter case, so a setter name such as "set_Comment1" is
		/// raised as "Comment1"; other names pass through unchanged, and a null name throws
		/// NullReferenceException.
		/// </summary>
		internal virtual void OnPropertyChange(string propertyName)
		{
            if (propertyName.ToLower().StartsWith("set_"))
            {
                propertyName = propertyName.Substring(4);
            }

			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		protected void AddDataError(RCBDataException exception)
		{
            string fieldName = exception.FieldName;
            if (fieldName == null)
            {
                fieldName = "";
            }

			// The list is created lazily here; ClearDataErrors sets it back to null, and every
			// reader checks for null first.
			if (_dataExceptions == null)
			{
                _dataExceptions = new List<RCBDataException>();
			}

			_dataExceptions.Add(exception);
		}

        /// <summary>
        /// This method will examine all the data exceptions. If a specific fieldName
        /// has an exception, the function returns true.
        /// </summary>
        protected bool DataErrorExists(string fieldName)
        {
            if (_dataExceptions == null)
            {
                return false;
            }

            // null and "" both mean errors that belong to no field, which matches the exception
            // constructor storing blank names as null.
            if (fieldName == null)
            {
                fieldName = "";
            }

            foreach (RCBDataException exception in _dataExceptions)
            {
                if ((exception.FieldName ?? "") == fieldName)
                {
                    return true;
                }
            }

            return false;
        }

        protected void ClearDataErrors(string fieldName)
        {
            if (_dataExceptions == null)
            {
                return;
            }

            if (fieldName == null)
            {
                fieldName = "";
            }

            // Walks backwards so that RemoveAt does not shift an unvisited entry into the slot
            // just checked.
            for (int i = _dataExceptions.Count - 1; i >= 0; i--)
            {
                RCBDataException exception = _dataExceptions[i];
                if ((exception.FieldName ?? "") == fieldName)
                {
                    _dataExceptions.RemoveAt(i);
                }
            }

            // Dropping the empty list keeps null as the only no-errors state, which
            // IDataErrorInfo.Error relies on to return "".
            if (_dataExceptions.Count == 0)
            {
                _dataExceptions = null;
            }
        }

        protected void ClearDataErrors()
        {
            _dataExceptions = null;
        }

        public RCBDataException GetFieldException(Type exceptionType, string fieldName)
        {
            if (_dataExceptions != null)
            {
                foreach (RCBDataException exception in _dataExceptions)
                {
                    // Matches FieldName exactly, so unlike the other lookups a null FieldName is
                    // not found by passing "". IsAssignableFrom also accepts subclasses, so asking
                    // for RCBDataException returns the first error of any kind on that field.
                    if (exception.FieldName == fieldName && exceptionType.IsAssignableFrom(exception.GetType()))
                    {
                        return exception;
                    }
                }
            }
            return null;
        }

        public ArrayList GetExceptions(int maxErrorCount)
        {
            // Returns null rather than an empty list when there are no errors.
            ArrayList messages = new ArrayList();

            if (_dataExceptions != null)
            {
                // errorCount runs one ahead of the number of messages added. With maxErrorCount 3
                // the loop stops after the third message (count 4 > 3), and a maxErrorCount of 0
                // or less still yields one message.
                int errorCount = 1;
                string message;
                foreach (RCBDataException exception in _dataExceptions)
                {
                    message = exception.Message;

                    // see if this is a field related exception.
                    // if yes, then display field name and message
                    if (typeof(RCBDataException).IsAssignableFrom(exception.GetType())
                        && exception.FieldName != ""
                        && exception.FieldName != null)
                    {
                        // Only these three warnings get a field label in front. The label is the
                        // resource string keyed by FieldName; a missing resource returns null,
                        // which concatenates as empty and leaves just ": " before the message.
                        if (message == Warnings.ValueOutOfRange
                         || message == Warnings.IsNull 
                         || message == Warnings.IsRequired)
                        {
                            message = Labels.ResourceManager.GetString(exception.FieldName) + ": " + message;
                        }
                    }

                    messages.Add(message);
                    errorCount++;
                    if (errorCount > maxErrorCount)
                    {
                        break;
                    }
                }

                // the messages are stored in reverse order. Lets
                // flip the buggers!
                messages.Reverse();

                // The entries kept are the earliest errors added, so the cap drops the newest
                // ones; after Reverse, the last one kept comes first.
                return messages;
            }
            return null;
        }

        /// <summary>
        /// The field's errors, as the forms read them beside the field.
        /// </summary>
        public string this[string fieldName]
        {
            // Casts to the explicit interface so that the public indexer and data binding share
            // one implementation.
            get { return ((IDataErrorInfo)this)[fieldName]; }
        }

        #region IDataErrorInfo Members
        string IDataErrorInfo.Error
        {
            get
            {
                // Any error on any field makes the whole object report the same ContractLineItem
                // message, whichever subclass holds it.
                if (_dataExceptions == null)
                {
                    return "";
                }
                else
                {
                    return String.Format(Warnings.ContractLineItemHasErrors, Messages.ContractLineItem);
                }
            }
        }

        string IDataErrorInfo.this[string fieldName]
        {
            get
            {
                string message = "";

                if (_dataExceptions == null)
                {
                    return message;
                }

                if (fieldName == null)
                {
                    fieldName = "";
                }

                foreach (RCBDataException exception in _dataExceptions)
                {
                    // All errors for the field are joined with CRLF in the order they were added;
                    // a field with no errors gives "", which IDataErrorInfo consumers read as
                    // valid.
                    if ((exception.FieldName ?? "") == fieldName)
                    {
                        if (message.Length > 0)
                        {
                            message += "\r\n";
                        }
                        message += exception.Message;
                    }
                }

                return message;
            }
        }
        #endregion

        List<RCBDataException> _dataExceptions;
	}
}
