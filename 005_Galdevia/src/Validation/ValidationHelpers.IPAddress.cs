using System.Collections;
using System.Net;
using System.Net.Sockets;

namespace CoreServices.Validation
{
	public static partial class ValidationHelpers
	{
		/// <summary>
		/// Checks the octet typed in field octetIndex of an address. Every octet lies in 0-255. The
		/// first octet of a plain address lies in 0-223 (0-239 with multicast allowed); with net
		/// masks allowed it may go up to 255. Returns null when the octet is good.
		/// </summary>
		public static ValidationErrorInfo ValidateIPAddressEntry(ValidatedRecord record, string propertyName,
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
				string.Format(GetLocalisedString("INVALID_OCTET_RANGE"), octetText, 0, max));
		}

		/// <summary>
		/// Checks the address of a field: text that is no IP address is an error, and each octet of
		/// an IPv4 address is checked by ValidateIPAddressEntry (net masks not allowed). Returns the
		/// errors, none when the address is good.
		/// </summary>
		public static ArrayList ValidateIPAddress(ValidatedRecord record, string propertyName, string address,
			bool allowMulticast)
		{
			ArrayList errors = new ArrayList();
			IPAddress ip;
			if (!IPAddress.TryParse(address, out ip))
			{
				errors.Add(new ValidationErrorInfo(record, ValidationErrorType.Error, propertyName,
					string.Format(GetLocalisedString("INVALID_IP_ADDRESS"), address)));
			}
			else if (ip.AddressFamily == AddressFamily.InterNetwork)
			{
				string[] octets = address.Split('.');
				for (int i = 0; i < octets.Length; i++)
				{
					ValidationErrorInfo error = ValidateIPAddressEntry(record, propertyName, ip, i, octets[i], false, allowMulticast);
					if (error != null)
						errors.Add(error);
				}
			}
			return errors;
		}
	}
}
