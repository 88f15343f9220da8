namespace CoreServices
{
	/// <summary>
	/// The flag word an operator holds for each category slot: the four rights (view, edit, new,
	/// delete, the values up to 8) and the feature categories above them, one bit each.
	/// </summary>
	[System.Flags]
	public enum OperatorStatus : uint
	{
		osnull = 0,
		osview = 0x1,
		osedit = 0x2,
		osnew = 0x4,
		osdelete = 0x8,
		oslan1 = 0x10,
		oslan2 = 0x20,
		osdns = 0x40,
		osvoicemail = 0x80,
		ostelephony = 0x100,
		osgatekeeper = 0x200,
		osldap = 0x400,
		ossnmp = 0x800,
		osshortcodes = 0x1000,
		osvoip = 0x2000,
		osdcp = 0x4000,
		ostimers = 0x8000,
		ossourcenumbers = 0x10000,
		osforwarding = 0x20000,
		osdialin = 0x40000,
		osvoicerecording = 0x80000,
		osfallback = 0x100000,
		osqueuing = 0x200000,
		osbandwidth = 0x400000,
		osip = 0x800000,
		osautoconnect = 0x1000000,
		osquota = 0x2000000,
		osppp = 0x4000000,
		osframerelay = 0x8000000,
		osdlci = 0x10000000,
		osadvanced = 0x20000000,
		oscustom = 0x40000000,
		oscdr = 0x80000000
	}
}
