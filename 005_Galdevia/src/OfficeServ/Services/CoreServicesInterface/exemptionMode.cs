/*
 * Enum setting exemption as none, disallowed or allowed, with 0 meaning no exemption.
 */
namespace OfficeServ.Services.CoreServicesInterface
{
	public enum exemptionMode: int
{
	NoExemption = 0,
	DisallowExemption = 1,
	AllowExemption = 2
};
}
