using System.Collections;
using Braleto.PAR.CSI.CoreServices;

namespace CoreServices.Validation
{
	public static partial class ValidationHelpers
	{
		/// <summary>
		/// Two IP routes may not lead to the same network: the same mask and the same address under
		/// it.
		/// </summary>
		public static ArrayList CheckForDuplicateIPRoute(ManagedCfgIPRoute route)
		{
			ArrayList errors = new ArrayList();
			foreach (ManagedCfgIPRoute other in route.ObjectsManagedSystem().IPRoutes())
			{
				if ((other != route) && other.IPMask.Equals(route.IPMask) &&
					ValidateIsIPAddressOverlap(other.IPAddr.ToString(), other.IPMask.ToString(), route.IPAddr.ToString(), route.IPMask.ToString()))
				{
					errors.Add(new ValidationErrorInfo(route, ValidationErrorType.Error, "IPAddr",
						ValidationException.ErrorMessage("DuplicateIPRouteMessage")));
					break;
				}
			}
			return errors;
		}
	}
}
