/// <summary>
/// The user's full name, password and login code, as a user export writes them.
/// </summary>
public unsafe partial class ManagedCfgUser
{
	public string FullName
	{
		get { return new string(_user->FullName); }
		set { ManagedAssistant.CopyManagedString(_user->FullName, value, 32); }
	}

	public string Password
	{
		get { return new string(_user->Password); }
		set { ManagedAssistant.CopyManagedString(_user->Password, value, 32); }
	}

	public string LoginCode
	{
		get { return new string(_user->LoginCode); }
		set { ManagedAssistant.CopyManagedString(_user->LoginCode, value, 16); }
	}
}
