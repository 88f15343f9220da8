using System.Runtime.InteropServices;

/// <summary>
/// The release checks of a record, from the version of its configuration: VersionXYAndHigher is
/// true from release X.Y on. A name with a build after the underscore (70_31, 80_40) counts from
/// its release, as the configuration carries no build number.
/// </summary>
public abstract partial class ManagedRecord
{
	private bool VersionAndHigher(int major, int minor)
	{
		return MajorVersion > major || (MajorVersion == major && MinorVersion >= minor);
	}

	public bool Version4p0May07AndHigher
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return VersionAndHigher(4, 0); }
	}

	public bool Version40AndHigher
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return VersionAndHigher(4, 0); }
	}

	public bool Version5AndHigher
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return VersionAndHigher(5, 0); }
	}

	public bool Version9p1AndHigher
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return VersionAndHigher(9, 1); }
	}

	public bool Version91AndHigher
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return VersionAndHigher(9, 1); }
	}

	public bool Version42AndHigher
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return VersionAndHigher(4, 2); }
	}

	public bool Version61AndHigher
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return VersionAndHigher(6, 1); }
	}

	public bool Version6AndHigher
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return VersionAndHigher(6, 0); }
	}

	public bool Version7AndHigher
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return VersionAndHigher(7, 0); }
	}

	public bool Version70_31AndHigher
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return VersionAndHigher(7, 0); }
	}

	public bool Version8AndHigher
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return VersionAndHigher(8, 0); }
	}

	public bool Version80_40AndHigher
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return VersionAndHigher(8, 0); }
	}

	public bool Version10AndHigher
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return VersionAndHigher(10, 0); }
	}
}
