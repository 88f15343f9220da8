using System.Collections;

namespace CoreServices.Validation
{
	/// <summary>
	/// The checks of hunt groups, account codes and authorization codes against the other records
	/// of their system.
	/// </summary>
	public static partial class ValidationHelpers
	{
		/// <summary>
		/// A hunt group name is an error when another hunt group or a user has it.
		/// </summary>
		public static ArrayList ValidateHuntGroupName(object record)
		{
			ArrayList errors = new ArrayList();
			ManagedCfgHuntGroup group = (ManagedCfgHuntGroup)record;
			ManagedCfgSystem system = group.ObjectsManagedSystem();
			if (group.Name.Length == 0)
				return errors;

			bool used = system.GetUserRecordByName(group.Name) != null;
			foreach (ManagedCfgHuntGroup other in system.HuntGroups())
			{
				if (other != group && other.Name == group.Name)
					used = true;
			}
			if (used)
				errors.Add(new ValidationErrorInfo(group, ValidationErrorType.Error, "Name", ValidationException.ErrorMessage("DuplicateNameMessage")));
			return errors;
		}

		/// <summary>
		/// A hunt group extension is an error when another hunt group or a user has it.
		/// </summary>
		public static ArrayList ValidateHuntGroupExtn(object record)
		{
			ArrayList errors = new ArrayList();
			ManagedCfgHuntGroup group = (ManagedCfgHuntGroup)record;
			ManagedCfgSystem system = group.ObjectsManagedSystem();

			bool used = system.GetUserRecordByExtn(group.Extn) != null;
			foreach (ManagedCfgHuntGroup other in system.HuntGroups())
			{
				if (other != group && other.Extn == group.Extn)
					used = true;
			}
			if (used)
				errors.Add(new ValidationErrorInfo(group, ValidationErrorType.Error, "Extn", ValidationException.ErrorMessage("DuplicateExtnMessage")));
			return errors;
		}

		/// <summary>
		/// An extension number has from 2 to 15 characters.
		/// </summary>
		public static ArrayList CheckForExtnNumberLengthConformance(ManagedCfgHuntGroup group)
		{
			ArrayList errors = new ArrayList();
			const int minLength = 2;
			const int maxLength = 15;
			if (group.Extn.Length < minLength || group.Extn.Length > maxLength)
				errors.Add(new ValidationErrorInfo(group, ValidationErrorType.Error, "Extn", string.Format(ValidationException.ErrorMessage("ExtnNumberLengthMessage"), minLength, maxLength)));
			return errors;
		}

		/// <summary>
		/// An account code is not blank, holds digits and the wildcards N and X only, and no other
		/// account code of the system is the same.
		/// </summary>
		public static ArrayList ValidateAccountCode(ManagedCfgAccountCode code)
		{
			ArrayList errors = new ArrayList();
			string text = code.AccountCode;
			if (text.Length == 0)
			{
				errors.Add(new ValidationErrorInfo(code, ValidationErrorType.Error, "AccountCode", ValidationException.ErrorMessage("BlankAccountCodeMessage")));
				return errors;
			}
			if (!System.Text.RegularExpressions.Regex.IsMatch(text, "^[0-9NX]+$"))
				errors.Add(new ValidationErrorInfo(code, ValidationErrorType.Error, "AccountCode", ValidationException.ErrorMessage("InvalidAccountCodeMessage")));
			foreach (ManagedCfgAccountCode other in code.ObjectsManagedSystem().AccountCodes())
			{
				if (other != code && other.AccountCode == text)
				{
					errors.Add(new ValidationErrorInfo(code, ValidationErrorType.Error, "AccountCode", ValidationException.ErrorMessage("DuplicateAccountCodeMessage")));
					break;
				}
			}
			return errors;
		}

		/// <summary>
		/// An authorization code is not blank and no other authorization code of the system is the
		/// same.
		/// </summary>
		public static ArrayList ValidateAuthorizationCode(ManagedCfgAuthorizationCode code)
		{
			ArrayList errors = new ArrayList();
			string text = code.AuthorizationCode;
			if (text.Length == 0)
			{
				errors.Add(new ValidationErrorInfo(code, ValidationErrorType.Error, "AuthorizationCode", ValidationException.ErrorMessage("BlankAuthCodeMessage")));
				return errors;
			}
			foreach (ManagedCfgAuthorizationCode other in code.ObjectsManagedSystem().AuthorizationCodes())
			{
				if (other != code && other.AuthorizationCode == text)
				{
					errors.Add(new ValidationErrorInfo(code, ValidationErrorType.Error, "AuthorizationCode", ValidationException.ErrorMessage("DuplicateAuthCodeMessage")));
					break;
				}
			}
			return errors;
		}
	}
}
