using System.Collections;

namespace Steamboat.DataAccess
{
	/// <summary>
	/// The validators of the E911 zone record (see Validation/SystemSettingsValidators.cs) and its
	/// stations and trunks, read from the zone's lists of extension and line numbers.
	/// </summary>
	public partial class ManagedCfgE911Zone
	{
		private unsafe class StationsValidator2v1 : ValidatorBase
		{
			public StationsValidator2v1() : base(SystemSettingsValidatorVersions.V21, ValidationErrorType.Error) { }
		}

		private unsafe class NameValidator2v1 : ValidatorBase
		{
			public NameValidator2v1() : base(SystemSettingsValidatorVersions.V21, ValidationErrorType.Error) { }
		}

		private unsafe class TrunksValidator2v1 : ValidatorBase
		{
			public TrunksValidator2v1() : base(SystemSettingsValidatorVersions.V21, ValidationErrorType.Error) { }
		}

		/// <summary>
		/// The extension numbers of the zone's stations, in list order.
		/// </summary>
		public unsafe ArrayList Extns
		{
			get
			{
				ArrayList numbers = new ArrayList();
				for (CfgString* entry = _cfgE911Zone->station_list.first; entry != null; entry = entry->next)
				{
					numbers.Add(new string(entry->text));
				}
				return numbers;
			}
		}

		/// <summary>
		/// The system's extensions (ManagedCfgExtn) that are stations of the zone.
		/// </summary>
		public ArrayList Stations
		{
			get
			{
				ArrayList stations = new ArrayList();
				ArrayList numbers = Extns;
				foreach (ManagedCfgExtn extn in ObjectsManagedSystem().Extensions())
				{
					if (numbers.Contains(extn.Extn))
						stations.Add(extn);
				}
				return stations;
			}
		}

		/// <summary>
		/// The system's lines (ManagedCfgLine) that are trunks of the zone.
		/// </summary>
		public unsafe ArrayList Trunks
		{
			get
			{
				ArrayList numbers = new ArrayList();
				for (CfgString* entry = _cfgE911Zone->trunk_list.first; entry != null; entry = entry->next)
				{
					numbers.Add(new string(entry->text));
				}
				ArrayList trunks = new ArrayList();
				foreach (ManagedCfgLine line in ObjectsManagedSystem().Lines())
				{
					if (numbers.Contains(line.ToString()))
						trunks.Add(line);
				}
				return trunks;
			}
		}
	}
}
