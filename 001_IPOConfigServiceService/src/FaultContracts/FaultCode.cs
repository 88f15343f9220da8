/*
 * Lists the problem categories a ConnectivityFault can report. EnumMember makes each one serialize
 * by name in the fault namespace. A client can only read values declared here, so removing or
 * renaming a member changes the contract.
 */
using System.Runtime.Serialization;

namespace IPOConfigService.Service.FaultContracts
{
    [DataContract(Namespace = "http://schemas.galdevia.com/ipoffice/fault/2007/01")]
    public enum FaultCode : int
    {
        [EnumMember]GENERAL_ERROR = 0,
        [EnumMember]SOCKET_ERROR = 1,
        [EnumMember]IPADDRESS_FORMAT = 2,
        [EnumMember]ADDRESS_UNREACHABLE = 3,
        [EnumMember]SECURE_SESSION_FAILED = 4,
        [EnumMember]INVALID_PARAMETER = 5,
        [EnumMember]GeneralFault = 6,
        [EnumMember]IPFormatFault = 7,
        [EnumMember]SettingNull = 8,
        [EnumMember]UnitNotReachable = 9,
        [EnumMember]FailedToConnect = 10,
        [EnumMember]ConnectionFailedToBeEstablished = 11
    }
}
