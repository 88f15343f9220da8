using System.Collections;

namespace CoreServices.Validation
{
	public static partial class ValidationHelpers
	{
		/// <summary>
		/// A line appearance ID is used by one analogue line only: an ID another analogue line of
		/// the system also has is reported, once for each such line. An empty ID is not checked.
		/// </summary>
		public static ArrayList ValidateLineAppearanceID(ManagedCfgAnalogueLine line)
		{
			ArrayList errors = new ArrayList();
			string id = line.LineAppearanceId;
			if (id.Length == 0)
				return errors;

			foreach (ManagedCfgLine other in line.ObjectsManagedSystem().Lines())
			{
				ManagedCfgAnalogueLine analogue = other as ManagedCfgAnalogueLine;
				if (analogue != null && analogue != line && analogue.LineAppearanceId == id)
				{
					errors.Add(new ValidationErrorInfo(line, ValidationErrorType.Error, "LineAppearanceId",
						string.Format(ValidationException.ErrorMessage("LineAppearanceIdInUse"), analogue.LineNumber)));
				}
			}
			return errors;
		}
	}
}
