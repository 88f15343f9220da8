/// <summary>
/// The emulation function of a programmable button or button menu. It is shown by the localised
/// text of its name, as the feature of a short code is.
/// </summary>
public class ManagedEmulationFunction
{
	private EmulationFunction _function;

	public ManagedEmulationFunction(EmulationFunction f)
	{
		_function = f;
	}

	public EmulationFunction eFunction
	{
		get { return _function; }
		set { _function = value; }
	}

	/// <summary>
	/// The functions whose button data names their target (ManagedDSSKey.DataType) need that data.
	/// </summary>
	public bool DataIsMandatory
	{
		get
		{
			switch ((int)_function)
			{
				case 5:
				case 22:
				case 24:
				case 25:
				case 26:
				case 29:
				case 44:
				case 45:
				case 46:
				case 62:
				case 65:
				case 84:
				case 85:
				case 112:
				case 113:
				case 119:
				case 120:
				case 121:
					return true;
				default:
					return false;
			}
		}
	}

	/// <summary>
	/// No emulation function refuses data.
	/// </summary>
	public bool DataIsForbidden
	{
		get { return false; }
	}

	public override string ToString()
	{
		return ValidationHelpers.GetLocalisedString(_function.ToString());
	}
}
