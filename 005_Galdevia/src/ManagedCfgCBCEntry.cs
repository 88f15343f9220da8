/*
 * Wraps a native CfgCBCEntry record held in unmanaged memory and exposes its fields by fixed byte
 * offsets: a short code string at 64, a number string at 132, a bearer int at 200 and a service
 * byte at 204. Instances either allocate and construct a fresh native entry or wrap a pointer they
 * are given. Clone, op_Assign, the XML methods and the properties all read or write those same
 * four offsets, so any layout change must be mirrored everywhere.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml;

public class ManagedCfgCBCEntry : ManagedRecord
{
	/// <summary>
	/// Same address the base holds as its config object, so base and wrapper always see one record.
	/// </summary>
	protected unsafe CfgCBCEntry* _cbcEntry;
	public unsafe ManagedCfgCBCEntry(ManagedCfgSystem mSystem) : base(mSystem, 
		ManagedRecord.ManagedRecordType.mRecordCBCEntry, null)
	{
		bool flag = false;
		try
		{
			CfgCBCEntry* cbcEntry;
			// Allocates the 208-byte native block, then constructs it with null strings, bearer 2
			// and service 99.
			CfgCBCEntry* ptr = (CfgCBCEntry*)Module1.@new(208u);
			bool flag2 = false;
			try
			{
				if (ptr != null)
				{
					cbcEntry = Module1.ConstructCfgCBCEntry(ptr, null, null, (CBCBearer)2, 99);
				}
				else
				{
					cbcEntry = null;
				}
				flag2 = true;
			}
			finally
			{
				// If construction through ConstructCfgCBCEntry throws, the raw allocation is released here so it is
				// not leaked.
				if (!flag2)
				{
					Module1.delete(ptr);
				}
			}
			this._cbcEntry = cbcEntry;
			// Hands the new record to the base; the other constructor passes it through the base
			// call instead.
			this.ObjectsData = (ConfigObj*)this._cbcEntry;
			flag = true;
		}
		finally
		{
			// If anything above threw, the half-built base is disposed rather than left holding
			// resources.
			if (!flag)
			{
				base.Dispose(true);
			}
		}
	}
	/// <summary>
	/// Wraps an existing native entry in place; nothing is copied, so changes go straight to the
	/// caller's record.
	/// </summary>
	public unsafe ManagedCfgCBCEntry(ManagedCfgSystem mSystem, CfgCBCEntry* cbcEntry) : base(mSystem, 
		ManagedRecord.ManagedRecordType.mRecordCBCEntry, (ConfigObj*)cbcEntry)
	{
		bool flag = false;
		try
		{
			this._cbcEntry = cbcEntry;
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				base.Dispose(true);
			}
		}
	}
	/// <summary>
	/// Builds a separate native entry from this entry's four fields, so the copy can change without
	/// affecting the original.
	/// </summary>
	public unsafe override object Clone()
	{
		CfgCBCEntry* ptr = (CfgCBCEntry*)Module1.@new(208u);
		bool flag = false;
		ManagedCfgCBCEntry result;
		try
		{
			CfgCBCEntry* cbcEntry;
			if (ptr != null)
			{
				cbcEntry = Module1.ConstructCfgCBCEntry(ptr, (char*)((byte*)this._cbcEntry + 64), (char*)((byte*)this._cbcEntry + 132), (CBCBearer)(*(int*)((byte*)this._cbcEntry + 200)), *((byte*)this._cbcEntry + 204));
			}
			else
			{
				cbcEntry = null;
			}
			flag = true;
			// The clone wraps the new block and is flagged Cloned; if construction threw, the
			// finally deletes the raw block.
			ManagedCfgCBCEntry managedCfgCBCEntry = new ManagedCfgCBCEntry(this._systemdata, cbcEntry);
			managedCfgCBCEntry.Cloned = true;
			result = managedCfgCBCEntry;
		}
		finally
		{
			if (!flag)
			{
				Module1.delete(ptr);
			}
		}
		return result;
	}
	[SpecialName]
	public unsafe ManagedCfgCBCEntry op_Assign(object rhs)
	{
		// Only the exact type is accepted; a subclass or other object yields null and nothing is
		// copied.
		if (!(rhs.GetType() == typeof(ManagedCfgCBCEntry)))
		{
			return null;
		}
		ManagedCfgCBCEntry managedCfgCBCEntry = rhs as ManagedCfgCBCEntry;
		// Each string copy is bounded to 34 characters including the terminator.
		Module1.wcscpy_s((char*)((byte*)this._cbcEntry + 64), 34u, (char*)((byte*)managedCfgCBCEntry._cbcEntry + 64));
		Module1.wcscpy_s((char*)((byte*)this._cbcEntry + 132), 34u, (char*)((byte*)managedCfgCBCEntry._cbcEntry + 132));
		*(int*)((byte*)this._cbcEntry + 200) = *(int*)((byte*)managedCfgCBCEntry._cbcEntry + 200);
		*((byte*)this._cbcEntry + 204) = *((byte*)managedCfgCBCEntry._cbcEntry + 204);
		// Returns the source object, not this one.
		return managedCfgCBCEntry;
	}
	public unsafe override void ToXml(ManagedXMLWriter writer)
	{
		writer.WriteStartElement("CBCEntry");
		writer.WriteAttribute("GUID", this.GetGuidValueAsHexStr());
		writer.WriteElement("ShortCode", new string((char*)((byte*)this._cbcEntry + 64)));
		writer.WriteElement("Number", new string((char*)((byte*)this._cbcEntry + 132)));
		writer.WriteElement("Bearer", this.Bearer.Native.ToString());
		byte b = *((byte*)this._cbcEntry + 204);
		writer.WriteElement("Service", b.ToString());
		writer.WriteEndElement();
	}
	/// <summary>
	/// A null node leaves the entry unchanged; otherwise each lookup gets the field's current value
	/// along with the element name.
	/// </summary>
	public unsafe override void FromXml(XmlNode node, [MarshalAs(UnmanagedType.U1)] bool bMerge)
	{
		if (node != null)
		{
			XmlNodeConfigReader xmlNodeConfigReader = new XmlNodeConfigReader(node);
			string value = xmlNodeConfigReader.SelectXmlElementValue(new string((char*)((byte*)this._cbcEntry + 64)), "ShortCode");
			ManagedAssistant.CopyManagedString((char*)((byte*)this._cbcEntry + 64), value, 34);
			string value2 = xmlNodeConfigReader.SelectXmlElementValue(new string((char*)((byte*)this._cbcEntry + 132)), "Number");
			ManagedAssistant.CopyManagedString((char*)((byte*)this._cbcEntry + 132), value2, 34);
			string value3 = xmlNodeConfigReader.SelectXmlElementValue(this.Bearer.Native.ToString(), "Bearer");
			ManagedCBCBearerId managedCBCBearerId = new ManagedCBCBearerId();
			// The bearer text is parsed by AnalogueCBCBearer enum name, then stored as its int
			// value at offset 200.
			managedCBCBearerId.SetValue(GenericEnumClass<AnalogueCBCBearer>.FromEnumString(value3));
			*(int*)((byte*)this._cbcEntry + 200) = managedCBCBearerId.Value;
			byte b = *((byte*)this._cbcEntry + 204);
			// Convert.ToByte throws on non-numeric text or values above 255, and by then the
			// strings and bearer are already overwritten.
			byte value4 = Convert.ToByte(xmlNodeConfigReader.SelectXmlElementValue(b.ToString(), "Service"));
			*((byte*)this._cbcEntry + 204) = value4;
		}
	}


	public unsafe string ShortCode
	{
		get
		{
			// Reads up to the first null character in the buffer.
			return new string((char*)((byte*)this._cbcEntry + 64));
		}
		set
		{
			ManagedAssistant.CopyManagedString((char*)((byte*)this._cbcEntry + 64), value, 34);
		}
	}
	public unsafe string Number
	{
		get
		{
			return new string((char*)((byte*)this._cbcEntry + 132));
		}
		set
		{
			ManagedAssistant.CopyManagedString((char*)((byte*)this._cbcEntry + 132), value, 34);
		}
	}
	public unsafe ManagedCBCBearerId Bearer
	{
		get
		{
			// Each read returns a fresh wrapper, so changing it does not touch the record; assign
			// Bearer to write back.
			ManagedCBCBearerId result = new ManagedCBCBearerId();
			result.SetValue(*(int*)((byte*)this._cbcEntry + 200));
			return result;
		}
		set
		{
			*(int*)((byte*)this._cbcEntry + 200) = value.Value;
		}
	}
	public unsafe byte Service
	{
		get
		{
			return *((byte*)this._cbcEntry + 204);
		}
		set
		{
			*((byte*)this._cbcEntry + 204) = value;
		}
	}
	public unsafe CfgCBCEntry* ConfigObject
	{
		get
		{
			return this._cbcEntry;
		}
	}
}
