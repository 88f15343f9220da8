using System;

namespace CoreServices
{
	#region SIPDectLineTypeInfo

	/// <summary>
	///  SIPDectLineTypeInfo Type
	/// </summary>
	public enum SIPDectLineTypeInfo
	{
		// Note: Any changes in this enum requires change in following:
		// - IsVisibleInDisplayList();
		// - Template BB_SIP_INTERNAL (note: I have changed template BB_SIP_INTERNAL 
		//   File name: BB_SIP_INTERNAL.xml 
		//   Condition for visibility:
		//      <FieldAppearance>VISIBLE when LineType = 'SIP_DECT_D100' or LineType = 'SIP_DECT_D200'</FieldAppearance>

		SIP_DECT_D100 = 0,
		/// <summary>
		/// The numbers are explicit. 0 and 1 are the two line types named in the template
		/// visibility condition, so they must keep these values.
		/// </summary>
		SIP_DECT_D200 = 1,
		SIP_DECT_DECTUNKNOWN = 2	// Just used for translation of SIP_DECT_DECTUNKNOWN only.
	};

    #endregion

}
