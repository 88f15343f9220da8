using System;
using System.Collections;
using Braleto.PAR.CSI.CoreServices;
using Galdevia.IPOffice;

/// <summary>
/// The group records of the users family: hunt groups, remote users, account and authorization
/// codes and conferences, with their lists and lookups. Every hunt group the system makes or reads
/// is entered in Module1.HuntGroups, where the native lookups find it; a hunt group leaves that
/// list when it is disposed.
/// </summary>
public unsafe partial class ManagedCfgSystem
{
	static partial void RegisterGroupRecords()
	{
		RegisterRecordType(ManagedRecordType.mRecordHuntGroup, sizeof(CfgHuntGroup),
			(system, obj) =>
			{
				ManagedCfgHuntGroup group = new ManagedCfgHuntGroup(system, (CfgHuntGroup*)obj);
				group.RestoreMembers();
				Module1.HuntGroups.Add((IntPtr)obj);
				return group;
			}, null);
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
