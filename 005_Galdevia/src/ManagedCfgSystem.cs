using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

/// <summary>
/// The configuration of one system, and its system record. It holds the records of every type,
/// makes, counts, finds and deletes them, saves them to a configuration stream and loads them from
/// one, builds them from configuration XML, and validates them all.
/// Each family of records registers its record types (RegisterRecordType) and the XML groups it
/// reads (RegisterXmlGroup) in its own partial part, in the Register...Records method of its family,
/// and adds its list methods there.
/// The configuration stream holds, for the system record and then each record, one byte with the
/// record type followed by the bytes of the record's native data, and then the items that data
/// holds through pointers, as its type writes them (RegisterContainedItems).
/// </summary>
public partial class ManagedCfgSystem : ManagedRecord
{
	/// <summary>
	/// Makes the managed record over existing native data of its type.
	/// </summary>
	public unsafe delegate ManagedRecord RecordFactory(ManagedCfgSystem system, ConfigObj* obj);

	/// <summary>
	/// Makes a new record with native data of its own.
	/// </summary>
	public delegate ManagedRecord NewRecordFactory(ManagedCfgSystem system);

	/// <summary>
	/// Writes the items a record's data holds through pointers after the record, or reads them
	/// back into newly read data, whose pointers are stale.
	/// </summary>
	public unsafe delegate void ContainedItems(Stream stream, ConfigObj* data);

	private class RecordTypeEntry
	{
		public ManagedRecordType Type;
		public int Size;
		public RecordFactory Wrap;
		public NewRecordFactory New;
		public ContainedItems WriteContained;
		public ContainedItems ReadContained;
	}

	// Registered record types, in registration order, which is the order they are saved in.
	private static ArrayList _recordTypes = new ArrayList();
	// XML group element paths ("Users", "Lines/AnalogueLines") and how to make their records.
	private static Hashtable _xmlGroups = new Hashtable();

	static ManagedCfgSystem()
	{
		RegisterLineRecords();
		RegisterUserRecords();
		RegisterRoutingRecords();
		RegisterSystemSettingsRecords();
		RegisterManagerUtilityRecords();
	}

	static partial void RegisterLineRecords();
	static partial void RegisterUserRecords();
	static partial void RegisterRoutingRecords();
	static partial void RegisterSystemSettingsRecords();
	static partial void RegisterManagerUtilityRecords();

	/// <summary>
	/// Registers a record type: the size of its native data, how to wrap such data, and how to make
	/// a new record (null: the system allocates zeroed data of that size and wraps it). A type
	/// registered again replaces its entry.
	/// </summary>
	public static void RegisterRecordType(ManagedRecordType rType, int size, RecordFactory wrap, NewRecordFactory create)
	{
		RecordTypeEntry entry = FindRecordType(rType);
		if (entry == null)
		{
			entry = new RecordTypeEntry();
			entry.Type = rType;
			_recordTypes.Add(entry);
		}
		entry.Size = size;
		entry.Wrap = wrap;
		entry.New = create;
	}

	/// <summary>
	/// Registers how the items that a registered type's data holds through pointers are written
	/// after the record and read back.
	/// </summary>
	public static void RegisterContainedItems(ManagedRecordType rType, ContainedItems write, ContainedItems read)
	{
		RecordTypeEntry entry = FindRecordType(rType);
		entry.WriteContained = write;
		entry.ReadContained = read;
	}

	/// <summary>
	/// Registers an XML group element: each element in it is a record made by create and read by
	/// its FromXml. A group inside a wrapper element is named by its path, e.g. "Lines/AnalogueLines".
	/// </summary>
	public static void RegisterXmlGroup(string path, NewRecordFactory create)
	{
		_xmlGroups[path] = create;
	}

	private static RecordTypeEntry FindRecordType(ManagedRecordType rType)
	{
		foreach (RecordTypeEntry entry in _recordTypes)
		{
			if (entry.Type == rType)
				return entry;
		}
		return null;
	}

	private GodSystemData _godSystemData;
	// Records of each type (ManagedRecordType -> ArrayList).
	private Hashtable _records = new Hashtable();
	// Native data this system allocated for a record (ManagedRecord -> IntPtr), freed with the record.
	private Hashtable _ownedData = new Hashtable();

	public unsafe ManagedCfgSystem() : base(null, ManagedRecordType.mRecordSystem, null)
	{
		_systemdata = this;
		InitSystem();
	}

