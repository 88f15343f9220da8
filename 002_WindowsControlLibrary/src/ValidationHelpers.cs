using System;
using System.Net;

namespace WindowsControlLibrary
{
    /// <summary>
    /// Kinds of error that ValidationHelpers reports.
    /// </summary>
    internal enum ValidationErrorType
    {
        InvalidOctetRangeError
    }

    /// <summary>
    /// One validation error: the record and property it belongs to, its kind and its text.
    /// </summary>
    internal class ValidationErrorInfo
    {
        private object m_record;
        private ValidationErrorType m_errorType;
        private string m_propertyName;
        private string m_error;

        public ValidationErrorInfo(object record, ValidationErrorType errorType, string propertyName, string error)
        {
            m_record = record;
            m_errorType = errorType;
            m_propertyName = propertyName;
            m_error = error;
        }

        public object Record
        {
            get { return m_record; }
        }

        public ValidationErrorType ErrorType
        {
            get { return m_errorType; }
        }

        public string PropertyName
        {
            get { return m_propertyName; }
        }

        public string Error
        {
            get { return m_error; }
        }
    }

    /// <summary>
    /// Checks made on the entry fields of the IP address controls.
    /// </summary>
    internal static class ValidationHelpers
    {
        /// <summary>
        /// Checks the octet typed in field octetIndex of address. Every octet lies in 0-255. The
        /// first octet of a plain address lies in 0-223 (0-239 with multicast allowed); with net
        /// masks allowed it may go up to 255. Returns null when the octet is good.
        /// </summary>
        public static ValidationErrorInfo ValidateIPAddressEntry(object record, string propertyName,
            IPAddress address, int octetIndex, string octetText, bool allowNetMasks, bool allowMulticast)
        {
            int max = 255;
            if ((octetIndex == 0) && !allowNetMasks)
            {
                max = allowMulticast ? 239 : 223;
            }

            int value = 0;
            if (string.IsNullOrEmpty(octetText) ||
                (int.TryParse(octetText, out value) && (value >= 0) && (value <= max)))
            {
                return null;
            }

            return new ValidationErrorInfo(record, ValidationErrorType.InvalidOctetRangeError, propertyName,
                string.Format(Properties.Resources.INVALID_OCTET_RANGE, octetText, 0, max));
        }
    }
}
