namespace CoreServices
{
	/// <summary>
	/// The call admission limits of a location over their place in the location record.
	/// </summary>
	public partial class ManagedCfgLocationRestriction
	{
		public unsafe ManagedCfgLocationRestriction(CfgLocationRestriction* restriction, ManagedRecord parent) : base(parent)
		{
			_restriction = restriction;
			errInt21_NoAnswerTime = new NoAnswerTimeErrIntValidator2v1(1000, 60);
			null_SingleBusyToneFrequency = new SingleBusyToneFrequencyValidator2v1();
		}

		/// <summary>
		/// Set when the record is made with no native data: its accessors do not guard against
		/// that, _restriction must be set through LocationRestriction before they are used.
		/// </summary>
		public bool SuppressNullProtection { get; set; }
	}
}
