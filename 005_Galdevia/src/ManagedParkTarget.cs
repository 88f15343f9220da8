/*
 * Holds one park target's name, number and enabled flag; the parameterless constructor starts with
 * empty strings and enabled true, the defaults ParknPageSettingsFromXml keeps when a Target lacks
 * an element, and U1 marshals the flag as one byte.
 */
using System.Runtime.InteropServices;

public class ManagedParkTarget
{
	public ManagedParkTarget(string name, string number, [MarshalAs(UnmanagedType.U1)] bool enabled) : base()
	{
		_name = name;
		_number = number;
		_enabled = enabled;
	}

	public ManagedParkTarget() : base()
	{
		_name = "";
		_number = "";
		_enabled = true;
	}

	public string Name
	{
		get
		{
			return _name;
		}
		set
		{
			_name = value;
		}
	}

	public string Number
	{
		get
		{
			return _number;
		}
		set
		{
			_number = value;
		}
	}

	public bool Enabled
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return _enabled;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			_enabled = value;
		}
	}

	string _name;
	string _number;
	bool _enabled;
}
