using System.Collections;

namespace CoreServices
{
	// The short codes of an ARS record.
	public partial class ManagedCfgARS
	{
		public ArrayList ShortCodeList
		{
			get { return ShortCodes; }
			set { ShortCodes = value; }
		}
	}
}
