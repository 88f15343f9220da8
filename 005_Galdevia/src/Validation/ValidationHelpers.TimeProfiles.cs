using System.Collections;
using RecordServices;

namespace CoreServices.Validation
{
	public static partial class ValidationHelpers
	{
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