	/// <summary>
	/// Starts the native system and takes its system record as this record's data.
	/// </summary>
	public virtual unsafe void InitSystem()
	{
		_godSystemData = new GodSystemData(true);
		ObjectsData = (ConfigObj*)_godSystemData.GodSystem;
	}

	/// <summary>
	/// The native system record; null when the system was not started.
	/// </summary>
	public unsafe CfgSystem* GodSystem
	{
		get { return (CfgSystem*)ObjectsData; }
	}

	public override unsafe int MajorVersion
	{
		get { return GodSystem != null ? GodSystem->MajorVersion : 0; }
	}

	public override unsafe int MinorVersion
	{
		get { return GodSystem != null ? GodSystem->MinorVersion : 0; }
	}

	/// <summary>
	/// The records of one type, as held by the system.
	/// </summary>
	protected ArrayList RecordList(ManagedRecordType rType)
	{
		ArrayList list = (ArrayList)_records[rType];
		if (list == null)
		{
			list = new ArrayList();
			_records[rType] = list;
		}
		return list;
	}

	/// <summary>
	/// Makes a record of the type over the given data, without adding it to the system; null for a
	/// type that is not registered.
	/// </summary>
	public virtual unsafe ManagedRecord CreateTemporary(ManagedRecordType rType, ConfigObj* obj)
	{
		RecordTypeEntry entry = FindRecordType(rType);
		if (entry == null)
			return null;
		return entry.Wrap(this, obj);
	}

	/// <summary>
	/// Makes a new record of the type without adding it to the system; null for a type that is not
	/// registered.
	/// </summary>
	public virtual unsafe ManagedRecord CreateTemporary(ManagedRecordType rType)
	{
		RecordTypeEntry entry = FindRecordType(rType);
		if (entry == null)
			return null;
		if (entry.New != null)
			return entry.New(this);

		ConfigObj* data = (ConfigObj*)Module1.@new((uint)entry.Size);
		ManagedRecord record = entry.Wrap(this, data);
		_ownedData[record] = (IntPtr)data;
		return record;
	}

	/// <summary>
	/// Makes a new record of the type and adds it to the system.
	/// </summary>
	public virtual ManagedRecord NewItem(ManagedRecordType rType)
	{
		ManagedRecord record = CreateTemporary(rType);
		if (record != null)
			RecordList(rType).Add(record);
		return record;
	}

	/// <summary>
	/// Removes the record from the system and frees it; false when the system does not hold it.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool DeleteItem(ManagedRecord record)
	{
		ArrayList list = (ArrayList)_records[record.Type];
		if (list == null || !list.Contains(record))
			return false;
		list.Remove(record);
		record.Dispose();
		FreeOwnedData(record);
		return true;
	}

	private unsafe void FreeOwnedData(ManagedRecord record)
	{
		if (_ownedData.ContainsKey(record))
		{
			Module1.delete((void*)(IntPtr)_ownedData[record]);
			_ownedData.Remove(record);
		}
	}

	public virtual int GetRecordCount(ManagedRecordType rType)
	{
		return RecordList(rType).Count;
	}

	/// <summary>
	/// The record at the index in its type's list; null at or past the end.
	/// </summary>
	public virtual ManagedRecord GetRecordByIndex(ManagedRecordType rType, int Key)
	{
		ArrayList list = RecordList(rType);
		if (Key < list.Count)
			return (ManagedRecord)list[Key];
		return null;
	}

	/// <summary>
	/// The first record of the type whose key field value is Key; null when there is none.
	/// </summary>
	public virtual ManagedRecord GetRecord(ManagedRecordType rType, string Key)
	{
		foreach (ManagedRecord record in RecordList(rType))
		{
			if (record.GetKeyFieldValue() == Key)
				return record;
		}
		return null;
	}

	/// <summary>
	/// Writes the system record and then every record with data, type by type in registration order.
	/// </summary>
	public unsafe void SaveConfigStream(Stream stream)
	{
		if (ObjectsData != null)
			WriteRecord(stream, ManagedRecordType.mRecordSystem, ObjectsData, sizeof(CfgSystem));

		foreach (RecordTypeEntry entry in _recordTypes)
		{
			foreach (ManagedRecord record in RecordList(entry.Type))
			{
				if (record.ObjectsData != null)
				{
					WriteRecord(stream, entry.Type, record.ObjectsData, entry.Size);
					if (entry.WriteContained != null)
						entry.WriteContained(stream, record.ObjectsData);
				}
			}
		}
	}

