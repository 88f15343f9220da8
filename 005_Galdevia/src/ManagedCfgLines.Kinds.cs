// The kinds of line that XmlConfigWriter writes in groups of their own and that have no part
// beyond the common line.

public unsafe class ManagedCfgE1R2Line : ManagedCfgLine
{
	public ManagedCfgE1R2Line(ManagedCfgSystem mSystem, CfgLine* line) : base(mSystem, line)
	{
	}
}

public unsafe class ManagedCfgS0Line : ManagedCfgLine
{
	public ManagedCfgS0Line(ManagedCfgSystem mSystem, CfgLine* line) : base(mSystem, line)
	{
	}
}

public unsafe class ManagedCfgSIPLine : ManagedCfgLine
{
	public ManagedCfgSIPLine(ManagedCfgSystem mSystem, CfgLine* line) : base(mSystem, line)
	{
	}
}

public unsafe class ManagedCfgUSPRILine : ManagedCfgLine
{
	public ManagedCfgUSPRILine(ManagedCfgSystem mSystem, CfgLine* line) : base(mSystem, line)
	{
	}
}
