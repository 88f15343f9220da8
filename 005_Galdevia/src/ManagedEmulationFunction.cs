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
			switch (_function)
			{
				case EmulationFunction.DefinityPCall:
				case EmulationFunction.DefinityDPkup:
				case EmulationFunction.DefinityGrpPg:
				case EmulationFunction.DefinityIAuto:
				case EmulationFunction.DefinityIDial:
				case EmulationFunction.DefinityPark:
				case EmulationFunction.DefinityHGNS:
				case EmulationFunction.DefinityUserBlf:
				case EmulationFunction.DefinityACDQueue:
				case EmulationFunction.DefinityVVoice:
				case EmulationFunction.DefinityHGOOS:
				case EmulationFunction.DefinitySetOOSGroup:
				case EmulationFunction.DefinitySetNSGroup:
				case EmulationFunction.DefinityCoachingIntrusion:
				case EmulationFunction.DefinityWhisperPage:
				case EmulationFunction.DefinityRequestCoachingIntrusion:
				case EmulationFunction.DefinityCentralParkPage:
				case EmulationFunction.DefinityTimeProfile:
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
