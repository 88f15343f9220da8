using System.Resources;

namespace CoreServices.Validation
{
	/// <summary>
	/// Shared validation helpers. The display texts come from CoreServices.LocalisedStrings; a key
	/// with no entry is shown as it is.
	/// </summary>
	public static partial class ValidationHelpers
	{
		static ResourceManager LocalisedStrings = new ResourceManager("CoreServices.LocalisedStrings", typeof(ValidationHelpers).Assembly);

		public static string GetLocalisedString(string key)
		{
			return LocalisedStrings.GetString(key) ?? key;
		}
	}
}
