using System.Collections;
using System.Net;
using System.Net.Sockets;

namespace CoreServices.Validation
{
	public static partial class ValidationHelpers
	{
		/// <summary>
		/// Checks the net mask of a field against the address it applies to: the mask must be an
		/// IPv4 address whose bits are ones followed by zeros, and only the address 0.0.0.0 (a
		/// default route) takes the empty mask 0.0.0.0. Returns the errors, none when the mask is
		/// good.
		/// </summary>
		public static ArrayList ValidateNetmaskAddress(ValidatedRecord record, string propertyName, string mask,
			IPAddress address)
		{
			ArrayList errors = new ArrayList();
			IPAddress ip;
			if (!IPAddress.TryParse(mask, out ip) || (ip.AddressFamily != AddressFamily.InterNetwork))
			{
				errors.Add(new ValidationErrorInfo(record, ValidationErrorType.Error, propertyName,
					string.Format(GetLocalisedString("INVALID_NETMASK"), mask)));
				return errors;
			}

			uint bits = (uint)IPAddress.NetworkToHostOrder((int)ip.Address);
			uint hostBits = ~bits;
			if ((hostBits & (hostBits + 1)) != 0)
			{
				errors.Add(new ValidationErrorInfo(record, ValidationErrorType.Error, propertyName,
					string.Format(GetLocalisedString("INVALID_NETMASK"), mask)));
			}
			else if ((bits == 0) && (address != null) && !address.Equals(IPAddress.Any))
			{
				errors.Add(new ValidationErrorInfo(record, ValidationErrorType.Error, propertyName,
					string.Format(GetLocalisedString("EMPTY_NETMASK"), address)));
			}
			return errors;
		}

		/// <summary>
		/// True when the two subnets (address and mask each) share addresses, that is when their
		/// addresses agree under the shorter of the two masks. Text that is no IPv4 address counts
		/// as 0.0.0.0.
		/// </summary>
		public static bool ValidateIsIPAddressOverlap(string address1, string mask1, string address2, string mask2)
		{
			uint a1 = ManagedAssistant.StringToIPOfficeIPAddress(address1);
			uint m1 = ManagedAssistant.StringToIPOfficeIPAddress(mask1);
			uint a2 = ManagedAssistant.StringToIPOfficeIPAddress(address2);
			uint m2 = ManagedAssistant.StringToIPOfficeIPAddress(mask2);
			uint common = m1 & m2;
			return (a1 & common) == (a2 & common);
		}
	}
}
