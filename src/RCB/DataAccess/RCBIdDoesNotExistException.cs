using System;
using System.Runtime.Serialization;

namespace RCB.DataAccess
{
    /// <summary>
    /// An invalid Id has been provided to a Constructor or DataAccess function.
    /// </summary>
    public class RCBIdDoesNotExistException : RCBDataException
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the RCBIdDoesNotExistException class.
        /// </summary>
        public RCBIdDoesNotExistException() { }

        /// <summary>
        /// Initializes a new instance of the RCBIdDoesNotExistException class.
        /// </summary>
        /// <param name="fieldName">The name of the field that the invalid Id was provided as.</param>
        /// <param name="message">The message to include in the exception message or <c>null</c>.</param>
        public RCBIdDoesNotExistException(string fieldName, string message)
            : base(fieldName, message)
        { }

        /// <summary>
        /// Initializes a new instance of the RCBIdDoesNotExistException class from Serialization.
        /// </summary>
        /// <param name="info">Structure containing serialization information.</param>
        /// <param name="context">Structure containing serialization context.</param>
        public RCBIdDoesNotExistException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        /// <summary>
        /// Initializes a new instance of the RCBIdDoesNotExistException class.
        /// </summary>
        /// <param name="fieldName">The name of the field that the invalid Id was provided as.</param>
        /// <param name="message">The message to include in the exception message or <c>null</c>.</param>
        /// <param name="innerException">The inner exception or <c>null</c>.</param>
        public RCBIdDoesNotExistException(string fieldName, string message, Exception innerException)
            : base(fieldName, message, innerException)
        { }
        #endregion
    }
}
