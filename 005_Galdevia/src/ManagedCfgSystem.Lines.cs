using System;
using System.Collections;
using System.IO;

/// <summary>
/// The lines family of records: the lines (one record type, mRecordLine, whose kind the native
/// line type decides), their channel lists and channels, the special short-code and CBC entries
/// and the SIP call descriptors, with the lists of lines that the records call.
/// A channel list and a call descriptor hold their channels and optional fields through
/// pointers: the stream carries them after their owner (RegisterContainedItems).
/// </summary>
public unsafe partial class ManagedCfgSystem
{
	static partial void RegisterLineRecords()
	{
		RegisterRecordType(ManagedRecordType.mRecordLine, sizeof(CfgLine),
			(system, obj) => WrapLine(system, (CfgLine*)obj), null);
		RegisterXmlGroup("Lines/AnalogueLines", system => system.NewLine(LineTypeInfo.LineALOG));
		RegisterXmlGroup("Lines/BRILines", system => system.NewLine(LineTypeInfo.LineBRI));
		RegisterXmlGroup("Lines/PRILines", system => system.NewLine(LineTypeInfo.LinePRI30));
		RegisterXmlGroup("Lines/VoIPLines", system => system.NewLine(LineTypeInfo.LineVPN));
		RegisterXmlGroup("Lines/IPOfficeLines", system => system.NewLine(LineTypeInfo.LineIPO));

		RegisterRecordType(ManagedRecordType.mRecordLineChannels, sizeof(CfgLineChannels),
			(system, obj) => new ManagedLineChannels(system, (CfgLineChannels*)obj),
			system => system.Owned(new ManagedLineChannels(system)));
		RegisterContainedItems(ManagedRecordType.mRecordLineChannels, WriteLineChannels, ReadLineChannels);
		RegisterRecordType(ManagedRecordType.mRecordChannel, sizeof(CfgChannel),
			(system, obj) => new ManagedChannel(system, (CfgChannel*)obj), null);
		RegisterRecordType(ManagedRecordType.mRecordT1Channel, sizeof(CfgT1Chan),
			(system, obj) => new ManagedT1Channel(system, (CfgT1Chan*)obj, null), null);
		RegisterRecordType(ManagedRecordType.mRecordE1R2Chan, sizeof(CfgE1R2Chan),
			(system, obj) => new ManagedE1R2Channel(system, (CfgE1R2Chan*)obj, null), null);
		RegisterRecordType(ManagedRecordType.mRecordSSSEntry, sizeof(CfgSSSEntry),
			(system, obj) => new ManagedCfgSSSEntry(system, (CfgSSSEntry*)obj), null);
		RegisterRecordType(ManagedRecordType.mRecordCBCEntry, sizeof(CfgCBCEntry),
			(system, obj) => new ManagedCfgCBCEntry(system, (CfgCBCEntry*)obj), null);
		RegisterRecordType(ManagedRecordType.mRecordSIPCallDescriptor, sizeof(CfgSIPCallDescriptor),
			(system, obj) => new ManagedCfgSIPCallDescriptor(system, (CfgSIPCallDescriptor*)obj),
			system => system.Owned(new ManagedCfgSIPCallDescriptor(system, false)));
		RegisterContainedItems(ManagedRecordType.mRecordSIPCallDescriptor, WriteCallDescriptorFields, ReadCallDescriptorFields);
	}

	/// <summary>
	/// The managed line of the kind its native line type names; kinds without a class of their own
	/// are plain lines.
	/// </summary>
	private static ManagedRecord WrapLine(ManagedCfgSystem system, CfgLine* line)
	{
		switch (line->line_type)
		{
			case LineTypeInfo.LineALOG:
				return new ManagedCfgAnalogueLine(system, line);
			case LineTypeInfo.LineBRI:
				return new ManagedCfgBRILine(system, line);
			case LineTypeInfo.LinePRI30:
			case LineTypeInfo.LinePRI23:
			case LineTypeInfo.LineJ1PRI23:
				return new ManagedCfgPRILine(system, line);
			case LineTypeInfo.LineVPN:
			case LineTypeInfo.LineSIP:
			case LineTypeInfo.LineSES:
			case LineTypeInfo.LineSM:
				return new ManagedCfgVoIPLine(system, line);
			case LineTypeInfo.LineIPO:
				return new ManagedCfgIPOLine(system, line);
			case LineTypeInfo.LineADMM:
				return new ManagedCfgADMMLine(system, line);
			default:
				return new ManagedCfgLine(system, line);
		}
	}

