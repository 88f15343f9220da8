/*
 * Enum choosing whether the identity certificate applies to no SIP, all SIP or SIP trunks only.
 */
namespace OfficeServ.Services.CoreServicesInterface
{
	public enum UseTelephoneIdentityCert: int
{
	ID_CERT_NONE = 0,
	ID_CERT_ALL_SIP = 1,
	ID_CERT_SIP_TRUNKS = 2
};
}
