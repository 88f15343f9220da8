using System.Collections;

namespace CoreServices.Validation
{
	public static partial class ValidationHelpers
	{
		/// <summary>
		/// A station belongs to one zone only: each station of the zone that another zone of the
		/// system also holds is an error.
		/// </summary>
		public static ArrayList CheckZoneStations(ManagedCfgE911Zone zone)
		{
			ArrayList errors = new ArrayList();
			foreach (string extn in zone.Extns)
			{
				foreach (ManagedCfgE911Zone other in zone.ObjectsManagedSystem().E911Zones())
				{
					if (other != zone && other.Extns.Contains(extn))
					{
						errors.Add(new ValidationErrorInfo(zone, ValidationErrorType.Error, "Stations",
							string.Format(ValidationException.ErrorMessage("E911ZoneStationInOtherZone"), extn, other.Name)));
					}
				}
			}
			return errors;
		}

		/// <summary>
		/// Zone names are unique in the system.
		/// </summary>
		public static ArrayList CheckForDuplicateZoneName(ManagedCfgE911Zone zone)
		{
			ArrayList errors = new ArrayList();
			foreach (ManagedCfgE911Zone other in zone.ObjectsManagedSystem().E911Zones())
			{
				if (other != zone && other.Name == zone.Name)
				{
					errors.Add(new ValidationErrorInfo(zone, ValidationErrorType.Error, "Name",
						ValidationException.ErrorMessage("E911ZoneDuplicateName")));
					break;
				}
			}
			return errors;
		}

		/// <summary>
		/// A trunk belongs to one zone only: each trunk of the zone that another zone of the system
		/// also holds is an error.
		/// </summary>
		public static ArrayList CheckE911Trunks(ManagedCfgE911Zone zone)
		{
			ArrayList errors = new ArrayList();
			foreach (ManagedCfgLine line in zone.Trunks)
			{
				foreach (ManagedCfgE911Zone other in zone.ObjectsManagedSystem().E911Zones())
				{
					if (other != zone && other.Trunks.Contains(line))
					{
						errors.Add(new ValidationErrorInfo(zone, ValidationErrorType.Error, "Trunks",
							string.Format(ValidationException.ErrorMessage("E911ZoneTrunkInOtherZone"), line.ToString(), other.Name)));
					}
				}
			}
			return errors;
		}
	}
}
