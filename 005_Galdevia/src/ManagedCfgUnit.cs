using System;

/// <summary>
/// A unit of the system, found by its device number; device 1 is the control unit.
/// </summary>
public unsafe class ManagedCfgUnit : ManagedRecord
{
	private CfgUnit* _unit;

	public ManagedCfgUnit(ManagedCfgSystem system, CfgUnit* unit)
		: base(system, ManagedRecordType.mRecordUnit, (ConfigObj*)unit)
	{
		_unit = unit;
	}

	public int DevNo
	{
		get { return _unit->DevNo; }
		set { _unit->DevNo = value; }
	}

	public int DevType
	{
		get { return _unit->DevType; }
		set { _unit->DevType = value; }
	}

	public String Version
	{
		get { return new String(_unit->Version); }
		set { ManagedAssistant.CopyManagedString(_unit->Version, value, 32); }
	}
}
