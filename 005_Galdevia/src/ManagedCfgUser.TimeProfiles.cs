// The time profiles a user names, which a time profile renames when it is renamed or removed.
public unsafe partial class ManagedCfgUser
{
	public string UserRightsTimeProfile
	{
		get { return new string(_user->UserRightsTimeProfile); }
		set { ManagedAssistant.CopyManagedString(_user->UserRightsTimeProfile, value, 16); }
	}

	public string DialInTimeProfile
	{
		get { return new string(_user->DialInTimeProfile); }
		set { ManagedAssistant.CopyManagedString(_user->DialInTimeProfile, value, 16); }
	}

	public string AutoRecTimeProfile
	{
		get { return new string(_user->AutoRecTimeProfile); }
		set { ManagedAssistant.CopyManagedString(_user->AutoRecTimeProfile, value, 16); }
	}

	public string TwinnedTimeProfile
	{
		get { return new string(_user->TwinnedTimeProfile); }
		set { ManagedAssistant.CopyManagedString(_user->TwinnedTimeProfile, value, 16); }
	}
}
