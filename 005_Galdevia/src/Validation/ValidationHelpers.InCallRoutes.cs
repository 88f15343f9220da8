using System.Collections;
using System.Text.RegularExpressions;

namespace CoreServices.Validation
{
	/// <summary>
	/// The checks of incoming call routes against the other records of their system.
	/// </summary>
	public static partial class ValidationHelpers
	{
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
	}
}
