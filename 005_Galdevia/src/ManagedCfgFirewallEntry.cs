/*
 * Wraps one native firewall entry, reached through an unmanaged pointer, and exposes its fields as
 * managed properties that read and write the native record directly. The same fields can be
 * written to delimited text and to XML, and read back from XML. IPv4 addresses are stored
 * byte-swapped by HostToNetworkOrder and swapped back on read. Match data and mask are 16-byte
 * arrays shown as 32 hex digits, and malformed text is held as an input error instead of being
 * written. Clone builds and fills a second native record, and both Dispose paths release this one.
 */
#region Using Directives
using System;
using System.Globalization;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Net;
#endregion

[TemplateConfigItem(TemplateType.PIMGeneral | TemplateType.PIMUser | TemplateType.ABGSystem)]
public partial class ManagedCfgFirewallEntry : ContainedValidatedRecord, ICloneable, IDisposable
{
#region Validation Structures
	private readonly NotesInfoStrValidator2v1			infoStr21_Notes;
	private readonly MatchDataErrStrValidator2v1		errStr21_MatchData;
	private readonly MatchMaskErrStrValidator2v1		errStr21_MatchMask;
#endregion
	
	/// <summary>
	/// Every accessor, serializer and Clone dereferences this pointer without checking it, so it
	/// must point at a live entry before any member is used.
	/// </summary>
	private unsafe CfgFirewallEntry*	_cfgFirewallEntry;
	private bool						_cloned;
	
	/// <summary>
	/// Runs on the managed Dispose path; its only work is releasing the native entry.
	/// </summary>
	private void Destroy()
	{
		ReleaseNativeEntry();
	}
	
	/// <summary>
	/// Builds the header row for WriteDelimitedText: the same 11 columns in the same order, with a
	/// delimiter after each column but the last.
	/// </summary>
	public static string ParameterNames(string delimiter)
	{
		string					names = string.Empty;
		
		names += "DirectionType" + delimiter;
		names += "IPProtocol" + delimiter;
		names += "RemoteIpAddress" + delimiter;
		names += "RemoteIpMask" + delimiter;
		names += "LocaleIpAddress" + delimiter;
		names += "LocaleIpMask-" + delimiter;
		names += "MatchOffset" + delimiter;
		names += "MatchLength" + delimiter;
		names += "MatchData" + delimiter;
		names += "MatchMask" +delimiter;
		names += "Notes";
				
		return names;
	}

	/// <summary>
	/// Byte fields are read raw from the native record. MatchData and MatchMask go through their
	/// getters, so a pending input error is written in place of the stored bytes.
	/// </summary>
	public unsafe string WriteDelimitedText(string delimiter)
	{
		string					content = string.Empty;
		
		content += DirectionType.ToString() + delimiter;
		content += System.Convert.ToString(_cfgFirewallEntry->IPProtocol) + delimiter;
		content += RemoteIpAddress.ToString() + delimiter;
		content += RemoteIpMask.ToString() + delimiter;
		content += LocaleIpAddress.ToString() + delimiter;
		content += LocaleIpMask.ToString() + delimiter;
		content += System.Convert.ToString(_cfgFirewallEntry->MatchOffset) + delimiter;
		content += System.Convert.ToString(_cfgFirewallEntry->MatchLength) + delimiter;
		content += MatchData + delimiter;
		content += MatchMask + delimiter;
		content += Notes;

		return content;
	}
	
	/// <summary>
	/// The child element names match the ones FromXml selects, so the output of this method can be
	/// read back by FromXml.
	/// </summary>
	public unsafe void ToXml(ManagedXMLWriter writer)
	{
		writer.WriteStartElement("FirewallEntry");

		writer.WriteElement("DirectionType", DirectionType.Native.ToString());
		writer.WriteElement("IPProtocol", (_cfgFirewallEntry->IPProtocol).ToString());
		writer.WriteElement("RemoteIpAddress", RemoteIpAddress.ToString());
		writer.WriteElement("RemoteIpMask", RemoteIpMask.ToString());
		writer.WriteElement("LocaleIpAddress", LocaleIpAddress.ToString());
		writer.WriteElement("LocaleIpMask", LocaleIpMask.ToString());
		writer.WriteElement("MatchOffset", _cfgFirewallEntry->MatchOffset.ToString());
		writer.WriteElement("MatchLength", _cfgFirewallEntry->MatchLength.ToString());
		writer.WriteElement("MatchData", MatchData);
		writer.WriteElement("MatchMask", MatchMask);
		writer.WriteElement("Notes", Notes);

		writer.WriteEndElement();
	}
	
