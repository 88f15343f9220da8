using System.Collections;

namespace CoreServices.Validation
{
	/// <summary>
	/// The checks of short codes, alone and as the lists records hold.
	/// </summary>
	public static partial class ValidationHelpers
	{
		/// <summary>
		/// The checks of every short code (ManagedCfgShortCode) of a record's list.
		/// </summary>
		public static ArrayList ValidateEmbeddedShortCodes(ArrayList shortCodes)
		{
			ArrayList errors = new ArrayList();
			foreach (ManagedCfgShortCode shortCode in shortCodes)
				errors.AddRange(shortCode.ValidateAllFields());
			return errors;
		}

		/// <summary>
		/// A short code's code is an error when it is empty, or when another short code of the same
		/// list has it.
		/// </summary>
		public static unsafe ArrayList ValidateShortCode(ManagedCfgShortCode shortCode)
		{
			ArrayList errors = new ArrayList();
			if (shortCode.Code.Length == 0)
			{
				errors.Add(new ValidationErrorInfo(shortCode, ValidationErrorType.Error, "Code", ValidationException.ErrorMessage("ShortCodeEmptyCode")));
				return errors;
			}
			foreach (ManagedCfgShortCode other in shortCode.ParentShortCodeList)
			{
				if (other.ConfigObject != shortCode.ConfigObject && other.Code == shortCode.Code)
				{
					errors.Add(new ValidationErrorInfo(shortCode, ValidationErrorType.Error, "Code", ValidationException.ErrorMessage("ShortCodeDuplicateCode")));
					break;
				}
			}
			return errors;
		}
	}
}
