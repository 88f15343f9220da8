using System.Runtime.InteropServices;

// The constructors of a short code and the versions of its validators.
public unsafe partial class ManagedCfgShortCode
{
	private static readonly char* Version21 = (char*)Marshal.StringToHGlobalUni("2.1");
	private static readonly char* Version60 = (char*)Marshal.StringToHGlobalUni("6.0");
	private static readonly char* Version80 = (char*)Marshal.StringToHGlobalUni("8.0");

	/// <summary>
	/// A new short code with native data of its own, for the list of the parent (a record, or the
	/// system for the system's short codes).
	/// </summary>
	public ManagedCfgShortCode(ManagedCfgSystem mSystem, ValidatedRecord parent)
		: this(mSystem, parent, (CfgShortCode*)NativeMethods.@new((uint)sizeof(CfgShortCode)))
	{
	}

	/// <summary>
	/// A short code over existing native data, in the list of the parent.
	/// </summary>
	public ManagedCfgShortCode(ManagedCfgSystem mSystem, ValidatedRecord parent, CfgShortCode* sc)
		: base(mSystem, ManagedRecordType.mRecordShortCode, (ConfigObj*)sc)
	{
		_sc = sc;
		containingParent = parent;
		errStr21_Code = new CodeErrStrValidator2v1();
		null_Feature = new FeatureValidator6v0();
		null_LineGroupId = new LineGroupIdValidator6v0();
		null_DisplayLocale = new DisplayLocaleValidator8v0();
	}

	/// <summary>
	/// Writes the short code as one ShortCode element, as FromXml reads it: Barred as the localised
	/// "Busy" text and, for ABG user templates, the feature as its number.
	/// </summary>
	public override void ToXml(ManagedXMLWriter writer)
	{
		writer.WriteStartElement("ShortCode");
		writer.WriteAttribute("GUID", ManagedGUID);
		writer.WriteElement("Code", Code);
		writer.WriteElement("TelephoneNumber", TelephoneNumber);
		writer.WriteElement("LineGroupId", LineGroupId.ToString());
		if (ManagedCfgSystem.IsTemplateTypeABGUser)
			writer.WriteElement("Feature", ((byte)Feature.featureId).ToString());
		else if (Feature.featureId == ShortCodeFeature.Barred)
			writer.WriteElement("Feature", ValidationHelpers.GetLocalisedString("Busy"));
		else
			writer.WriteElement("Feature", Feature.featureId.ToString());
		writer.WriteElement("Locale", Locale);
		writer.WriteElement("ForceAccountCode", ForceAccountCode.ToString().ToLower());
		writer.WriteElement("ForceAuthCode", ForceAuthorizationCode.ToString().ToLower());
		writer.WriteEndElement();
	}
}