	/// <summary>
	/// Each field is read from a child element by name. SelectSingleNode returns null for a missing
	/// child, so reading InnerText then throws NullReferenceException.
	/// </summary>
	public unsafe void FromXml(System.Xml.XmlNode node, [MarshalAs(UnmanagedType.U1)] bool bMerge)
	{
		FirewallDirectionInfo uiInfo = new FirewallDirectionInfo();
		// The direction text is parsed into the enum, then stored in the native record as its int
		// value.
		uiInfo.SetValue(GenericEnumClass<FirewallDirection>.FromEnumString(node.SelectSingleNode("DirectionType").InnerText));
		_cfgFirewallEntry->Direction = (int) uiInfo.Native;

		// Convert.ToByte parses decimal text and throws OverflowException outside 0–255 and
		// FormatException on non-numeric text.
		_cfgFirewallEntry->IPProtocol = System.Convert.ToByte(node.SelectSingleNode("IPProtocol").InnerText);
		// These four lines use the same conversion as the address setters, so a field set from XML
		// is encoded the same way as one set through its property.
		_cfgFirewallEntry->RemoteIpAddress = (uint) System.Net.IPAddress.HostToNetworkOrder((int) ManagedAssistant.StringToIPAddress(node.SelectSingleNode("RemoteIpAddress").InnerText).Address);
		_cfgFirewallEntry->RemoteIpMask = (uint) System.Net.IPAddress.HostToNetworkOrder((int) ManagedAssistant.StringToIPAddress(node.SelectSingleNode("RemoteIpMask").InnerText).Address);
		_cfgFirewallEntry->LocaleIpAddress = (uint) System.Net.IPAddress.HostToNetworkOrder((int) ManagedAssistant.StringToIPAddress(node.SelectSingleNode("LocaleIpAddress").InnerText).Address);
		_cfgFirewallEntry->LocaleIpMask = (uint) System.Net.IPAddress.HostToNetworkOrder((int) ManagedAssistant.StringToIPAddress(node.SelectSingleNode("LocaleIpMask").InnerText).Address);
		_cfgFirewallEntry->MatchOffset = System.Convert.ToByte(node.SelectSingleNode("MatchOffset").InnerText);
		_cfgFirewallEntry->MatchLength = System.Convert.ToByte(node.SelectSingleNode("MatchLength").InnerText);
		// Assigned through the property setters, so malformed hex becomes an input error rather
		// than an exception.
		MatchData = node.SelectSingleNode("MatchData").InnerText;
		MatchMask = node.SelectSingleNode("MatchMask").InnerText;
		// Uses the same length argument, 18, as the Notes setter.
		ManagedAssistant.CopyManagedString(_cfgFirewallEntry->pNotes, node.SelectSingleNode("Notes").InnerText, 18);
	}

	/// <summary>
	/// new string(char*) reads up to the first null char. A null result from the native call gives
	/// an empty string.
	/// </summary>
	public static unsafe string GetDefaultFirewallProfileName()
	{
		char* name = CoreServices.CfgModule.FirewallEntry_GetDefaultProfileName();
		return name != null ? new string(name) : string.Empty;
	}

	#region Property Accessors
			
	public unsafe string Notes
	{
		// Reads the native buffer up to its first null char.
		get { return new string(_cfgFirewallEntry->pNotes); }
		set { ManagedAssistant.CopyManagedString(_cfgFirewallEntry->pNotes, value, 18); }
	}
	
	public unsafe IPAddress RemoteIpAddress
	{
		// The value is cast to uint before it widens to long. Without that cast a swapped value
		// with the top bit set would become a negative long, which the IPAddress constructor
		// rejects.
		get { return new IPAddress((uint) IPAddress.NetworkToHostOrder((int) _cfgFirewallEntry->RemoteIpAddress)); }
		// IPAddress.Address throws for IPv6 addresses, so only IPv4 values can be assigned here.
		// The int cast keeps the 32 address bits.
		set { _cfgFirewallEntry->RemoteIpAddress = (uint) System.Net.IPAddress.HostToNetworkOrder((int) value.Address); }
	}
	
