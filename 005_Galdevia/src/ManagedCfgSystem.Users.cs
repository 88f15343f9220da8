using System.Collections;

/// <summary>
/// The users family of records: users, and the lists and lookups of users, hunt groups and
/// authorization codes that the records of the family call. The user rights, short code and
/// route records register in RegisterUserRightsRecords, the group records (hunt groups and the
/// other records of their part) in RegisterGroupRecords, each in its own part.
/// </summary>
public unsafe partial class ManagedCfgSystem
{
	static partial void RegisterUserRecords()
	{
		RegisterRecordType(ManagedRecordType.mRecordUser, sizeof(CfgUser),
			(system, obj) => new ManagedCfgUser(system, obj), null);
		RegisterXmlGroup("Users", system => system.CreateTemporary(ManagedRecordType.mRecordUser));
		RegisterUserRightsRecords();
		RegisterGroupRecords();
	}

	static partial void RegisterUserRightsRecords();
	static partial void RegisterGroupRecords();

	private ManagedVoicemailSettings _voice;

	/// <summary>
	/// The voicemail settings of the system record.
	/// </summary>
	public ManagedVoicemailSettings Voice
	{
		get
		{
			if (_voice == null)
				_voice = new ManagedVoicemailSettings(this);
			return _voice;
		}
	}

	public ArrayList Users()
	{
		return RecordList(ManagedRecordType.mRecordUser);
	}

	public ArrayList HuntGroups()
	{
		return RecordList(ManagedRecordType.mRecordHuntGroup);
	}

	public ArrayList AuthorizationCodes()
	{
		return RecordList(ManagedRecordType.mRecordAuthorizationCode);
	}

	/// <summary>
	/// The user with the extension, or null.
	/// </summary>
	public ManagedCfgUser GetUserRecordByExtn(string extn)
	{
		foreach (ManagedCfgUser user in Users())
		{
			if (user.Extn == extn)
				return user;
		}
		return null;
	}

	/// <summary>
	/// The user with the name, or null.
	/// </summary>
	public ManagedCfgUser GetUserRecordByName(string name)
	{
		foreach (ManagedCfgUser user in Users())
		{
			if (user.Name == name)
				return user;
		}
		return null;
	}

	/// <summary>
	/// The user shown by the text (its ToString), or null.
	/// </summary>
	public ManagedCfgUser GetUserRecordByString(string text)
	{
		foreach (ManagedCfgUser user in Users())
		{
			if (user.ToString() == text)
				return user;
		}
		return null;
	}
}
