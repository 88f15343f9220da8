// Members of a record that the users family calls.
public abstract partial class ManagedRecord
{
	public bool Version10p1AndHigher
	{
		get { return MajorVersion > 10 || (MajorVersion == 10 && MinorVersion >= 1); }
	}
}
