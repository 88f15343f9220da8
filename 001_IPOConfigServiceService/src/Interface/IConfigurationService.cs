using System.Linq;
using System.ServiceModel;
using IPOConfigService.Service.FaultContracts;

namespace IPOConfigService.Service.Interface
{
    /// <summary>
    /// This contract governs the configuration messages the IPO Data Service can send.
    /// </summary>
    [ServiceContract(Namespace="http://galdevia.com/ipoffice/config/2007/01", Name="IPOConfigService")]
    public interface IConfigurationService
    {
        /// <summary>
        /// This operation is used to read configuration data from an IP Office server. The data returned is read directly from
        /// the IPO server via a TCP connection to the IPO Management port.
        /// </summary>
        /// <param name="unitIPAddress">The IP address of the Galdevia IP Office box to use</param>
        /// <param name="portNumber">The IP port number the IPO is using for incoming management connections. This is optional, if not specified 50804 will be used.</param>
        /// <param name="accountName">The account to use when connecting to the IPO. Optional.</param>
        /// <param name="accountPassword">The password to use with the account to the IPO. Optional</param>
        /// <returns>The IPOConfiguration of the unit as an XML string</returns>
        [OperationContract]
        [FaultContract(typeof(DataValidationFault))]
        [FaultContract(typeof(ConnectivityFault))]
        string GetUnitConfiguration(string unitIPAddress, int portNumber, string accountName, string accountPassword);

        /// <summary>
        /// This operation is used to update the configuration data on an IP Office server by passing in an ConfigurationData as an XML string.
        /// It is assumed, but not required, that this configuration data was obtained by calling the GetUnitConfiguration of this service.  
        /// </summary>
        /// <param name="unitIPAddress">The IP address of the Galdevia IP Office box to use</param>
        /// <param name="portNumber">The IP port number the IPO is using for incoming management connections. This is optional, if not specified 50804 will be used.</param>
        /// <param name="accountName">The account to use when connecting to the IPO. Optional.</param>
        /// <param name="accountPassword">The password to use with the account to the IPO. Optional</param>
        /// <param name="configurationData">The IPOConfiguration to be set on the IP Office</param>
        /// <param name="batchTransaction">Governs whether the IPO configuration  transaction should be a batch transaction. In batch mode
        /// the IPO will do validation of the parameters provided during commit after it writes the configuration data but before it
        /// saves the configuration. If validation fails the configuration is not saved. If batchTransaction is set to false, the IPO
        /// will do validation of the parameters provided before it writes the configuration data. If validation fails the configuration
        /// is not saved.</param>
        [FaultContract(typeof(ConnectivityFault))]
        [FaultContract(typeof(DataValidationFault))]
        [OperationContract]
        string SetUnitConfiguration(string unitIPAddress, int portNumber, string accountName, string accountPassword, string configurationData, bool batchTransaction);

        /// <summary>
        /// This operation is used to obtain the unit's details from an IP Office server. The data returned is read directly from
        /// the IPO server via a TCP connection to the IPO Management port.
        /// </summary>
        /// <param name="unitIPAddress">The IP address of the Galdevia IP Office box to use</param>
        /// <returns>The IPOConfiguration of the unit as an XML string</returns>
        [OperationContract(Name="ConnectAndGetUnitDetails")]
        [FaultContract(typeof(ConnectivityFault))]
        string GetUnitDetails(string unitIPAddress);

        /// <summary>
        /// This operation is used to read configuration data from an IP Office server. The data returned is read directly from
        /// the IPO server via a TCP connection to the IPO Management port.
        /// </summary>
        /// <param name="unitIPAddress">The IP address of the Galdevia IP Office box to use</param>
        /// <param name="portNumber">The IP port number the IPO is using for incoming management connections. This is optional, if not specified 50804 will be used.</param>
        /// <param name="accountName">The account to use when connecting to the IPO. Optional.</param>
        /// <param name="accountPassword">The password to use with the account to the IPO. Optional</param>
        /// <param name="IPOType">The type of IPO system config to load.</param>
        /// <returns>The IPOConfiguration of the unit as an XML string</returns>
        [OperationContract(Name="GetSEUnitConfiguration")]
        [FaultContract(typeof(DataValidationFault))]
        [FaultContract(typeof(ConnectivityFault))]
        string GetUnitConfiguration(string unitIPAddress, int portNumber, string accountName, string accountPassword, string IPOType);

        /// <summary>
        /// This operation is used to update the configuration data on an IP Office server by passing in an ConfigurationData as an XML string.
        /// It is assumed, but not required, that this configuration data was obtained by calling the GetUnitConfiguration of this service.  
        /// </summary>
        /// <param name="unitIPAddress">The IP address of the Galdevia IP Office box to use</param>
        /// <param name="portNumber">The IP port number the IPO is using for incoming management connections. This is optional, if not specified 50804 will be used.</param>
        /// <param name="accountName">The account to use when connecting to the IPO. Optional.</param>
        /// <param name="accountPassword">The password to use with the account to the IPO. Optional</param>
        /// <param name="configurationData">The IPOConfiguration to be set on the IP Office</param>
        /// <param name="batchTransaction">Governs whether the IPO configuration  transaction should be a batch transaction. In batch mode
        /// the IPO will do validation of the parameters provided during commit after it writes the configuration data but before it
        /// saves the configuration. If validation fails the configuration is not saved. If batchTransaction is set to false, the IPO
        /// will do validation of the parameters provided before it writes the configuration data. If validation fails the configuration
        /// is not saved.</param>
        /// <param name="IPOType">The type of IPO system config to load.</param>
        [OperationContract(Name="SetSEUnitConfiguration")]
        [FaultContract(typeof(ConnectivityFault))]
        [FaultContract(typeof(DataValidationFault))]
        string SetUnitConfiguration(string unitIPAddress, int portNumber, string accountName, string accountPassword, string configurationData, bool batchTransaction, string IPOType);

    }
}
