using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;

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
	

		/// <summary>
		/// Two IP routes may not lead to the same network: the same mask and the same address under
		/// it.
		/// </summary>
		public static ArrayList CheckForDuplicateIPRoute(ManagedCfgIPRoute route)
		{
			ArrayList errors = new ArrayList();
			foreach (ManagedCfgIPRoute other in route.ObjectsManagedSystem().IPRoutes())
			{
				if ((other != route) && other.IPMask.Equals(route.IPMask) &&
					ValidateIsIPAddressOverlap(other.IPAddr.ToString(), other.IPMask.ToString(), route.IPAddr.ToString(), route.IPMask.ToString()))
				{
					errors.Add(new ValidationErrorInfo(route, ValidationErrorType.Error, "IPAddr",
						ValidationException.ErrorMessage("DuplicateIPRouteMessage")));
					break;
				}
			}
			return errors;
		}
	

		/// <summary>
		/// A route destination is required. It is a number to dial (digits, *, #), VoiceMail, a
		/// user or hunt group by name, or an auto attendant (":name"); anything else is warned of.
		/// </summary>
		public static ArrayList ValidateIncomingCallRouteDestination(ManagedCfgInCallRoute route, string propertyName,
			string destination)
		{
			ArrayList errors = new ArrayList();
			ManagedCfgSystem system = route.ObjectsManagedSystem();
			if (string.IsNullOrEmpty(destination))
			{
				errors.Add(new ValidationErrorInfo(route, ValidationErrorType.Error, propertyName,
					ValidationException.ErrorMessage("MissingDestinationMessage")));
				return errors;
			}

			bool known = Regex.IsMatch(destination, @"^[0-9*#]+$") || (destination == "VoiceMail") ||
				(system.GetUserRecordByName(destination) != null) || (system.GetHuntGroupRecord(destination) != null);
			foreach (ManagedCfgAutoAttendant autoAttendant in system.AutoAttendants())
			{
				if (destination.Contains(":" + autoAttendant.ToString()))
					known = true;
			}
			if (!known)
			{
				errors.Add(new ValidationErrorInfo(route, ValidationErrorType.Warning, propertyName,
					string.Format(ValidationException.ErrorMessage("UnknownDestinationMessage"), destination)));
			}
			return errors;
		}

		/// <summary>
		/// Two routes may not take the same calls: the same bearer capability, line group, incoming
		/// number, sub address and CLI.
		/// </summary>
		public static ArrayList ValidateInCallRoute(ManagedCfgInCallRoute route)
		{
			ArrayList errors = new ArrayList();
			foreach (ManagedCfgInCallRoute other in route.ObjectsManagedSystem().InCallRoutes())
			{
				if ((other != route) && route.HasMatchingKeyFields(other))
				{
					errors.Add(new ValidationErrorInfo(route, ValidationErrorType.Error, "CLI",
						ValidationException.ErrorMessage("DuplicateInCallRouteMessage")));
					break;
				}
			}
			return errors;
		}
	

		/// <summary>
		/// A time profile needs a name that no other time profile has.
		/// </summary>
		public static ArrayList ValidateTimeProfile(ManagedCfgTimeProfile profile)
		{
			ArrayList errors = new ArrayList();
			if (profile.Name.Length == 0)
			{
				errors.Add(new ValidationErrorInfo(profile, ValidationErrorType.Error, "Name",
					ValidationException.ErrorMessage("BlankNameMessage")));
				return errors;
			}
			foreach (ManagedCfgTimeProfile other in profile.ObjectsManagedSystem().TimeProfiles())
			{
				if ((other != profile) && (other.Name == profile.Name))
				{
					errors.Add(new ValidationErrorInfo(profile, ValidationErrorType.Error, "Name",
						ValidationException.ErrorMessage("DuplicateNameMessage")));
					break;
				}
			}
			return errors;
		}
	
	}
}
