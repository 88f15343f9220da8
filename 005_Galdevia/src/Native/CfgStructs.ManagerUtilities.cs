using System.Runtime.InteropServices;

namespace CoreServices
{
	/// <summary>
	/// The system record's name, state and its device's limits, as the manager utilities and
	/// XmlConfigWriter read them.
	/// </summary>
	public unsafe partial struct CfgSystem
	{
		[FieldOffset(25520)] public fixed char Name[32];
		[FieldOffset(25640)] public int MaxConfigFileSize;
		[FieldOffset(25644)] public byte RequiresReboot;
		[FieldOffset(25645)] public byte SpecialControl;
		[FieldOffset(25646)] public byte LocalAlteration;
		[FieldOffset(25647)] public byte E911System;
		// The device kinds whose embedded voicemail can serve auto attendants.
		[FieldOffset(25648)] public byte NoLocalVM_IPSE;
		[FieldOffset(25649)] public byte NoLocalVM_IPS_ENORTEL;
		[FieldOffset(25650)] public byte NoLocalVM_IP500_VM;
		[FieldOffset(25651)] public byte NoLocalVM_IPSECQ;

		public bool isNoLocalVM_IPSE()
		{
			return NoLocalVM_IPSE != 0;
		}

		public bool isNoLocalVM_IPS_ENORTEL()
		{
			return NoLocalVM_IPS_ENORTEL != 0;
		}

		public bool isNoLocalVM_IP500_VM()
		{
			return NoLocalVM_IP500_VM != 0;
		}

		public bool isNoLocalVM_IPSECQ()
		{
			return NoLocalVM_IPSECQ != 0;
		}
	}

	/// <summary>
	/// A unit (control unit or expansion module) of the system: its device number, device type and
	/// firmware version.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 160)]
	public unsafe struct CfgUnit
	{
		[FieldOffset(0)] public ConfigObj CommonObj;
		[FieldOffset(84)] public int DevNo;
		[FieldOffset(88)] public int DevType;
		[FieldOffset(92)] public fixed char Version[32];
	}
}
