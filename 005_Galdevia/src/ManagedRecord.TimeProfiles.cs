using System.Collections;
using System.Runtime.InteropServices;

// What a time profile calls on the records that name it when it is renamed or removed: each is
// changed on a copy (Clone), the copy is committed and the record notes the kind of record that
// changed it.
public abstract partial class ManagedRecord
{
	private ArrayList _modifyingTypes = new ArrayList();

	/// <summary>
	/// From release 8.0 incoming call routes have a target per time profile.
	/// </summary>
	public bool VersionBranchOfficeAndHigher
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return VersionAndHigher(8, 0); }
	}

	/// <summary>
	/// Commits the changes made on this copy; a copy shares the native data of its record, so
	/// they are there already.
	/// </summary>
	public void UpdateByOther()
	{
	}

	/// <summary>
	/// Notes that a record of the type changed this record.
	/// </summary>
	public void AddModifyingType(ManagedRecordType rType)
	{
		if (!_modifyingTypes.Contains(rType))
			_modifyingTypes.Add(rType);
	}
}