	public unsafe IPAddress RemoteIpMask
	{
		get { return new IPAddress((uint) IPAddress.NetworkToHostOrder((int) _cfgFirewallEntry->RemoteIpMask)); }
		set { _cfgFirewallEntry->RemoteIpMask = (uint) System.Net.IPAddress.HostToNetworkOrder((int) value.Address); }
	}

	public unsafe IPAddress LocaleIpAddress
	{
		get { return new IPAddress((uint) IPAddress.NetworkToHostOrder((int) _cfgFirewallEntry->LocaleIpAddress)); }
		set { _cfgFirewallEntry->LocaleIpAddress = (uint) System.Net.IPAddress.HostToNetworkOrder((int) value.Address); }
	}

	public unsafe IPAddress LocaleIpMask
	{
		get { return new IPAddress((uint) IPAddress.NetworkToHostOrder((int) _cfgFirewallEntry->LocaleIpMask)); }
		set { _cfgFirewallEntry->LocaleIpMask = (uint) System.Net.IPAddress.HostToNetworkOrder((int) value.Address); }
	}

	public unsafe byte IPProtocol
	{
		get { return _cfgFirewallEntry->IPProtocol;	}
		set { _cfgFirewallEntry->IPProtocol = value; }
	}

	public unsafe byte MatchOffset
	{
		get { return _cfgFirewallEntry->MatchOffset;	}
		set { _cfgFirewallEntry->MatchOffset = value; }
	}

	public unsafe byte MatchLength
	{
		get { return _cfgFirewallEntry->MatchLength;	}
		set { _cfgFirewallEntry->MatchLength = value; }
	}

	public unsafe string MatchData
	{
		// A pending input error is returned verbatim. Otherwise each of the 16 native bytes
		// becomes two uppercase hex digits: bytes 0x0A, 0xFF, then zeros give "0AFF" followed by
		// 28 zeros.
		get
		{
			if (InputError("MatchData") == true)
			{
				return GetInputError("MatchData");
			}
				
			string				matchData = string.Empty;
			
			for (int index = 0; index < 16; index++)
			{
				matchData += String.Format(CultureInfo.CurrentCulture, "{0:X2}", _cfgFirewallEntry->MatchData[index]);
			}
					
			return matchData;
		}
		set
		{
			// Text that is not 16 bytes of hex digits is kept as the field's input error, which
			// the getter returns and validation reports; the native bytes keep their value.
			byte[]				bytes = new byte[16];
			
			for (int index = 0; index < 16; index++)
			{
				// All 16 pairs are parsed before any native byte changes, so the write is all or
				// nothing. A 31-char string fails the length test, and "0G" followed by 30 more
				// chars fails on the first pair.
				if ((value == null) || (value.Length != 32) ||
					!Byte.TryParse(value.Substring(index * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out bytes[index]))
				{
					SetInputError("MatchData", value);
					return;
				}
			}
			// The error is cleared only after every pair parses, so a later valid value removes an
			// earlier failure.
			ClearInputError("MatchData");
			for (int index = 0; index < 16; index++)
			{
				_cfgFirewallEntry->MatchData[index] = bytes[index];
			}
		}
	}
	
	public unsafe string MatchMask
	{
		// Works like MatchData but keeps its own input error under the "MatchMask" key.
		get
		{
			if (InputError("MatchMask") == true)
			{
				return GetInputError("MatchMask");
			}
				
			string				matchMask = string.Empty;
			
			for (int index = 0; index < 16; index++)
			{
				matchMask += String.Format(CultureInfo.CurrentCulture, "{0:X2}", _cfgFirewallEntry->MatchMask[index]);
			}
					
			return matchMask;
		}
		set
		{
			// Text that is not 16 bytes of hex digits is kept as the field's input error, which
			// the getter returns and validation reports; the native bytes keep their value.
			byte[]				bytes = new byte[16];
			
			for (int index = 0; index < 16; index++)
			{
				// Uses the same checks as the MatchData setter: null, a length other than 32, or
				// any non-hex pair stores the raw value as an error.
				if ((value == null) || (value.Length != 32) ||
					!Byte.TryParse(value.Substring(index * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out bytes[index]))
				{
					SetInputError("MatchMask", value);
					return;
				}
			}
			ClearInputError("MatchMask");
			for (int index = 0; index < 16; index++)
			{
				_cfgFirewallEntry->MatchMask[index] = bytes[index];
			}
		}
	}

	/// <summary>
	/// Each IsDirection setter acts only on true; assigning false leaves the stored direction
	/// unchanged.
	/// </summary>
	public unsafe bool IsDirectionDrop
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return (FirewallDirection) _cfgFirewallEntry->Direction == FirewallDirection.Drop; }
		[param: MarshalAs(UnmanagedType.U1)]
		set { if (value) _cfgFirewallEntry->Direction = (int) FirewallDirection.Drop; }
	}

