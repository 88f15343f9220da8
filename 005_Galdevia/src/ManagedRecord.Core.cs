using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Xml;

/// <summary>
/// A configuration record of a ManagedCfgSystem: the CManagedRecordBase API over the record's
/// native data, validated against the system's version, with the XML, merge and copy members that
/// each kind of record overrides.
/// </summary>
public abstract partial class ManagedRecord : CManagedRecordBase, IDisposable
{
	/// <summary>
	/// In delimited text a list field joins the values of one item with listItemDelimiter and the
	/// items with listItemSeparator: "5;7;A100|6;8;A101".
	/// </summary>
	public const string listItemDelimiter = ";";
	public const string listItemSeparator = "|";

	/// <summary>
	/// The system that holds the record.
	/// </summary>
	protected ManagedCfgSystem _systemdata;

	public unsafe ManagedRecord(ManagedCfgSystem mSystem, ManagedRecordType rType, ConfigObj* obj)
		: base(rType, obj)
	{
		_systemdata = mSystem;
	}

	public unsafe ManagedRecord(ManagedCfgSystem mSystem, ManagedRecordType rType)
		: this(mSystem, rType, null)
	{
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// Records that own native data free it here.
	/// </summary>
	protected virtual void Dispose(bool disposing)
	{
	}

	public new ManagedCfgSystem ObjectsManagedSystem()
	{
		return _systemdata;
	}

	/// <summary>
	/// The record's native data; a record that creates its data after the base constructor sets it here.
	/// </summary>
	public new unsafe ConfigObj* ObjectsData
	{
		get { return objectdata; }
		set { objectdata = value; }
	}

	public override int MajorVersion
	{
		get { return _systemdata.MajorVersion; }
	}

	public override int MinorVersion
	{
		get { return _systemdata.MinorVersion; }
	}

	/// <summary>
	/// The checks of the record's validator fields (ValidatedRecord), each field through Validate.
	/// </summary>
	public override ArrayList ValidateAllFields()
	{
		return ((ValidatedRecord)this).ValidateAllFields();
	}

	public unsafe string GetGuidValueAsHexStr()
	{
		return ManagedAssistant.GuidAsString(GetGuidValue());
	}

	/// <summary>
	/// A record of the same type over the given data, made by the system.
	/// </summary>
	public new virtual unsafe ManagedRecord CreateCopy(ConfigObj* obj)
	{
		return _systemdata.CreateTemporary(Type, obj);
	}

	/// <summary>
	/// Writes the record as one XML element; each kind of record writes its own.
	/// </summary>
	public virtual void ToXml(ManagedXMLWriter writer)
	{
	}

	/// <summary>
	/// Reads the record from the element its ToXml wrote; values missing from the element stay.
	/// </summary>
	public virtual void FromXml(XmlNode node, [MarshalAs(UnmanagedType.U1)] bool bMerge)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual unsafe bool Merge(CfgGUIDListObj* destination, uint* differences)
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool MergeRemove()
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool MergeRemove(ArrayList records)
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool CommonObjectDiffers(ManagedRecord record)
	{
		return false;
	}

	public virtual ManagedFieldInfo[] GetMandatoryFields()
	{
		return new ManagedFieldInfo[0];
	}

	/// <summary>
	/// The longest text a field takes; 0 when the record sets no limit.
	/// </summary>
	public virtual int GetFieldSize(string fieldname)
	{
		return 0;
	}

	/// <summary>
	/// The configuration templates, one bit each, combined with | where the attributes
	/// TemplateConfigItem and TemplateHiddenConfigItem name several. Not [Flags]: Mono writes the
	/// zero alias into every flags name ("TEMPLATE_NONE, PIMUser"), and a single type's name is what
	/// the XML writer puts out.
	/// </summary>
	public enum TemplateType
	{
		None = 0,
		TEMPLATE_NONE = None,
		PIMHardware = 0x1,
		PIMUser = 0x2,
		PIMGeneral = 0x4,
		PIMAutoAttendant = 0x8,
		ABGSystem = 0x10
	}
}
