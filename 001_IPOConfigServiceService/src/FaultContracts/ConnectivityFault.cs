/*
 * Carries a connection failure to a service client as a WCF data contract. It holds the operation
 * that failed, a FaultCode category and the message of the underlying exception. The parameterless
 * constructor chains to the full one, so a default-constructed instance starts with empty strings
 * and GENERAL_ERROR rather than nulls.
 */
using System.Runtime.Serialization;

namespace IPOConfigService.Service.FaultContracts
{
    [DataContract(Namespace = "http://schemas.galdevia.com/ipoffice/fault/2007/01")]
    public class ConnectivityFault
    {
        private string _operation;
        private FaultCode _problemType;
        private string _innerExceptionMessage;

        public ConnectivityFault() : this(string.Empty, FaultCode.GENERAL_ERROR, string.Empty) { }
        /// <summary>
        /// Stores the three values unchanged; the properties below read and write the same fields.
        /// </summary>
        public ConnectivityFault(string opperation, FaultCode problemType, string innerException)
        {
            _operation = opperation;
            _problemType = problemType;
            _innerExceptionMessage = innerException;
        }

        /// <summary>
        /// Each DataMember is serialized under its property name in the fault namespace declared on
        /// the class.
        /// </summary>
        [DataMember]
        public string Operation
        {
            get { return _operation; }
            set { _operation = value; }
        }

        [DataMember]
        public FaultCode ProblemType
        {
            get { return _problemType; }
            set { _problemType = value; }
        }

        [DataMember]
        public string InnerExceptionMessage
        {
            get { return _innerExceptionMessage; }
            set { _innerExceptionMessage = value; }
        }
    }
}
