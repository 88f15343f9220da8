/// <summary>
/// Holds a key, idle position and label; the label starts empty, and without arguments key and
/// idlepos are zero.
/// </summary>
public class ManagedSMIdleOrder
{
    public byte idlepos;
    public int key;
	public string label;

	public ManagedSMIdleOrder(int Akey, byte Aidlepos) : base()
	{
		label = "";
		key = Akey;
		idlepos = Aidlepos;
	}

	public ManagedSMIdleOrder() : base()
	{
		label = "";
		key = 0;
	}

	public string GetLabel()
	{
		return label;
	}
}
