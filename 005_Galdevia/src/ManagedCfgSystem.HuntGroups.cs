using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// The group records of the users family: hunt groups, remote users, account and authorization
/// codes and conferences, with their lists and lookups, and what the system tells them about
/// itself. Every hunt group the system makes or reads is entered in Module1.HuntGroups, where the
/// native lookups find it; a hunt group leaves that list when it is disposed. A hunt group's member
/// entries follow it in the configuration stream.
/// </summary>
public unsafe partial class ManagedCfgSystem
{
	static partial void RegisterGroupRecords()
	{
		RegisterRecordType(ManagedRecordType.mRecordHuntGroup, sizeof(CfgHuntGroup) + sizeof(CfgHuntGroupOverflow),
			(system, obj) =>
			{
				Module1.HuntGroups.Add((IntPtr)obj);
				return new ManagedCfgHuntGroup(system, (CfgHuntGroup*)obj);
			}, null);
		RegisterContainedItems(ManagedRecordType.mRecordHuntGroup, WriteGroupMembers, ReadGroupMembers);
		RegisterXmlGroup("HuntGroups", system => system.CreateTemporary(ManagedRecordType.mRecordHuntGroup));

		RegisterRecordType(ManagedRecordType.mRecordRemUser, sizeof(CfgRemUser),
			(system, obj) => new ManagedRemoteUser(system, (CfgRemUser*)obj), null);
		RegisterRecordType(ManagedRecordType.mRecordAccountCode, sizeof(CfgAccountCode),
			(system, obj) => new ManagedCfgAccountCode(system, (CfgAccountCode*)obj), null);
		RegisterRecordType(ManagedRecordType.mRecordAuthorizationCode, sizeof(CfgAuthorizationCode),
			(system, obj) => new ManagedCfgAuthorizationCode(system, (CfgAuthorizationCode*)obj), null);
		RegisterXmlGroup("AuthorizationCodes", system => system.CreateTemporary(ManagedRecordType.mRecordAuthorizationCode));
		RegisterRecordType(ManagedRecordType.mRecordConference, sizeof(CfgConference),
			(system, obj) => new ManagedCfgConference(system, (CfgConference*)obj), null);
	}

	// The member entries of a hunt group: their number, then each entry's text.
	private static void WriteGroupMembers(Stream stream, ConfigObj* data)
	{
		CfgHuntGroup* group = (CfgHuntGroup*)data;
		byte[] text = new byte[128];
		stream.Write(BitConverter.GetBytes(group->GroupMembers.count), 0, 4);
		for (CfgString* member = group->GroupMembers.first; member != null; member = member->next)
		{
			Marshal.Copy((IntPtr)member->text, text, 0, 128);
			stream.Write(text, 0, 128);
		}
	}

	// The list read with the group still names the saved entries: it is emptied and the entries
	// read after the group are added.
	private static void ReadGroupMembers(Stream stream, ConfigObj* data)
	{
		CfgHuntGroup* group = (CfgHuntGroup*)data;
		group->GroupMembers.first = null;
		group->GroupMembers.count = 0;
		byte* countBytes = stackalloc byte[4];
		ReadRecord(stream, countBytes, 4);
		int count = *(int*)countBytes;
		for (int i = 0; i < count; i++)
		{
			CfgString* member = (CfgString*)Module1.@new(136);
			ReadRecord(stream, (byte*)member->text, 128);
			Module1.AddStringListEntry(member, &group->GroupMembers, member->text);
		}
	}

	/// <summary>
	/// The manager runs with a user template of the QUABEREN type.
	/// </summary>
	public static bool IsTemplateTypeQUABERENUser;

	/// <summary>
	/// The system is an application server.
	/// </summary>
	public bool IsApplicationServer
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GodSystem->ApplicationServer != 0; }
		[param: MarshalAs(UnmanagedType.U1)]
		set { GodSystem->ApplicationServer = (byte)(value ? 1 : 0); }
	}

	/// <summary>
	/// The system is linked to other systems of a small community network by IP Office lines.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public bool IspartOfScn()
	{
		return IPOfficeLines().Count > 0;
	}

	/// <summary>
	/// The system shows the SIP fields of users and hunt groups.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public bool DisplayUserSIPFields()
	{
		return GodSystem->DisplayUserSIPFields != 0;
	}

	/// <summary>
	/// The lines to a session manager.
	/// </summary>
	public ArrayList ASMLines()
	{
		ArrayList lines = new ArrayList();
		foreach (ManagedCfgLine line in Lines())
		{
			if (line.line_type.line_type == LineTypeInfo.LineSM)
				lines.Add(line);
		}
		return lines;
	}

	/// <summary>
	/// The name of the system at the address, as an IP Office line to it names it; else the
	/// address.
	/// </summary>
	public string GetSystemNameFromAddress(string address)
	{
		foreach (ManagedCfgIPOLine line in IPOfficeLines())
		{
			if (line.IPAddr.ToString() == address)
				return line.RemoteSystemName;
		}
		return address;
	}

	public ArrayList AccountCodes()
	{
		return RecordList(ManagedRecordType.mRecordAccountCode);
	}

	/// <summary>
	/// The hunt group with the name, or null.
	/// </summary>
	public ManagedCfgHuntGroup GetHuntGroupRecord(string name)
	{
		foreach (ManagedCfgHuntGroup group in HuntGroups())
		{
			if (group.Name == name)
				return group;
		}
		return null;
	}

	/// <summary>
	/// The remote user with the name, or null.
	/// </summary>
	public ManagedRemoteUser GetRemoteUserRecord(string name)
	{
		foreach (ManagedRemoteUser user in RecordList(ManagedRecordType.mRecordRemUser))
		{
			if (user.Name == name)
				return user;
		}
		return null;
	}

	/// <summary>
	/// The remote user with the extension, or null.
	/// </summary>
	public ManagedRemoteUser GetRemoteUserRecordByExtn(string extn)
	{
		foreach (ManagedRemoteUser user in RecordList(ManagedRecordType.mRecordRemUser))
		{
			if (user.Extn == extn)
				return user;
		}
		return null;
	}

	/// <summary>
	/// The remote user shown by the text (its ToString), or null.
	/// </summary>
	public ManagedRemoteUser GetRemoteUserRecordByString(string text)
	{
		foreach (ManagedRemoteUser user in RecordList(ManagedRecordType.mRecordRemUser))
		{
			if (user.ToString() == text)
				return user;
		}
		return null;
	}
}
