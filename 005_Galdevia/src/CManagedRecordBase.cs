using System.Collections;

/// <summary>
/// Validation identity and the members CManagedRecordBase itself calls: every record is a
/// ValidatedRecord, keyed by its key field, versioned 0.0 unless its kind says otherwise, and
/// reporting its messages as ValidationErrorInfo.
/// </summary>
public abstract partial class CManagedRecordBase : ValidatedRecord
{
	public override void LogValidationMessage(ArrayList log, string propertyName, ValidationErrorType msgType, string msg)
	{
		log.Add(new ValidationErrorInfo(this, msgType, propertyName, msg));
	}

	/// <summary>
	/// The conflicting value is not part of the message.
	/// </summary>
	public override void LogValidationMessage(ArrayList log, string propertyName, ValidationErrorType msgType, string msg, string conflict)
	{
		LogValidationMessage(log, propertyName, msgType, msg);
	}

	public override int MajorVersion
	{
		get { return 0; }
	}

	public override int MinorVersion
	{
		get { return 0; }
	}

	/// <summary>
	/// Records are keyed by their GUID; one with no data or no GUID yet by its key field.
	/// </summary>
	public override unsafe string GetKey()
	{
		byte* guid = GetGuidValue();
		if (guid != null)
		{
			for (int i = 0; i < 16; i++)
			{
				if (guid[i] != 0)
					return ManagedAssistant.GuidAsString(guid);
			}
		}
		return GetKeyFieldValue();
	}

	/// <summary>
	/// The GUID in the record's common header, or null when the record has no data.
	/// </summary>
	public virtual unsafe byte* GetGuidValue()
	{
		if (objectdata == null)
			return null;
		return objectdata->guid;
	}

	/// <summary>
	/// A shallow copy: the copy shares this record's data.
	/// </summary>
	public virtual object Clone()
	{
		return MemberwiseClone();
	}
}
