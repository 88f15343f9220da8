/*
 * Wraps one native ARS configuration record, held by pointer, as a ManagedRecord whose properties
 * read and write the native struct directly. A change through a setter lands in native memory at
 * once; nothing is buffered in managed fields. The constructor stores the pointer, points
 * pShortCodeList at the record's embedded ShortCodes and builds the validators. If any of these
 * steps throws, base.Dispose(true) runs. WriteDelimitedText emits its columns in exactly the order
 * ParameterNames lists its headers, so the two must change together. Validate applies per-property
 * rules, some of which compare this record against every other route in the owning system.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace CoreServices
{
	[TemplateConfigItem(TemplateType.PIMGeneral | TemplateType.ABGSystem)]
	[RecordTypeAttribute(101)]
	public partial class ManagedCfgARS : ManagedRecord
	{
		/// <summary>
		/// One validator instance per field, created once in the constructor and never reassigned.
		/// </summary>
		private readonly ManagedCfgARS.NameValidator4v0 null_Name;
		private readonly ManagedCfgARS.IdValidator4v0 null_Id;
		private readonly ManagedCfgARS.TimeProfileValidator4v0 null_TimeProfile;
		private readonly ManagedCfgARS.ooh_ars_idValidator4v0 null_ooh_ars_id;
		private readonly ManagedCfgARS.ars_dial_delay_timeValidator4v0 null_ars_dial_delay_time;
		/// <summary>
		/// Every property below dereferences this pointer, so the native record must stay valid for
		/// as long as this wrapper is used.
		/// </summary>
		private unsafe CoreServices.CfgARS* _cfgARS;
		public unsafe ManagedCfgARS(ManagedCfgSystem mSystem, CoreServices.CfgARS* cfgARS) : 
				base(mSystem, ManagedRecord.ManagedRecordType.mRecordARS, (CoreServices.ConfigObj*)cfgARS)
		{
			// The flag becomes true only after every assignment in the try succeeds; otherwise the
			// finally block calls base.Dispose(true) before the exception propagates.
			bool flag = false;

			try
			{
				_cfgARS = cfgARS;
				// Stores the address of the embedded ShortCodes field rather than a copy of the
				// list.
				pShortCodeList = &cfgARS->ShortCodes;
				null_Name = new NameValidator4v0();
				null_Id = new IdValidator4v0();
				null_TimeProfile = new TimeProfileValidator4v0();
				null_ooh_ars_id = new ooh_ars_idValidator4v0();
				null_ars_dial_delay_time = new ars_dial_delay_timeValidator4v0();
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}
		public unsafe string ManagedGUID
		{
			get
			{
				return ManagedAssistant.GuidAsString(&(_cfgARS->GUID));
			}
			set
			{
				ManagedAssistant.CopyGuidFromString(&(_cfgARS->GUID), value);
			}
		}
		public unsafe string Name
		{
			get
			{
				return new String(&(_cfgARS->name));
			}
			set
			{
				ManagedAssistant.CopyManagedString(&(_cfgARS->name), value, 24);
			}
		}
		public unsafe string Description
		{
			get
			{
				return new String(&(_cfgARS->description));
			}
			set
			{
				ManagedAssistant.CopyManagedString(&(_cfgARS->description), value, 32);
			}
		}
		public unsafe uint Id
		{
			get
			{
				// The native field is a signed int reinterpreted as uint: a native -1 reads as
				// 4294967295, and setting 3000000000 stores a negative int.
				return (uint)_cfgARS->id;
			}
			set
			{
				_cfgARS->id = (int)value;
			}
		}
		public unsafe uint ars_dial_delay_time
		{
			get
			{
				return (uint)_cfgARS->ars_dial_delay_time;
			}
			set
			{
				_cfgARS->ars_dial_delay_time = (int)value;
			}
		}
		public unsafe string TimeProfile
		{
			get
			{
				// A first UTF-16 unit of zero means an empty buffer, which is returned as
				// String.Empty.
				if (*((ushort*)(&(_cfgARS->time_profile))) == 0)
				{
					return String.Empty;
				}
				return new String(&(_cfgARS->time_profile));
			}
			set
			{
				ManagedAssistant.CopyManagedString(&(_cfgARS->time_profile), value, 16);
			}
		}
		public unsafe bool secondary_dial_tone_applied
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// Only a byte value of exactly 1 reads as true; any other nonzero byte, for
				// example 2, reads as false.
				if (*(byte*)&(_cfgARS->secondary_dial_tone_applied) == 1)
				{
					return true;
				}
				return false;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				// Writing a C# bool stores 1 or 0 into the same byte the getter tests.
				if (value)
				{
					*(bool*)&(_cfgARS->secondary_dial_tone_applied) = true;
				}
				else
				{
					*(bool*)&(_cfgARS->secondary_dial_tone_applied) = false;
				}
			}
		}
		public unsafe bool user_call_barring_applied
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (*(byte*)&(_cfgARS->user_call_barring_applied) == 1)
				{
					return true;
				}
				return false;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (value)
				{
					*(bool*)&(_cfgARS->user_call_barring_applied) = true;
				}
				else
				{
					*(bool*)&(_cfgARS->user_call_barring_applied) = false;
				}
			}
		}
		public unsafe bool in_service
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (*(byte*)&(_cfgARS->in_service) == 1)
				{
					return true;
				}
				return false;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (value)
				{
					*(bool*)&(_cfgARS->in_service) = true;
				}
				else
				{
					*(bool*)&(_cfgARS->in_service) = false;
				}
			}
		}
		public unsafe ManagedARSToneSource secondary_dial_tone
		{
			get
			{
				ManagedARSToneSource managedARSToneSource = new ManagedARSToneSource();
				// Each read returns a new object built from a copy of the int, so changing that
				// object does not alter the record; assign it back through the setter instead.
				managedARSToneSource.SetValue(*(int*)&(_cfgARS->secondary_dial_tone));
				return managedARSToneSource;
			}
			set
			{
				*(int*)&(_cfgARS->secondary_dial_tone) = (int)(ToneSource)value.Value;
			}
		}
		public unsafe byte priority
		{
			get
			{
				return _cfgARS->priority;
			}
			set
			{
				_cfgARS->priority = value;
			}
		}
		public unsafe uint timeout
		{
			get
			{
				return (uint)_cfgARS->timeout;
			}
			set
			{
				_cfgARS->timeout = (int)value;
			}
		}
		public unsafe uint oos_ars_id
		{
			get
			{
				return (uint)_cfgARS->oos_ars_id;
			}
			set
			{
				_cfgARS->oos_ars_id = (int)value;
			}
		}
		public unsafe uint ooh_ars_id
		{
			get
			{
				return (uint)_cfgARS->ooh_ars_id;
			}
			set
			{
				_cfgARS->ooh_ars_id = (int)value;
			}
		}
		public unsafe uint alternate_ars_id
		{
			get
			{
				return (uint)_cfgARS->alternate_ars_id;
			}
			set
			{
				_cfgARS->alternate_ars_id = (int)value;
			}
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool MergeRemove()
		{
			// Reports the removal under the id's decimal text with an empty second argument, and
			// always returns true.
			UpdateLocations(((uint)_cfgARS->id).ToString(), String.Empty, Type, UpdateType.Removal);

			return true;
		}
		public override unsafe string ToString()
		{
			// For example, id 7 with name "Main" gives "7: Main".
			return (((uint)_cfgARS->id).ToString() + ": " + new String(&(_cfgARS->name)));
		}
		public override unsafe String GetKeyFieldValue()
		{
			return new String(&(_cfgARS->name));
		}
		public override int GetDefaultDisplayFieldCount()
		{
			// Must equal the length of the array from GetDefaultDisplayFields.
			return 2;
		}
		public override ManagedFieldInfo[] GetDefaultDisplayFields()
		{
			ManagedFieldInfo[] result = new ManagedFieldInfo[2];
			result[0] = new ManagedFieldInfo("Name", GetDisplayName("Name"));
			result[1] = new ManagedFieldInfo("TimeProfile", GetDisplayName("TimeProfile"));
			return result;
		}
		public override ManagedFieldInfo[] GetKeyFields()
		{
			ManagedFieldInfo[] result = new ManagedFieldInfo[1];
			result[0] = new ManagedFieldInfo("Name", GetDisplayName("Name"));
			return result;
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool IsKeyField(String fieldName)
		{
			int result;
			// The comparison is exact and case-sensitive; only "Name" is a key, matching
			// GetKeyFields.
			if (!(fieldName == "Name"))
			{
				result = 0;
			}
			else
			{
				result = 1;
			}

			return result != 0;
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool IsForDisplay(string name)
		{
			// These names are always hidden; every other name is decided by the base class.
			if (name != "secondary_dial_tone" && name != "secondary_dial_tone_applied" && name != "user_call_barring_applied" && name != "in_service" && name != "ShortCodeList" && name != "ManagedGUID" && name != "ars_dial_delay_time" && name != "timeout" && name != "priority" && name != "ooh_ars_id" && name != "oos_ars_id" && name != "alternate_ars_id")
			{
				return base.IsForDisplay(name);
			}
			return false;
		}
		public static string ParameterNames(string delimiter)
		{
			// Every header except the last carries the ARS_ prefix and a trailing delimiter.
			// Description comes last with no delimiter after it, mirroring WriteDelimitedText.
			string text = string.Empty;
			text += "ARS_ManagedGUID" + delimiter;
			text += "ARS_Name" + delimiter;
			text += "ARS_Id" + delimiter;
			text += "ARS_ars_dial_delay_time" + delimiter;
			text += "ARS_TimeProfile" + delimiter;
			text += "ARS_ShortCodeList" + delimiter;
			text += "ARS_secondary_dial_tone_applied" + delimiter;
			text += "ARS_user_call_barring_applied" + delimiter;
			text += "ARS_in_service" + delimiter;
			text += "ARS_secondary_dial_tone" + delimiter;
			text += "ARS_priority" + delimiter;
			text += "ARS_timeout" + delimiter;
			text += "ARS_oos_ars_id" + delimiter;
			text += "ARS_ooh_ars_id" + delimiter;
			text += "ARS_alternate_ars_id" + delimiter;
			return text + "Description";
		}
		public override unsafe string WriteDelimitedText(string header, string delimiter)
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.Append(ManagedAssistant.GuidAsString(&(_cfgARS->GUID)) + delimiter);
			stringBuilder.Append(new string(&(_cfgARS->name)) + delimiter);
			stringBuilder.Append(((uint)_cfgARS->id).ToString() + delimiter);
			stringBuilder.Append(((uint)_cfgARS->ars_dial_delay_time).ToString() + delimiter);
			// Goes through the TimeProfile property, so an empty native buffer yields an empty
			// column.
			stringBuilder.Append(TimeProfile + delimiter);
			stringBuilder.Append(ManagedCfgShortCode.WriteShortCodesAsSingleBarString(ShortCodeList) + delimiter);
			int num3;
			// Applies the same only-1-is-true rule as the bool properties; the column text is
			// bool.ToString, "True" or "False".
			if (*(byte*)&(_cfgARS->secondary_dial_tone_applied) == 1)
			{
				num3 = 1;
			}
			else
			{
				num3 = 0;
			}
			stringBuilder.Append(((byte)num3 != 0).ToString() + delimiter);
			int num4;
			if (*(byte*)&(_cfgARS->user_call_barring_applied) == 1)
			{
				num4 = 1;
			}
			else
			{
				num4 = 0;
			}
			stringBuilder.Append(((byte)num4 != 0).ToString() + delimiter);
			int num5;
			if (*(byte*)&(_cfgARS->in_service) == 1)
			{
				num5 = 1;
			}
			else
			{
				num5 = 0;
			}
			stringBuilder.Append(((byte)num5 != 0).ToString() + delimiter);
			stringBuilder.Append(secondary_dial_tone.Native.ToString() + delimiter);
			stringBuilder.Append(_cfgARS->priority.ToString() + delimiter);
			stringBuilder.Append(((uint)_cfgARS->timeout).ToString() + delimiter);
			stringBuilder.Append(((uint)_cfgARS->oos_ars_id).ToString() + delimiter);
			stringBuilder.Append(((uint)_cfgARS->ooh_ars_id).ToString() + delimiter);
			stringBuilder.Append(((uint)_cfgARS->alternate_ars_id).ToString() + delimiter);
			stringBuilder.Append(new String(&(_cfgARS->description)));
			return stringBuilder.ToString();
		}
		public override ArrayList ValidateAllFields()
		{
			// Adds the short code checks to whatever the base validation returns.
			ArrayList arrayList = base.ValidateAllFields();
			arrayList.AddRange(ValidationHelpers.ValidateEmbeddedShortCodes(ShortCodeList));
			return arrayList;
		}
		public override unsafe ArrayList Validate(string propertyName)
		{
			ArrayList arrayList = new ArrayList();
			// Skipped fields produce an empty list without running any check.
			if (SkipFieldValidation(propertyName))
			{
				return arrayList;
			}
			arrayList.AddRange(base.Validate(propertyName));
			if (propertyName == "Name")
			{
				// Every other route with the same name logs its own message, so two duplicates
				// give two errors. The record itself is excluded by comparing keys.
				foreach (ManagedCfgARS managedCfgARS in ObjectsManagedSystem().AlternateRoutes())
				{
					if (managedCfgARS.Name == Name && managedCfgARS.GetKey() != GetKey())
					{
						LogValidationMessage(arrayList, "Name", ValidationErrorType.Error, ValidationException.ErrorMessage("ArsDuplicateName"));
					}
				}
				if (new String(&(_cfgARS->name)) == String.Empty)
				{
					LogValidationMessage(arrayList, "Name", ValidationErrorType.Error, ValidationException.ErrorMessage("ArsEmptyName"));
				}
				if (new String(&(_cfgARS->name)).Contains(","))
				{
					LogValidationMessage(arrayList, "Name", ValidationErrorType.Error, ValidationException.ErrorMessage("CommaInArsName"));
				}
			}
			else if (propertyName == "Id")
			{
				// Compares the raw native ids of every other route, excluding this record by key.
				foreach (ManagedCfgARS managedCfgARS2 in ObjectsManagedSystem().AlternateRoutes())
				{
					uint otherId = (uint)managedCfgARS2._cfgARS->id;
					uint ownId = (uint)_cfgARS->id;
					if (otherId == ownId && managedCfgARS2.GetKey() != GetKey())
					{
						LogValidationMessage(arrayList, "Id", ValidationErrorType.Error, ValidationException.ErrorMessage("ArsDuplicateName"));
					}
				}
				// Flags ids above 99999, including negative native ids, which read as huge uints,
				// for example -1 as 4294967295. The IsARSIdUnique check runs only when a system
				// object is present.
				if ((uint)_cfgARS->id > 99999u || (ObjectsManagedSystem() != null && !ObjectsManagedSystem().IsARSIdUnique(_cfgARS->id)))
				{
					LogValidationMessage(arrayList, "Id", ValidationErrorType.Error, ValidationException.ErrorMessage("ArsInvalidRange"));
				}
			}
			else if (propertyName == "TimeProfile" || propertyName == "ooh_ars_id")
			{
				// A time profile is required only when ooh_ars_id is nonzero. The check runs when
				// either property is validated, but the message is always logged against
				// TimeProfile.
				if (TimeProfile == String.Empty && (uint)_cfgARS->ooh_ars_id != 0u)
				{
					LogValidationMessage(arrayList, "TimeProfile", ValidationErrorType.Error, ValidationException.ErrorMessage("ArsEmptyTimeProfile"));
				}
			}
			else if (propertyName == "ars_dial_delay_time")
			{
				uint num = (uint)_cfgARS->ars_dial_delay_time;
				// Warns only for 31 to 254: 30 and 255 pass, while 31 and 254 warn. It is a
				// warning, not an error.
				if (num > 30u && num < 255u)
				{
					LogValidationMessage(arrayList, "ars_dial_delay_time", ValidationErrorType.Warning, ValidationException.ErrorMessage("ArsDialDelayOvertThirty"));
				}
			}
			return arrayList;
		}
		public override object Clone()
		{
			// The as-cast yields null if the base clone is not a ManagedCfgARS.
			return base.Clone() as ManagedCfgARS;
		}
	}
}
