using System.Collections;
using System.Runtime.InteropServices;

namespace ManagedCS.CoreServices
{
	// The constructor of a route of an LCR entry and its validator.
	public unsafe partial class ManagedLCRInfo
	{
		private static readonly char* Version21 = (char*)Marshal.StringToHGlobalUni("2.1");

		/// <summary>
		/// From version 2.1 a route's priority is 0 to 5.
		/// </summary>
		private class PriorityErrIntValidator2v1 : IntValidatorBase
		{
			public PriorityErrIntValidator2v1() : base(Version21, ValidationErrorType.Error, 0, 5) { }
		}

		/// <summary>
		/// The route at cfgLCRTab inside the LCR record parent.
		/// </summary>
		public ManagedLCRInfo(ManagedCfgSystem mSystem, CfgLCRTab* cfgLCRTab, ManagedRecord parent)
			: base(parent)
		{
			_mSystem = mSystem;
			_cfgLCRTab = cfgLCRTab;
			errInt21_Priority = new PriorityErrIntValidator2v1();
		}

		/// <summary>
		/// A route holds no short codes of its own.
		/// </summary>
		public ArrayList ShortCodeList
		{
			get { return new ArrayList(); }
		}
	}
}
