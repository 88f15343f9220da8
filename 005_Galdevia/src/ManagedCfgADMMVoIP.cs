/*
 * Wraps a native VoIP configuration record and exposes its DHCP flag, boot file, VLAN id and fixed
 * MAC as properties that read and write the unmanaged struct through _cfgVoIP. Validation of
 * IPAddr runs the base checks, then adds an error when the address matches the system's Lan1
 * address.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Net;


public partial class ManagedCfgADMMVoIP : ManagedCfgVoIP
{
	#region constructors

	public unsafe ManagedCfgADMMVoIP(ManagedRecord parent, CfgVoIP.CfgVoIP* cfgVoIP) : base(parent, cfgVoIP) {}


	#endregion

	#region Validation

	public override System.Collections.ArrayList Validate(string propertyName)
	{
		// Skipped fields return an empty list without running any base checks.
		if(this.SkipFieldValidation(propertyName))
		{
			return new System.Collections.ArrayList();
		}

		if (propertyName == "IPAddr")
		{
			ArrayList errors = new ArrayList();
			errors.AddRange(base.Validate(propertyName));
      if(!this.IPAddr.ToString().Equals("0.0.0.0") && this.IPAddr.Equals(this.ObjectsManagedSystem().Lan1.IPAddress) ) 
      {
          ValidationErrorInfo errorInfo = new ValidationErrorInfo(this, ValidationErrorType.Error, propertyName, ValidationException.ErrorMessage("SOGIPADDRERR"));
          errors.Add(errorInfo);
      }
			return errors;
		}
			
		return base.Validate(propertyName);
	}

	#endregion  

	#region Implementation
  private readonly IPAddrValidator4v0 null_IPAddr = new IPAddrValidator4v0();


	#region Properties

	public unsafe bool DHCPEnabled
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{			
			// Reads the raw byte, so only the value 1 counts as true and any other byte reads
			// false.
			return (*(byte*)&_cfgVoIP->DHCPEnabled == 1) ? true : false;
		}

		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			_cfgVoIP->DHCPEnabled = value;
		}
	}

	public unsafe string BootFile
	{
		get
		{
			return new String(_cfgVoIP->BootFile);
		}

		set
		{
			ManagedAssistant.CopyManagedString(_cfgVoIP->BootFile, value, 34);
		}
	}

	public unsafe ushort VLanId					
	{
		get	
		{
			return _cfgVoIP->VLanId;
		}
		
		set	
		{
			_cfgVoIP->VLanId = value;
		}
	}

	public unsafe string FixedMac
	{
		get
		{
			MacAddress mac = new MacAddress(_cfgVoIP->FixedMac, 6);

			return mac.ToString();
		}

		set
		{
			// Builds a MacAddress over the current native bytes, then parses the string into it,
			// and copies its six bytes back.
			MacAddress mac = new MacAddress(_cfgVoIP->FixedMac, 6);
			mac.AsString = value;

			_cfgVoIP->FixedMac[0] = (byte)mac.Mac[0];
			_cfgVoIP->FixedMac[1] = (byte)mac.Mac[1];
			_cfgVoIP->FixedMac[2] = (byte)mac.Mac[2];
			_cfgVoIP->FixedMac[3] = (byte)mac.Mac[3];
			_cfgVoIP->FixedMac[4] = (byte)mac.Mac[4];
			_cfgVoIP->FixedMac[5] = (byte)mac.Mac[5];

      // Disposes the MacAddress only if its type implements IDisposable.
      IDisposable d = mac as IDisposable;
      if(d != null)
      {
        d.Dispose();
      }

		}
	}

	public ushort NoVLANID
	{
		get	
		{
			// A constant, not read from the record.
			return 65535;
		}
	}


	#endregion
	#endregion
}
