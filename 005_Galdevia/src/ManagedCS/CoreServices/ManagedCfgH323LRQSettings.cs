using System;
using System.Collections;
using System.Net;
using System.Text;


namespace ManagedCS.CoreServices
{
	/// <summary>
	/// Summary description for ManagedCfgH323LRQSettings.
	/// </summary>
	public unsafe partial class ManagedCfgH323LRQSettings : ManagedRecord
	{
		private readonly ManagedCfgH323LRQSettings.LRQTimeoutErrIntValidator4v0 errInt40_LRQTimeout;
		/// <summary>
		/// Points at the native settings passed to the constructor; every getter dereferences it,
		/// so it must not be null while this object is in use.
		/// </summary>
		private CfgH323LRQSettings* _lrqSettings;


		/// <summary>
		/// If the body throws, the base record is disposed before the exception is rethrown, so the
		/// caller never gets a half-built object.
		/// </summary>
		public ManagedCfgH323LRQSettings(ManagedCfgSystem mSystem, CfgH323LRQSettings* lrqsettings) : 
			base(mSystem, ManagedRecordType.mRecordLRQSettings, (ConfigObj*)lrqsettings)
		{
			try
			{
				_lrqSettings = lrqsettings;
				errInt40_LRQTimeout = new LRQTimeoutErrIntValidator4v0();
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		public override bool SkipFieldValidation(String prop)
		{
			return false;
		}
			

		#region Property Get Set Methods
		public UInt32 Id
		{
			get
			{
				// Reads work on a copy of the struct, which is fine for getters; setters must
				// write through the pointer instead.
				CfgH323LRQSettings cfgLRQSet = *_lrqSettings;
				return cfgLRQSet.ID;
			}
			set
			{	
				unsafe
				{
					CfgH323LRQSettings* p=_lrqSettings;
					// Writing through the pointer changes the native record itself; assigning to a
					// copied struct as in the getter would lose the change.
					p->ID = value;
				}
			}
		}

		public Byte LRQTimeout
		{
			get
			{
				CfgH323LRQSettings cfgLRQSet = *_lrqSettings;
				return cfgLRQSet.lrq_timeout;
			}
			set
			{	
				unsafe
				{
					CfgH323LRQSettings* p=_lrqSettings;
					p->lrq_timeout  = value;
				}
			}
		}

		public CfgH323LRQSettings* LRQSettings
		{
			get
			{
				return _lrqSettings;
			}
			set
			{
				// Only this wrapper's pointer changes; the pointer handed to the base at
				// construction stays the same.
				_lrqSettings = value;	
			}
		}
		#endregion Property Get Set Methods
		public override String ToString()
		{
			return _lrqSettings->ID.ToString();
		}

		public String ToExtendedString()
		{
			return _lrqSettings->ID.ToString() + ": " + ValidationHelpers.GetLocalisedString("Dial By LRQ");
		}

		public override String GetKeyFieldValue()
		{
			return _lrqSettings->ID.ToString();
		}

		/// <summary>
		/// Gets the default number of displayfields
		/// </summary>
		/// <returns>The number of display fields</returns>
		public override int GetDefaultDisplayFieldCount()
		{
			return 1;
		}
		
		/// <summary>
		/// Get the default display fields
		/// </summary>
		/// <returns></returns>
		public override ManagedFieldInfo[] GetDefaultDisplayFields()
		{
			ManagedFieldInfo[] sFields = new ManagedFieldInfo[1];
			sFields[0] = new ManagedFieldInfo("Id",GetDisplayName("Id"));
			return sFields;
		}

		/// <summary>
		/// The key fields for the LRQSettings are the:
		/// - Id
		/// </summary>
		/// <returns>The key fields</returns>
		public override ManagedFieldInfo[] GetKeyFields()
		{
			ManagedFieldInfo[] sFields = new ManagedFieldInfo[1];
			sFields[0] = new ManagedFieldInfo("Id",GetDisplayName("Id"));
			return sFields;
		}

		/// <summary>
		/// Check if this is a key field
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public override Boolean IsKeyField(String name)
		{
			return (name=="Id");
		}

		public override bool IsForDisplay(string name)
		{

			// fields not used for display
			if (name == "LRQSettings")
				return false;

			return base.IsForDisplay (name);		
		}

		#region Func ParameterNames
		/// <summary>
		/// In multiset import, the invariant names of all the fields MUST be given a prefix in accordance with the
		/// following table for the import to work as it will affect the positions of the variables in the import .cfg
		/// file. When a client wants a list of fields in multiset import, this function will incorporate the
		/// necessary prefixes into the lists of names it generates. This means that when one calls
		/// ParameterNames, it matters which derived class you call it from in order to get the appropriate
		/// prefixes on the names. This is because C# does not have C++-like statics which allow variables and
		/// functions to relate to the whole class and not individual instantiations of that class. This means that
		/// when one calls ParameterNames as we do in the client, the 'this' pointer is used to call it and thus the
		/// particular version of this function shown here will be the one that is called - providing it is
		/// the real type of the object - that is the this pointer.
		/// </summary>
		/// <param name="delimiter">The delimiter</param>
		/// <returns></returns>
		public static new String ParameterNames(String delimiter)
		{
			String listOfReturnedParameters=String.Empty;
			
			// The order must match the columns written by WriteDelimitedText. With "," the result
			// is "LRQ_ID,LRQ_TIMEOUT,LRQ_IPADDRESSLIST", with no trailing delimiter.
			listOfReturnedParameters +="LRQ_ID" + delimiter;
			listOfReturnedParameters +="LRQ_TIMEOUT" + delimiter;
			listOfReturnedParameters +="LRQ_IPADDRESSLIST";
			
			return listOfReturnedParameters;
		}
		#endregion Func ParameterNames

		/// <summary>
		/// Used by the multiset export human readable output
		/// </summary>
		/// <param name="header"></param>
		/// <param name="delimiter"></param>
		/// <returns></returns>
		public override String WriteDelimitedText(String  header, String delimiter) 
		{
			StringBuilder line = new StringBuilder();
			CfgH323LRQSettings cfgLRQSet = *_lrqSettings;

			line.Append(System.Convert.ToString(cfgLRQSet.ID) + delimiter);
			line.Append(System.Convert.ToString(cfgLRQSet.lrq_timeout) + delimiter);
			// Addresses are joined with listItemSeparator, not the delimiter, so the whole list
			// stays one column as long as the two differ.
			line.Append(WriteLrqAddressesAsSingleBarString(LRQAddressList));

			return line.ToString();
		}

		#region Func ValidateAllFields
		public override ArrayList ValidateAllFields()
		{
			return base.ValidateAllFields();
		}
		#endregion Func ValidateAllFields

		#region Func Validate
		/// <summary>
		/// Validate based on the property name
		/// </summary>
		/// <param name="propertyName"></param>
		/// <returns></returns>
		public override ArrayList Validate(String propertyName)
		{
			Boolean done = true;
			ArrayList runningTally = new ArrayList() ;

			// SkipFieldValidation is always false here, so base validation always runs.
			if (SkipFieldValidation(propertyName) == done) return runningTally;

			runningTally.AddRange(base.Validate(propertyName));
						
			return runningTally;
		}
		#endregion

		#region Func Clone
		/// <summary>
		/// Clone the CfgH323LRQSettings Object
		/// </summary>
		/// <returns></returns>
		public override Object Clone()
		{
			// The as cast yields null if the base clone is of another type.
			return (base.Clone() as ManagedCfgH323LRQSettings);
		}
		#endregion Func Clone

		#region LRQ helpers

		/// <summary>
		/// A null or empty value leaves the list empty. Empty items are skipped. Each item must be
		/// an unsigned decimal number, or Convert.ToUInt32 throws. Always returns true.
		/// </summary>
		private Boolean ReadLrqAddressesFromSingleBarString (ref System.Collections.ArrayList lrqaddresslist, string value)
		{
			if (lrqaddresslist == null)
				lrqaddresslist = new System.Collections.ArrayList( );

			if (value != null && value.Length>0)
			{

				uint uiip = 0;

				char [] separator = { Convert.ToChar (listItemSeparator) };

				string [] iplist = value.Split(separator);

				for (int counter = 0; counter < iplist.Length; counter++)
				{
					string ip = iplist[counter];

					if (ip != null && ip.Length !=0)
					{
						// The number is in host order and IPAddress(long) expects network order.
						// On a little-endian machine, 2130706433 (0x7F000001) becomes 0x0100007F,
						// which the constructor reads as 127.0.0.1.
						uiip = (uint)IPAddress.HostToNetworkOrder ((int)Convert.ToUInt32(ip));
						lrqaddresslist.Add(new System.Net.IPAddress (uiip));
					}
				}
			}
			
			return true;
		}

		/// <summary>
		/// Convert a list of IP addresses into a single string separated by the list item separator
		/// </summary>
		/// <param name="lrqaddresslist"></param>
		/// <returns></returns>
		private string WriteLrqAddressesAsSingleBarString ( ArrayList lrqaddresslist )
		{
			string value="";

			for (int counter=0; counter < lrqaddresslist.Count ; counter++)
			{
				// Every entry must be an IPAddress; any other type becomes null here and throws on
				// ToString.
				System.Net.IPAddress ipaddress = (lrqaddresslist[counter] as System.Net.IPAddress);
				
				value += ipaddress.ToString();
				// The separator goes only between items: one address gives just that address, and
				// an empty list gives "".
				if (counter+1 < lrqaddresslist.Count)
				{
					value += listItemSeparator;
				}
			}
			return value;
		}

		#endregion LRQ helpers

		#region private helpers
		/// <summary>
		/// Function to get a line number from the normal line description
		/// </summary>
		/// <param name="linestr">The line description</param>
		/// <returns>The line number</returns>
		private int LineNumberFromLineString (string linestr)
		{

			// Lines are matched on their exact ToString text. Returns 0 when nothing matches.
			foreach (ManagedCfgVoIPLine ln in this.ObjectsManagedSystem().VPNLines())
			{

				if (ln.ToString() == linestr)
					return ln.line_number;
			}

			return 0;
		}

		/// <summary>
		/// Function to get a line description from a line number
		/// </summary>
		/// <param name="line_number">The line number</param>
		/// <returns>The line description</returns>
		private string LineNumberToLineString (int line_number)
		{

			foreach (ManagedCfgVoIPLine ln in this.ObjectsManagedSystem().VPNLines())
			{

				if (line_number == ln.line_number)
					return ln.ToString();
			}

			// Returns an empty string when no line has that number.
			return String.Empty;
		}

		#endregion private helpers
	}
}
