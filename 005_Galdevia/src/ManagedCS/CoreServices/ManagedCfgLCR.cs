using System;
using System.Collections;

namespace ManagedCS.CoreServices
{
	/// <summary>
	/// A single route of an LCR routing entry
	/// </summary>
	public unsafe partial class ManagedLCRInfo : ContainedValidatedRecord
	{
		#region private Validators
		#region Init the err int 2 validators
		private readonly ManagedLCRInfo.PriorityErrIntValidator2v1 errInt21_Priority;

		#endregion Init the err int 2 validators

		#endregion private Validators
		/// <summary>
		/// Points at one route inside a native CfgLCR record; changes made here write straight into
		/// that record.
		/// </summary>
		private CfgLCRTab* _cfgLCRTab;
		private ManagedCfgSystem _mSystem;
		
		#region Func ValidateAllFields
		/// <summary>
		/// Overridden validation with embedded shortcodes
		/// </summary>
		/// <returns>Some warnings or an empty ArrayList</returns>
		public override ArrayList ValidateAllFields()
		{
			ArrayList runningTally = base.ValidateAllFields();

			// Short codes embedded in the route are checked as well as the plain fields.
			runningTally.AddRange(ValidationHelpers.ValidateEmbeddedShortCodes(ShortCodeList));

			return runningTally;
		}
		#endregion Func ValidateAllFields

		#region Property Get Set Methods
		public UInt32 Timeout
		{
			get
			{
				return _cfgLCRTab->timeout;
			}
			set
			{
				_cfgLCRTab->timeout = value;
			}
		}

		public Int16 Priority
		{
			get
			{
				return _cfgLCRTab->priority;
			}
			set
			{
				// Stored as a byte, so in an unchecked context values outside 0..255 wrap: 300
				// becomes 44 and -1 becomes 255.
				_cfgLCRTab->priority = (Byte)value;
			}
		}

		public Boolean AllowBump
		{
			get
			{
				// Only a stored 1 reads as true; any other non-zero byte reads as false.
				return _cfgLCRTab->allow_bump == 1;
			}
			set
			{
				_cfgLCRTab->allow_bump = (Byte)(value ? 1 : 0);
			}
		}
		#endregion Property Get Set Methods
	}

	/// <summary>
	/// Represents the LCR routing entry made up of: a main route, an alternate route one, an alternate route two
	/// </summary>
	public unsafe class ManagedCfgLCR : ManagedRecord
	{
		private CfgLCR* _cfgLCR;

