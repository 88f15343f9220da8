using System;
using System.Collections;

/// <summary>
/// The system settings family: the licence records and the checks other records make against
/// them. A licence counts as it is held in the configuration: LicenceIsValid answers from the
/// status a licence record holds, and nothing here makes or accepts a key.
/// </summary>
public unsafe partial class ManagedCfgSystem
{
	static void RegisterLicenceRecords()
	{
		RegisterRecordType(ManagedRecordType.mRecordLicence, sizeof(CfgLicenceADI),
			(system, obj) => new ManagedCfgLicence(system, (CfgLicenceADI*)obj), null);
		RegisterRecordType(ManagedRecordType.mRecordLicencePLDS, sizeof(CfgLicencePLDS),
			(system, obj) => new ManagedCfgLicencePLDS(system, (CfgLicencePLDS*)obj), null);
		RegisterXmlGroup("Licenses", system => system.CreateTemporary(ManagedRecordType.mRecordLicence));
	}

	public ArrayList Licenses()
	{
		return RecordList(ManagedRecordType.mRecordLicence);
	}

	/// <summary>
	/// Whether the configuration holds a licence record of the type.
	/// </summary>
	public bool LicenceExists(LicenceID id)
	{
		return FindLicence(id, false) != null;
	}

	/// <summary>
	/// Whether the configuration holds a licence record of the type whose status is valid.
	/// </summary>
	public bool LicenceIsValid(LicenceID id)
	{
		return FindLicence(id, true) != null;
	}

	private ManagedCfgLicence FindLicence(LicenceID id, bool valid)
	{
		foreach (ManagedCfgLicence licence in Licenses())
		{
			if (licence.LicenceEnumType == (int)id
				&& (!valid || licence.ConfigObject->Status == (int)LicenceStatus.eVALID))
				return licence;
		}
		return null;
	}

	/// <summary>
	/// Nonzero when the system runs on a Linux server.
	/// </summary>
	public int IsGaldeviaInside()
	{
		return GodSystem->GaldeviaInside;
	}

	/// <summary>
	/// The Linux licence type that a licence type stands for on a Linux server (LICENCE_VMPRO ->
	/// LICENCE_VMPRO_LINUX); a type with no Linux counterpart stays as it is.
	/// </summary>
	public byte MapFromLinuxLicence(byte licenceType)
	{
		if (Enum.IsDefined(typeof(LicenceID), (int)licenceType))
		{
			string linuxName = ((LicenceID)licenceType).ToString() + "_LINUX";
			if (Enum.IsDefined(typeof(LicenceID), linuxName))
				return (byte)(LicenceID)Enum.Parse(typeof(LicenceID), linuxName);
		}
		return licenceType;
	}
}
