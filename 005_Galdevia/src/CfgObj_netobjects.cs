/*
 * Managed wrappers over native configuration structs, reading and writing fields at fixed byte
 * offsets from a held pointer. ManagedCfgE911System keeps an enable byte at offset 65, an alarm
 * extension string at 66 and five int trunk slots at 100 through 116, where -1 marks an empty
 * slot. Validation, delimited text export and XML read and write all use these same offsets or the
 * AdjuntTrunks property. ManagedCfgEncryptionKey exposes a native key as a 16-bit length followed
 * by 32 data bytes.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;

[TemplateConfigItem((TemplateType.PIMHardware | TemplateType.ABGSystem))]
[RecordType(RecordType.E911System)]
public partial class ManagedCfgE911System : ManagedRecord
{
	private readonly AdjuntTrunksValidator2v1 null_AdjuntTrunks = new AdjuntTrunksValidator2v1();

	private unsafe CfgE911System* _cfgE911System;

	public unsafe ManagedCfgE911System(ManagedCfgSystem system, CfgE911System* e911System)
		: base(system, ManagedRecord.ManagedRecordType.mRecordE911System, (ConfigObj*)e911System)
	{
		// The flag stays false only if the try body does not finish, in which case the base record
		// is disposed so a half-built wrapper is not left behind.
		bool flag = false;
		try
		{
			_cfgE911System = e911System;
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

	public override System.Collections.ArrayList Validate(string propertyName)
	{
		System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
		if (SkipFieldValidation(propertyName))
		{
			return arrayList;
		}
		arrayList.AddRange(base.Validate(propertyName));
		// The check runs only for the AdjuntTrunks property, and it adds a warning rather than an
		// error.
		if (propertyName == "AdjuntTrunks" && AdjuntTrunks.Count > 5)
		{
			arrayList.Add(new ValidationErrorInfo(this, ValidationErrorType.Warning, propertyName, ValidationException.ErrorMessage("NoMoreThan5SelectedAdjuntTrunks-ErrorMsg")));
		}
		return arrayList;
	}

	public unsafe bool Enable
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			// Only a stored byte of exactly 1 reads as true; any other byte value reads as false.
			return ((*(byte*)((IntPtr)_cfgE911System + 65) == 1) ? 1 : 0) != 0;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			*(bool*)((IntPtr)_cfgE911System + 65) = value;
		}
	}

	public unsafe string AlarmExtn
	{
		get
		{
			// Reads UTF-16 characters from offset 66 up to the first null character.
			return new string((char*)((IntPtr)_cfgE911System + 66));
		}
		set
		{
			ManagedAssistant.CopyManagedString((char*)((IntPtr)_cfgE911System + 66), value, 16);
		}
	}

	public unsafe System.Collections.ArrayList AdjuntTrunks
	{
		get
		{
			int num = 0;
			System.Collections.ArrayList arr = new System.Collections.ArrayList();
			// Scans the slots at offsets 100, 104, 108, 112 and 116, skipping those holding -1.
			// For example, slots 7, -1, 12, -1, -1 give the list "7", "12".
			num = 100;
			do
			{
				int num2;
				if ((num2 = *(int*)((IntPtr)_cfgE911System + num)) != -1)
				{
					arr.Add(num2.ToString());
				}
				num += 4;
			}
			while (num < 120);
			return arr;
		}
		set
		{
			// All five slots are reset to -1 first, so a shorter list does not leave stale trunks
			// behind. An empty list leaves every slot at -1.
			int num = 100;
			do
			{
				*(int*)((IntPtr)_cfgE911System + num) = -1;
				num += 4;
			}
			while (num < 120);
			int num2 = 0;
			if (num2 < value.Count)
			{
				int num3 = 100;
				do
				{
					*(int*)((IntPtr)_cfgE911System + num3) = Convert.ToUInt16(value[num2] as string);
					num2++;
					num3 += 4;
				}
				while (num2 < value.Count && num3 < 120);
			}
		}
	}

	/// <summary>
	/// The column order matches the value order written by WriteDelimitedText.
	/// </summary>
	public static string ParameterNames(string delimiter)
	{
		string text = string.Empty;
		text = text + "ES_ENABLED" + delimiter;
		text = text + "ES_ALARMSTATION" + delimiter;
		return text + "ES_ADJUNCTTRUNKS";
	}

	public override unsafe string WriteDelimitedText(string header, string delimiter)
	{
		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
		int num = 0;
		if (*(byte*)((IntPtr)_cfgE911System + 65) == 1)
		{
			num++;
		}
		// Appending a bool writes "True" or "False".
		stringBuilder.Append(num != 0);
		stringBuilder.Append(delimiter);
		stringBuilder.Append(new string((char*)((IntPtr)_cfgE911System + 66)));
		stringBuilder.Append(delimiter);
		stringBuilder.Append(ManagedRecord.WriteSingleBarStringList(AdjuntTrunks));
		return stringBuilder.ToString();
	}

	public override unsafe void ToXml(ManagedXMLWriter writer)
	{
		writer.SetObject(this);
		writer.WriteStartElement("E911System");
		int num = 0;
		// Written in lower case, for example "true".
		bool num2 = (byte)((*(byte*)((IntPtr)_cfgE911System + 65) == 1) ? 1 : 0) != 0;
		writer.WriteElement("Enable", num2.ToString().ToLower());
		writer.WriteElement("AlarmExtn", new string((char*)((IntPtr)_cfgE911System + 66)));
		// Each AdjuntTrunks access re-reads the native slots. The element is omitted when no
		// trunks are set.
		if (writer.ShouldWrite("AdjuntTrunks") && AdjuntTrunks.Count > 0)
		{
			writer.WriteStartElement("AdjuntTrunks");
			num = 0;
			if (num < AdjuntTrunks.Count)
			{
				do
				{
					writer.WriteElement("Trunk", AdjuntTrunks[num].ToString());
				}
				while (++num < AdjuntTrunks.Count);
			}
			writer.WriteEndElement();
		}
		writer.WriteEndElement();
		writer.SetObject(null);
	}

	public override unsafe void FromXml(XmlNode node, [MarshalAs(UnmanagedType.U1)] bool bMerge)
	{
		XmlNodeConfigReader xmlNodeConfigReader = new XmlNodeConfigReader(node);
		int num = 0;
		if (*(byte*)((IntPtr)_cfgE911System + 65) == 1)
		{
			num++;
		}
		// The current stored values are passed to SelectXmlElementValue together with each element
		// name.
		Enable = Convert.ToBoolean(xmlNodeConfigReader.SelectXmlElementValue(Convert.ToString(num != 0), "Enable"));
		string text = new string((char*)((IntPtr)_cfgE911System + 66));
		ManagedAssistant.CopyManagedString((char*)((IntPtr)_cfgE911System + 66), xmlNodeConfigReader.SelectXmlElementValue(text, "AlarmExtn"), 16);
		XmlNode xmlNode = node.SelectSingleNode("AdjuntTrunks");
		// Trunks are replaced only when an AdjuntTrunks element with children exists; otherwise
		// the stored slots are kept. The inner text of every child is taken, whatever its name.
		if (xmlNode != null && xmlNode.ChildNodes.Count > 0)
		{
			System.Collections.ArrayList arrayList = new System.Collections.ArrayList(xmlNode.ChildNodes.Count);
			int num2 = 0;
			if (num2 < xmlNode.ChildNodes.Count)
			{
				do
				{
					XmlNode xmlNode2 = xmlNode.ChildNodes[num2];
					if (xmlNode2 != null)
					{
						arrayList.Add(xmlNode2.InnerText);
					}
				}
				while (++num2 < xmlNode.ChildNodes.Count);
			}
			AdjuntTrunks = arrayList;
		}
	}

	public override unsafe string ToString()
	{
		// The alarm extension is used both as the display text and as the key field.
		return new string((char*)((IntPtr)_cfgE911System + 66));
	}

	public override unsafe string GetKeyFieldValue()
	{
		return new string((char*)((IntPtr)_cfgE911System + 66));
	}

	public override int GetDefaultDisplayFieldCount()
	{
		return 1;
	}

	public override ManagedFieldInfo[] GetDefaultDisplayFields()
	{
		return new ManagedFieldInfo[1]
		{
			new ManagedFieldInfo("AlarmExtn", GetDisplayName("AlarmExtn"))
		};
	}

	public override ManagedFieldInfo[] GetKeyFields()
	{
		return new ManagedFieldInfo[1]
		{
			new ManagedFieldInfo("AlarmExtn", GetDisplayName("AlarmExtn"))
		};
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public override bool IsKeyField(string name)
	{
		return name == "AlarmExtn";
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public override bool IsForDisplay(string name)
	{
		return base.IsForDisplay(name);
	}

	public unsafe CfgE911System* CFGE911System()
	{
		return _cfgE911System;
	}
}

public class ManagedCfgEncryptionKey
{
	/// <summary>
	/// Expected layout: a ushort length at offset 0, then 32 data bytes starting at offset 2.
	/// </summary>
	private unsafe CfgEncryptionKey* _encryptionKey;

	public unsafe ManagedCfgEncryptionKey(CfgEncryptionKey* encryption)
	{
		_encryptionKey = encryption;
	}

	public unsafe uint Length
	{
		get
		{
			return *(ushort*)_encryptionKey;
		}
		set
		{
			*(short*)_encryptionKey = (short)value;
		}
	}

	public unsafe byte[] Data
	{
		get
		{
			int num = 0;
			// All 32 bytes are copied, whatever Length says.
			byte[] array = new byte[32];
			num = 0;
			do
			{
				array[num] = *(byte*)((nint)num + (nint)_encryptionKey + 2);
				num++;
			}
			while (num < 32);
			return array;
		}
		set
		{
			// An array of any other size is ignored without an error.
			if (value.Length != 32)
			{
				return;
			}
			int num = 0;
			do
			{
				*(byte*)((nint)num + (nint)_encryptionKey + 2) = value[num];
				num++;
			}
			while (num < 32);
		}
	}

	public unsafe CfgEncryptionKey* EncryptionKey
	{
		get
		{
			return _encryptionKey;
		}
		set
		{
			_encryptionKey = value;
		}
	}
}