		/// <summary>
		/// If the body throws, the base record is disposed before the exception is rethrown.
		/// </summary>
		public ManagedCfgLCR(ManagedCfgSystem mSystem, CfgLCR* cfgLCR) :
			base(mSystem, ManagedRecordType.mRecordLCR, (ConfigObj*)cfgLCR)
		{
			try
			{
				_cfgLCR = cfgLCR;
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		#region Func ValidateAllFields
		/// <summary>
		/// Validation including the three routes
		/// </summary>
		/// <returns>Some warnings or an empty ArrayList</returns>
		public override ArrayList ValidateAllFields()
		{
			// Messages come in a fixed order: the record itself, then the main route, then
			// alternate one, then alternate two.
			ArrayList runningTally = base.ValidateAllFields();

			runningTally.AddRange(MainRoute.ValidateAllFields());
			runningTally.AddRange(AlternateRouteOne.ValidateAllFields());
			runningTally.AddRange(AlternateRouteTwo.ValidateAllFields());

			return runningTally;
		}
		#endregion Func ValidateAllFields

		#region Property Get Set Methods
		public String ManagedGUID
		{
			get
			{
				return ManagedAssistant.GuidAsString(_cfgLCR->guid);
			}
			set
			{
				ManagedAssistant.CopyGuidFromString(_cfgLCR->guid, value);
			}
		}

		public String Name
		{
			get
			{
				// Reads up to the first null character, so the native field must be null
				// terminated.
				return new String(_cfgLCR->name);
			}
			set
			{
				ManagedAssistant.CopyManagedString(_cfgLCR->name, value, 16);
			}
		}

		public String TimeProfile
		{
			get
			{
				return new String(_cfgLCR->time_profile);
			}
			set
			{
				ManagedAssistant.CopyManagedString(_cfgLCR->time_profile, value, 16);
			}
		}

		public ManagedLCRInfo MainRoute
		{
			get
			{
				// Each read builds a new wrapper over the same native route. Edit the route
				// through the returned object; the setter stores nothing.
				return new ManagedLCRInfo(_systemdata, &_cfgLCR->main_route, this);
			}
			set
			{
			}
		}

		public ManagedLCRInfo AlternateRouteOne
		{
			get
			{
				return new ManagedLCRInfo(_systemdata, &_cfgLCR->alt_route_one, this);
			}
			set
			{
			}
		}

		public ManagedLCRInfo AlternateRouteTwo
		{
			get
			{
				return new ManagedLCRInfo(_systemdata, &_cfgLCR->alt_route_two, this);
			}
			set
			{
			}
		}
		#endregion Property Get Set Methods

		public override String ToString()
		{
			return new String(_cfgLCR->name);
		}

		public override String GetKeyFieldValue()
		{
			return new String(_cfgLCR->name);
		}

		/// <summary>
		/// Gets the default number of displayfields
		/// </summary>
		/// <returns>The number of display fields</returns>
		public override int GetDefaultDisplayFieldCount()
		{
			return 2;
		}

		/// <summary>
		/// Get the default display fields
		/// </summary>
		/// <returns></returns>
		public override ManagedFieldInfo[] GetDefaultDisplayFields()
		{
			ManagedFieldInfo[] sFields = new ManagedFieldInfo[2];
			sFields[0] = new ManagedFieldInfo("Name",GetDisplayName("Name"));
			sFields[1] = new ManagedFieldInfo("TimeProfile",GetDisplayName("TimeProfile"));
			return sFields;
		}

		/// <summary>
		/// The key fields for the LCR are the:
		/// - Name
		/// </summary>
		/// <returns>The key fields</returns>
		public override ManagedFieldInfo[] GetKeyFields()
		{
			ManagedFieldInfo[] sFields = new ManagedFieldInfo[1];
			sFields[0] = new ManagedFieldInfo("Name",GetDisplayName("Name"));
			return sFields;
		}

		/// <summary>
		/// Check if this is a key field
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public override Boolean IsKeyField(String name)
		{
			return (name=="Name");
		}

		/// <summary>
		/// The routes are objects, not single values, so they are kept out of the display columns.
		/// </summary>
		public override bool IsForDisplay(string name)
		{
			// fields not used for display
			if (name == "MainRoute" || name == "AlternateRouteOne" || name == "AlternateRouteTwo")
				return false;

			return base.IsForDisplay (name);
		}

		#region Func ParameterNames
		/// <summary>
		/// The invariant names of all the fields with their multiset import prefix
		/// </summary>
		/// <param name="delimiter">The delimiter</param>
		/// <returns></returns>
		public static new String ParameterNames(String delimiter)
		{
			String listOfReturnedParameters=String.Empty;

			// The order fixes the 15 import columns: name, time profile, then timeout, priority,
			// bump and short code for each route in turn, and the GUID last. There is no trailing
			// delimiter.
			listOfReturnedParameters +="LCR_Name" + delimiter;
			listOfReturnedParameters +="LCR_TimeProfile" + delimiter;
			listOfReturnedParameters +="LCR_MainRouteTimeOut" + delimiter;
			listOfReturnedParameters +="LCR_MainRoutePriority" + delimiter;
			listOfReturnedParameters +="LCR_MainRouteBump" + delimiter;
			listOfReturnedParameters +="LCR_MainRouteShortCode" + delimiter;
			listOfReturnedParameters +="LCR_AlternativeRoute1TimeOut" + delimiter;
			listOfReturnedParameters +="LCR_AlternativeRoute1Priority" + delimiter;
			listOfReturnedParameters +="LCR_AlternativeRoute1Bump" + delimiter;
			listOfReturnedParameters +="LCR_AlternativeRoute1ShortCode" + delimiter;
			listOfReturnedParameters +="LCR_AlternativeRoute2TimeOut" + delimiter;
			listOfReturnedParameters +="LCR_AlternativeRoute2Priority" + delimiter;
			listOfReturnedParameters +="LCR_AlternativeRoute2Bump" + delimiter;
			listOfReturnedParameters +="LCR_AlternativeRoute2ShortCode" + delimiter;
			listOfReturnedParameters +="LCR_Guid";

			return listOfReturnedParameters;
		}
		#endregion Func ParameterNames
	}
}
