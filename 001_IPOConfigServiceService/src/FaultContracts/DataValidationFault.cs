/*
 * Reports the outcome of validating configuration data to a service client as a WCF data contract.
 * It carries counts of critical errors and warnings plus the result text. Its members go over the
 * wire under the explicit names ValidationWarnings, ValidationCriticalErrors and
 * ValidationResults. Renaming the properties therefore leaves the wire format intact, while
 * changing those Name values breaks existing clients.
 */
using System.Runtime.Serialization;

namespace IPOConfigService.Service.FaultContracts
{
    [DataContract(Namespace = "http://schemas.galdevia.com/ipoffice/fault/2007/01")]
    public class DataValidationFault
    {
        private int _critical;
        private int _warnings;
        private string _validationResults;

        /// <summary>
        /// A default-constructed fault reports zero errors, zero warnings and empty result text.
        /// </summary>
        public DataValidationFault() : this(0, 0, string.Empty) { }
        /// <summary>
        /// The constructor takes critical before warnings, the reverse of the property declaration
        /// order.
        /// </summary>
        public DataValidationFault(int critical, int warnings, string validationResults)
        {
            _critical= critical;
            _warnings = warnings;
            _validationResults = validationResults;
        }

        [DataMember(Name="ValidationWarnings")]
        public int Warnings
        {
            get { return _warnings; }
            set { _warnings = value; }
        }

        [DataMember(Name = "ValidationCriticalErrors")]
        public int Critical
        {
            get { return _critical; }
            set { _critical = value; }
        }

        [DataMember(Name = "ValidationResults")]
        public string ValidationResults
        {
            get { return _validationResults; }
            set { _validationResults = value; }
        }
    }
}