	private static unsafe void WriteRecord(Stream stream, ManagedRecordType rType, ConfigObj* data, int size)
	{
		byte[] bytes = new byte[size];
		Marshal.Copy((IntPtr)data, bytes, 0, size);
		stream.WriteByte((byte)rType);
		stream.Write(bytes, 0, size);
	}

	/// <summary>
	/// Reads a stream written by SaveConfigStream, from its start: the system record replaces this
	/// system's data and every other record is added. An unknown record type throws
	/// InvalidDataException and a stream that ends inside a record EndOfStreamException; the records
	/// read before that stay.
	/// </summary>
	public unsafe void OpenConfigStream(Stream stream)
	{
		stream.Position = 0;

		int typeByte;
		while ((typeByte = stream.ReadByte()) != -1)
		{
			ManagedRecordType rType = (ManagedRecordType)typeByte;
			if (rType == ManagedRecordType.mRecordSystem)
			{
				ReadRecord(stream, (byte*)ObjectsData, sizeof(CfgSystem));
				continue;
			}

			RecordTypeEntry entry = FindRecordType(rType);
			if (entry == null)
				throw new InvalidDataException("Unknown record type " + typeByte + " in the configuration");

			ConfigObj* data = (ConfigObj*)Module1.@new((uint)entry.Size);
			try
			{
				ReadRecord(stream, (byte*)data, entry.Size);
				if (entry.ReadContained != null)
					entry.ReadContained(stream, data);
			}
			catch
			{
				Module1.delete(data);
				throw;
			}
			ManagedRecord record = entry.Wrap(this, data);
			_ownedData[record] = (IntPtr)data;
			RecordList(rType).Add(record);
		}
	}

	private static unsafe void ReadRecord(Stream stream, byte* data, int size)
	{
		byte[] bytes = new byte[size];
		int read = 0;
		while (read < size)
		{
			int count = stream.Read(bytes, read, size - read);
			if (count == 0)
				throw new EndOfStreamException("The configuration ends inside a record");
			read += count;
		}
		Marshal.Copy(bytes, 0, (IntPtr)data, size);
	}

	/// <summary>
	/// Adds the records of configuration XML as XmlConfigWriter writes it (the document or its
	/// root element): the Systems group is read by this record's FromXml, every registered group
	/// by new records' FromXml. Groups no family registered are skipped.
	/// </summary>
	public void OpenConfigXml(XmlNode configuration)
	{
		XmlNode root = (configuration is XmlDocument) ? ((XmlDocument)configuration).DocumentElement : configuration;

		foreach (XmlNode group in root.ChildNodes)
		{
			if (group.NodeType != XmlNodeType.Element)
				continue;

			if (group.Name == "Systems")
			{
				foreach (XmlNode node in group.ChildNodes)
				{
					if (node.NodeType == XmlNodeType.Element)
						FromXml(node, false);
				}
			}
			else
			{
				ReadXmlGroup(group, group.Name);
			}
		}
	}

	private void ReadXmlGroup(XmlNode group, string path)
	{
		NewRecordFactory create = (NewRecordFactory)_xmlGroups[path];

		foreach (XmlNode node in group.ChildNodes)
		{
			if (node.NodeType != XmlNodeType.Element)
				continue;

			if (create == null)
			{
				// A wrapper element such as Lines: its children are the groups.
				ReadXmlGroup(node, path + "/" + node.Name);
				continue;
			}

			ManagedRecord record = create(this);
			record.FromXml(node, false);
			RecordList(record.Type).Add(record);
		}
	}

	/// <summary>
	/// The checks of the system record, then of every record, type by type in registration order.
	/// </summary>
	public override ArrayList ValidateAllFields()
	{
		ArrayList errors = base.ValidateAllFields();
		foreach (RecordTypeEntry entry in _recordTypes)
		{
			foreach (ManagedRecord record in RecordList(entry.Type))
			{
				errors.AddRange(record.ValidateAllFields());
			}
		}
		return errors;
	}

	/// <summary>
	/// Frees the native data this system allocated and stops the native system.
	/// </summary>
	protected override unsafe void Dispose(bool disposing)
	{
		foreach (DictionaryEntry owned in _ownedData)
		{
			Module1.delete((void*)(IntPtr)owned.Value);
		}
		_ownedData.Clear();

		if (_godSystemData != null)
		{
			_godSystemData.Dispose();
			_godSystemData = null;
			ObjectsData = null;
		}
		base.Dispose(disposing);
	}
}
