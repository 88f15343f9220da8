using System.Collections;
using System.Runtime.InteropServices;

/// <summary>
/// What the manager utilities and XmlConfigWriter ask of the system: its units, directories and
/// firewall profiles, the system record's state and its device's largest configuration.
/// </summary>
public unsafe partial class ManagedCfgSystem
{
	/// <summary>
	/// The manager works on a system of the ABG Linux platform.
	/// </summary>
	public static bool IsSystemTypeABGLinux;

	public ArrayList Units()
	{
		return RecordList(ManagedRecordType.mRecordUnit);
	}

	/// <summary>
	/// The unit with the device number; null when there is none.
	/// </summary>
	public ManagedCfgUnit GetUnitRecordByDeviceNo(int devNo)
	{
		foreach (ManagedCfgUnit unit in Units())
		{
			if (unit.DevNo == devNo)
				return unit;
		}
		return null;
	}

	/// <summary>
	/// The directory records; all of them when all is set, the only way it is asked.
	/// </summary>
	public ArrayList Directories([MarshalAs(UnmanagedType.U1)] bool all)
	{
		return RecordList(ManagedRecordType.mRecordDirectory);
	}

	public ArrayList FirewallProfiles()
	{
		return RecordList(ManagedRecordType.mRecordFirewallProfile);
	}

	/// <summary>
	/// The largest configuration, in bytes, that the system's device takes; a system whose record
	/// names no device limit (0, e.g. one built from XML) takes any size.
	/// </summary>
	public int MaxConfigFileSize
	{
		get { return GodSystem->MaxConfigFileSize != 0 ? GodSystem->MaxConfigFileSize : int.MaxValue; }
	}

	/// <summary>
	/// Sending this configuration makes the system reboot.
	/// </summary>
	public bool RequiresReboot
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GodSystem->RequiresReboot != 0; }
	}

	/// <summary>
	/// The configuration is under special control, not only this manager's.
	/// </summary>
	public bool SpecialControl
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GodSystem->SpecialControl != 0; }
	}

	/// <summary>
	/// The configuration was altered on the system itself.
	/// </summary>
	public bool LocalAlteration
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GodSystem->LocalAlteration != 0; }
	}

	/// <summary>
	/// The system has E911 emergency call handling.
	/// </summary>
	public bool IsE911System
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GodSystem->E911System != 0; }
	}
}