	public unsafe bool IsDirectionIn
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return (FirewallDirection) _cfgFirewallEntry->Direction == FirewallDirection.In; }
		[param: MarshalAs(UnmanagedType.U1)]
		set { if (value) _cfgFirewallEntry->Direction = (int) FirewallDirection.In; }
	}

	public unsafe bool IsDirectionOut
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return (FirewallDirection) _cfgFirewallEntry->Direction == FirewallDirection.Out; }
		[param: MarshalAs(UnmanagedType.U1)]
		set { if (value) _cfgFirewallEntry->Direction = (int) FirewallDirection.Out; }
	}

	public unsafe bool IsDirectionBothway
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return (FirewallDirection) _cfgFirewallEntry->Direction == FirewallDirection.Bothway; }
		[param: MarshalAs(UnmanagedType.U1)]
		set { if (value) _cfgFirewallEntry->Direction = (int) FirewallDirection.Bothway; }
	}

	/// <summary>
	/// Each read builds a new FirewallDirectionInfo from the stored int; the setter stores the
	/// Native value of the object passed in.
	/// </summary>
	public unsafe FirewallDirectionInfo DirectionType
	{
		get 
		{
			FirewallDirectionInfo uiInfo = new FirewallDirectionInfo();
			uiInfo.SetValue(_cfgFirewallEntry->Direction);
			return uiInfo;
		}
		set { _cfgFirewallEntry->Direction = (int) value.Native; }
	}

	#endregion

	/// <summary>
	/// Hands out the same pointer the properties use, so writes made through it show up in every
	/// accessor.
	/// </summary>
	public unsafe CfgFirewallEntry* ConfigObj
	{
		get { return _cfgFirewallEntry; }
	}

	#region ICloneable Members

	/// <summary>
	/// Allocates a buffer, constructs a firewall entry in it, copies this entry's data into it, and
	/// wraps the result with the same parent and a true flag.
	/// </summary>
	public virtual unsafe object Clone()
	{
		CfgFirewallEntry* pCloned;
		CfgFirewallEntry* pBuffer = (CfgFirewallEntry*) CoreServices.CfgModule.New(100);
		bool constructed = false;

		try
		{
			pCloned = pBuffer != null ? CoreServices.CfgModule.FirewallEntry_Construct(pBuffer) : null;
			constructed = true;
		}
		finally
		{
			// constructed stays false only if FirewallEntry_Construct throws; the finally block
			// then deletes the buffer so it is not leaked while the exception propagates.
			if (!constructed)
			{
				CoreServices.CfgModule.Delete(pBuffer);
			}
		}

		CoreServices.CfgModule.FirewallEntry_CopyDataBuf(pCloned, _cfgFirewallEntry);
		return new ManagedCfgFirewallEntry(pCloned, _parent, true);
	}

	#endregion

	#region IDispose Members

	/// <summary>
	/// Both branches release the native entry; the disposing branch does it through Destroy.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			Destroy();
			return;
		}

		ReleaseNativeEntry();
	}

	public void Dispose()
	{
		Dispose(true);
		// The native entry was already released by Dispose(true), so the finalizer has nothing
		// left to do.
		GC.SuppressFinalize(this);
	}

	#endregion
}