	/// <summary>
	/// A new line of the type, not yet added to the system; the system owns its data.
	/// </summary>
	private ManagedRecord NewLine(LineTypeInfo lineType)
	{
		CfgLine* line = (CfgLine*)Module1.@new((uint)sizeof(CfgLine));
		line->line_type = lineType;
		return Owned(WrapLine(this, line));
	}

	/// <summary>
	/// Takes the data a record allocated for itself into the system's care, to be freed with it.
	/// </summary>
	private ManagedRecord Owned(ManagedRecord record)
	{
		_ownedData[record] = (IntPtr)record.ObjectsData;
		return record;
	}

	// A channel list is followed by the number of its channels and each channel's bytes.
	private static void WriteLineChannels(Stream stream, ConfigObj* data)
	{
		OSLink* head = &((CfgLineChannels*)data)->Channels;
		int count = 0;
		for (OSLink* link = head->next; link != head && link != null; link = link->next)
			count++;
		stream.Write(BitConverter.GetBytes(count), 0, 4);
		for (int i = 0; i < count; i++)
			WriteBytes(stream, (byte*)Module1.GetIndirectListItem(head, i), sizeof(CfgChannel));
	}

	// The list read with its owner still links the saved channels: it is emptied and the
	// channels read after it are linked in.
	private static void ReadLineChannels(Stream stream, ConfigObj* data)
	{
		CfgLineChannels* channels = (CfgLineChannels*)data;
		channels->Channels.next = &channels->Channels;
		channels->Channels.prev = &channels->Channels;
		channels->Count = 0;
		byte* countBytes = stackalloc byte[4];
		ReadRecord(stream, countBytes, 4);
		int count = *(int*)countBytes;
		for (int i = 0; i < count; i++)
		{
			CfgChannel* channel = Module1.ConstructCfgChannel((CfgChannel*)NativeHeap.New((uint)sizeof(CfgChannel)));
			ReadRecord(stream, (byte*)channel, sizeof(CfgChannel));
			Module1.AddChannel(channels, channel);
		}
	}

	// Each of the optional fields of a call descriptor is one byte, 1 when it is set, followed by
	// the field's bytes when it is.
	private static void WriteCallDescriptorFields(Stream stream, ConfigObj* data)
	{
		CfgSIPCallDescriptor* descriptor = (CfgSIPCallDescriptor*)data;
		WriteOptionalField(stream, descriptor->pai);
		WriteOptionalField(stream, descriptor->ppi);
		WriteOptionalField(stream, descriptor->diversion);
		WriteOptionalField(stream, descriptor->rpid);
	}

	private static void ReadCallDescriptorFields(Stream stream, ConfigObj* data)
	{
		CfgSIPCallDescriptor* descriptor = (CfgSIPCallDescriptor*)data;
		descriptor->pai = ReadOptionalField(stream);
		descriptor->ppi = ReadOptionalField(stream);
		descriptor->diversion = ReadOptionalField(stream);
		descriptor->rpid = ReadOptionalField(stream);
	}

	private static void WriteOptionalField(Stream stream, SIPFieldDescriptor* field)
	{
		stream.WriteByte((byte)(field != null ? 1 : 0));
		if (field != null)
			WriteBytes(stream, (byte*)field, sizeof(SIPFieldDescriptor));
	}

	private static SIPFieldDescriptor* ReadOptionalField(Stream stream)
	{
		int present = stream.ReadByte();
		if (present == -1)
			throw new EndOfStreamException("The configuration ends inside a record");
		if (present == 0)
			return null;
		SIPFieldDescriptor* field = (SIPFieldDescriptor*)NativeHeap.New((uint)sizeof(SIPFieldDescriptor));
		ReadRecord(stream, (byte*)field, sizeof(SIPFieldDescriptor));
		return field;
	}

	private static void WriteBytes(Stream stream, byte* data, int size)
	{
		byte[] bytes = new byte[size];
		System.Runtime.InteropServices.Marshal.Copy((IntPtr)data, bytes, 0, size);
		stream.Write(bytes, 0, size);
	}

	public ArrayList Lines()
	{
		return RecordList(ManagedRecordType.mRecordLine);
	}

	private ArrayList LinesOf(Type lineClass)
	{
		ArrayList lines = new ArrayList();
		foreach (ManagedRecord line in Lines())
		{
			if (line.GetType() == lineClass)
				lines.Add(line);
		}
		return lines;
	}

	public ArrayList VoipLines()
	{
		return LinesOf(typeof(ManagedCfgVoIPLine));
	}

	public ArrayList IPOfficeLines()
	{
		return LinesOf(typeof(ManagedCfgIPOLine));
	}

	public ArrayList ADMMLines()
	{
		return LinesOf(typeof(ManagedCfgADMMLine));
	}
}
