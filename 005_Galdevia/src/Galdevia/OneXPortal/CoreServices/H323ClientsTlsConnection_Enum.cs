namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Names the TLS choices 0 through 2: Disabled, Preferred, Enforced.
/// </summary>
public enum H323ClientsTlsConnection_Enum
{
	eH323ClientsTlsConnection_Disabled,
	eH323ClientsTlsConnection_Preferred,
	eH323ClientsTlsConnection_Enforced
}
