/*
 * Exposes one LAN interface's settings, which live in a native CfgLANSettings structure reached
 * through a raw pointer, as managed properties, and validates and serializes them. The value
 * properties read and write that structure directly. They convert IPv4 addresses between the
 * stored byte order and System.Net.IPAddress, widen 16-bit ports to UInt32, and map the integer
 * DHCP mode onto five boolean views. Validate checks one named property at a time, compares this
 * LAN with Lan1 and Lan2 through the parent ManagedCfgSystem, and in one case rewrites the DHCP
 * mode. ToXml and FromXml use matching element names, and ParameterNames and
 * ToSingleBarString_v5onwards produce a 27-item header and a record in the same order.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Net;
using System.Text.RegularExpressions;

public partial class ManagedCfgLANSettings : ContainedValidatedRecord
{
    //****************************************************************************************
    // Member variables
    //****************************************************************************************

    private readonly IPMaskValidator2v1 null_IPMask = new IPMaskValidator2v1();
    private readonly IPAddressValidator2v1 null_IPAddress = new IPAddressValidator2v1();
    private readonly PrimaryTranslationIPAddrValidator2v1 null_PrimaryTranslationIPAddr = new PrimaryTranslationIPAddrValidator2v1();
    private readonly IsDHCPModeAutomaticValidator2v1 null_IsDHCPModeAutomatic = new IsDHCPModeAutomaticValidator2v1();
    private readonly ConnectivityValidator4v0 null_Connectivity = new ConnectivityValidator4v0();
    private readonly StunServerFqdnValidator9v0 null_StunServerFqdn = new StunServerFqdnValidator9v0();
    private readonly PublicIPAddrValidator9v0 null_PublicIPAddr = new PublicIPAddrValidator9v0();
    private readonly PublicIPAddrLAN2Validator9v0 null_PublicIPAddrLAN2 = new PublicIPAddrLAN2Validator9v0();

    /// <summary>
    /// Points at the native structure that holds the values this class exposes. It starts null and
    /// is set only through LANSettings. The members that read or write settings dereference it
    /// without checking, so it must be assigned before any of them is used. The class neither
    /// allocates nor frees the structure.
    /// </summary>
    private unsafe CfgLANSettings* _lanSettings = null;


    //****************************************************************************************
    // Public methods
    //****************************************************************************************

    public override Boolean SkipFieldValidation(String prop)
    {
        // This override returns false for every property name, so for this class itself Validate
        // always goes on to the checks below.
        return false;
    }       

    /// <summary>
    /// Collects validation results for one property name: the base class results first, then checks
    /// for that name. Branches that need the other LAN cast _parent to ManagedCfgSystem. They tell
    /// LAN1 from LAN2 by comparing native pointers, not values. A name with no branch adds nothing
    /// beyond the base results. The IsDHCPModeAutomatic branch changes the stored DHCP mode as a
    /// side effect.
    /// </summary>
    public override unsafe ArrayList Validate(String prop)
    {
        // Serves as the literal true in the comparisons below; comparing a Boolean with it gives
        // the same result as testing the Boolean itself.
        Boolean boolResult = true;
        ArrayList ValidationErrors = new ArrayList();
        // Returning here, before the base call, means a skipped name gets no results at all, not
        // even the base class's.
        if (SkipFieldValidation(prop))
        {
            return ValidationErrors;
        }
        // Base results are added before any name-specific check, so they come first in the
        // returned list.
        ValidationErrors.AddRange(base.Validate(prop));

        // An empty FQDN is allowed and skips the pattern check. This test sits outside the else-if
        // chain below, and no branch of that chain matches StunServerFqdn, so this is the only
        // extra check for that name.
        if (prop == "StunServerFqdn" && new String(_lanSettings->StunServerFqdn) != "")
        {
            // The pattern is anchored at both ends and accepts one or more letters, digits or the
            // characters - _ . ! ~ * ' ( ) +. A name of letters, dots and hyphens passes. One
            // containing a space or a colon adds an Error under the validated property.
            if (!Regex.IsMatch(new String(_lanSettings->StunServerFqdn),
               "^[a-zA-Z0-9\\-_.!~*'()+]+$"))
            {
                ValidationErrorInfo error = new ValidationErrorInfo(_parent, ValidationErrorType.Error, prop,
                   ValidationException.ErrorMessage("FqdnError"));
                ValidationErrors.Add(error);
            }
        }

        if (prop == "IPMask")
        {
            // The mask is checked only when the interface is not a DHCP client, and it is checked
            // together with the current IP address rather than on its own.
            if (this._lanSettings->DHCPmode != (int)DHCPModeEnum.DHCP_Client)
            {
                ValidationErrors.AddRange(ValidationHelpers.ValidateNetmaskAddress(_parent, prop, IPMask.ToString(), IPAddress));
            }
        }
        else if (prop == "IPAddress")
        {
            // As with the mask, a LAN in DHCP client mode skips the address and LAN-clash checks,
            // though the reserved-subnet warning further down still runs.
            if (this._lanSettings->DHCPmode != (int)DHCPModeEnum.DHCP_Client)
            {
                ValidationErrors.AddRange(ValidationHelpers.ValidateIPAddress(_parent, prop, IPAddress.ToString(), false));
                // The cast throws InvalidCastException if the parent is not a ManagedCfgSystem.
                ManagedCfgSystem sys = (ManagedCfgSystem)_parent;
                if (sys.IsLan2Applicable)
                {
                    // Whichever LAN is being validated, both LANs' addresses are compared as
                    // dotted strings. Identical addresses are logged as Critical under IPAddress,
                    // and the overlap test runs only when they differ, using each LAN's own mask.
                    if (sys.Lan1.IPAddress.ToString() == sys.Lan2.IPAddress.ToString())
                    {
                        LogValidationMessage(ValidationErrors, "IPAddress", ValidationErrorType.Critical, ValidationException.ErrorMessage("SameIPAddressForLAN1AndLAN2"));                        
                    }
                    else if (ValidationHelpers.ValidateIsIPAddressOverlap(sys.Lan1.IPAddress.ToString(), sys.Lan1.IPMask.ToString(), sys.Lan2.IPAddress.ToString(), sys.Lan2.IPMask.ToString()))
                    {
                        LogValidationMessage(ValidationErrors, "IPAddress", ValidationErrorType.Critical, ValidationException.ErrorMessage("IPAddressOverlapped"));
                    }
                }
            }
            // The reserved-subnet warning does not depend on the DHCP mode, so it also fires for a
            // DHCP client.
            if (((ManagedCfgSystem)_parent).IsAppCardInstalled == boolResult)
            {
                byte[] ipAddress = IPAddress.GetAddressBytes();
                // Warn user against the subnet reserved for the AppCard
                if (ipAddress[0] == 169 && ipAddress[1] == 254 && ipAddress[2] == 0)
                {
                    LogValidationMessage(ValidationErrors, "IPAddress", ValidationErrorType.Warning,
                                        ValidationException.ErrorMessage("IPAddressRangeReserved"));
                }
            }
        }
        else if (prop == "PrimaryTranslationIPAddr")
        {
            ValidationErrors.AddRange(ValidationHelpers.ValidateIPAddress(_parent, prop, PrimaryTranslationIPAddr.ToString(), false));
            ManagedCfgSystem sys = (ManagedCfgSystem)_parent;
            if ((_lanSettings != sys.Lan1._lanSettings)
                && (PrimaryTranslationIPAddr.ToString() != "0.0.0.0")
                && (new String(_lanSettings->FirewallProfile) == "")
                && (this._lanSettings->NATforH323))
            {
                LogValidationMessage(ValidationErrors, "PrimaryTranslationIPAddr", ValidationErrorType.Warning, ValidationException.ErrorMessage("IPAddressTranslationNoFirewall"));
            }
        }
        else if (prop == "IsDHCPModeAutomatic" && !ManagedCfgSystem.IsTemplateTypeABGUser)
        {
            // This branch does nothing for the template type flagged by IsTemplateTypeABGUser,
            // because of the condition on the else-if above.
            ManagedCfgSystem sys = (ManagedCfgSystem)_parent;
            // A LAN1 in Automatic mode is forced to Server. The Information entry is filed under
            // IsDHCPModeServer, not under the property being validated.
            if ((_lanSettings == sys.Lan1._lanSettings)
                && (_lanSettings->DHCPmode == (int)DHCPModeEnum.DHCP_Automatic))
            {
                LogValidationMessage(ValidationErrors, "IsDHCPModeServer", ValidationErrorType.Information, ValidationException.ErrorMessage("SystemForcedFromAutomaticToServer"));
                // The native field is written directly, so the change stays even if the caller
                // ignores the returned list.
                _lanSettings->DHCPmode = (int)ManagedCfgLANSettings.DHCPModeEnum.DHCP_Server;
            }
            else if (sys.IsLan2Applicable == boolResult)
            {
                // LAN2 is considered only when IsLan2Applicable is true and this instance is not
                // LAN1, and the same Automatic-to-Server forcing applies. A LAN in any other mode
                // is left unchanged and nothing is logged.
                if ((_lanSettings == sys.Lan2._lanSettings)
                    && (_lanSettings->DHCPmode == (int)DHCPModeEnum.DHCP_Automatic))
                {
                    LogValidationMessage(ValidationErrors, "IsDHCPModeServer", ValidationErrorType.Information, ValidationException.ErrorMessage("SystemForcedFromAutomaticToServer"));
                    _lanSettings->DHCPmode = (int)ManagedCfgLANSettings.DHCPModeEnum.DHCP_Server;
                }
            }
        }
        else if (prop == "Connectivity")
        {
            // Only these three connectivity types warn; any other value, including OpenInternet,
            // adds nothing.
            if ((FirewallType)Connectivity.Value == FirewallType.SymmetricNAT
                || (FirewallType)Connectivity.Value == FirewallType.RestrictedConeNAT
                || (FirewallType)Connectivity.Value == FirewallType.SymmetricFirewall)
            {
                LogValidationMessage(ValidationErrors, "Connectivity", ValidationErrorType.Warning, ValidationException.ErrorMessage("StunPortRestrictedNAT"));
            }
        }

        else if (prop == "PublicIPAddr")
        {
            // After the address check, a Warning is added when the LAN1 gatekeeper has SIP remote
            // extensions enabled and the value read from sys.Lan1.PublicIPAddr is 0.0.0.0.
            ValidationErrors.AddRange(ValidationHelpers.ValidateIPAddress(_parent, prop, PublicIPAddr.ToString(), false));
            ManagedCfgSystem sys = (ManagedCfgSystem)_parent;
            ManagedCfgH323 h323 = sys.H323GateKeeper;
            if (h323.SIPRemoteExtnEnabled)
                if (sys.Lan1.PublicIPAddr.ToString() == "0.0.0.0")
                    LogValidationMessage(ValidationErrors, "PublicIPAddr", ValidationErrorType.Warning, ValidationException.ErrorMessage("InvalidIPAddress"));
        }
        else if (prop == "PublicIPAddrLAN2")
        {
            // Same pattern for LAN2: the address check on this instance's value, then a
            // zero-address Warning driven by the LAN2 gatekeeper and the value read from
            // sys.Lan2.PublicIPAddrLAN2.
            ValidationErrors.AddRange(ValidationHelpers.ValidateIPAddress(_parent, prop, PublicIPAddrLAN2.ToString(), false));
            ManagedCfgSystem sys = (ManagedCfgSystem)_parent;
            ManagedCfgH323 h323 = sys.H323GateKeeperLan2;
            if (h323.SIPRemoteExtnEnabled)
                if (sys.Lan2.PublicIPAddrLAN2.ToString() == "0.0.0.0")
                    LogValidationMessage(ValidationErrors, "PublicIPAddrLAN2", ValidationErrorType.Warning, ValidationException.ErrorMessage("InvalidIPAddress"));
        }
        return ValidationErrors;
    }

    /// <summary>
    /// Raw access to the native structure. Setting it rebinds every property of this object to
    /// another structure without copying any values across.
    /// </summary>
    public unsafe CfgLANSettings* LANSettings
    {
        get { return _lanSettings; }
        set { _lanSettings = value; }
    }

    [TemplateHiddenConfigItem(ManagedRecord.TemplateType.PIMHardware)]
    public unsafe System.Net.IPAddress IPAddress
    {
        get
        {
            // On a little-endian host the stored field holds the address with its first octet most
            // significant. NetworkToHostOrder swaps it into the layout IPAddress(long) expects.
            // The cast through uint keeps the long non-negative, since IPAddress(long) throws on a
            // negative value. For example, stored 0xC0A801C8 swaps to a negative int, and the uint
            // cast turns it into 192.168.1.200.
            return new System.Net.IPAddress((long)(uint)System.Net.IPAddress.NetworkToHostOrder((int)_lanSettings->IPAddress));
        }
        set
        {
            _lanSettings->IPAddress = (uint)System.Net.IPAddress.HostToNetworkOrder((int)value.Address);
        }
    }

    [TemplateHiddenConfigItem(ManagedRecord.TemplateType.PIMHardware)]
    public unsafe System.Net.IPAddress IPMask
    {
        get
        {
            return new System.Net.IPAddress((long)(uint)System.Net.IPAddress.NetworkToHostOrder((int)_lanSettings->IPMask));
        }
        set
        {
            _lanSettings->IPMask = (uint)System.Net.IPAddress.HostToNetworkOrder((int)value.Address);
        }
    }

	[TemplateHiddenConfigItem(ManagedRecord.TemplateType.PIMHardware)]
	public unsafe DHCPModeInfo DHCPmode
	{
		get
		{
			// A new DHCPModeInfo is built from the stored integer on each read, so changing the
			// returned object leaves the stored mode alone; assign the property to change it.
			DHCPModeInfo v = new DHCPModeInfo();
			v.SetValue(_lanSettings->DHCPmode);
			return v;
		}
		set
		{
			_lanSettings->DHCPmode = (int)(DHCPModeEnum)(value.Value);
		}
	}

    [TemplateHiddenConfigItem(ManagedRecord.TemplateType.PIMHardware)]
    public unsafe UInt32 DHCPAddressNumber
    {
        get
        {
            // The field is a signed int. A stored -1 reads as 4294967295, and the setter casts
            // back, so values above Int32.MaxValue are stored as negative numbers.
            return (UInt32)_lanSettings->DHCPAddressNumber;
        }
        set
        {
            _lanSettings->DHCPAddressNumber = (int)value;
        }
    }

	[TemplateHiddenConfigItem(ManagedRecord.TemplateType.PIMHardware)]
	public unsafe RIPModeInfo RipMode
	{
		get
		{
			// The stored int is cast to RIPModeEnum without a range check, so an undefined number
			// passes through in both directions.
			return new RIPModeInfo((RIPModeEnum)_lanSettings->RipMode);
		}
		set
		{
			_lanSettings->RipMode = (int)value.Mode;
		}
	}

    [TemplateHiddenConfigItem(ManagedRecord.TemplateType.PIMHardware)]
    public unsafe System.Net.IPAddress PrimaryTranslationIPAddr
    {
        get
        {
            return new System.Net.IPAddress((long)(uint)System.Net.IPAddress.NetworkToHostOrder((int)_lanSettings->PrimaryTranslationIPAddr));
        }
        set
        {
            _lanSettings->PrimaryTranslationIPAddr =
                (uint)System.Net.IPAddress.HostToNetworkOrder((int)value.Address);
        }
    }

    [TemplateHiddenConfigItem(ManagedRecord.TemplateType.PIMHardware)]
    public unsafe String FirewallProfile
    {
        // The string constructor reads the fixed character buffer up to its first null character.
        get { return new String(_lanSettings->FirewallProfile); }
        // Passes 16 as the length argument when copying into the native buffer; StunServerFqdn
        // does the same with 256.
        set { ManagedAssistant.CopyManagedString(_lanSettings->FirewallProfile, value, 16); }
    }

	[TemplateHiddenConfigItem(ManagedRecord.TemplateType.PIMHardware)]
	public unsafe Boolean NatEnabled
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return (_lanSettings->NATforH323 == true) ? true : false;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			_lanSettings->NATforH323 = value;
		}
	}

	public unsafe Boolean Qos
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return (_lanSettings->QoS == true) ? true : false;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			_lanSettings->QoS = value;
		}
	}

    public unsafe UInt16 QosRTP
    {
        get { return _lanSettings->QosRtp; }
        set { _lanSettings->QosRtp = value; }
    }

    public unsafe UInt16 QosVControl
    {
        get { return _lanSettings->QosVControl; }
        set { _lanSettings->QosVControl = value; }
    }

    public unsafe UInt16 QosExpedited
    {
        get { return _lanSettings->QosExedited; }
        set { _lanSettings->QosExedited = value; }
    }

    public unsafe UInt16 QosStandard
    {
        get { return _lanSettings->QosStandard; }
        set { _lanSettings->QosStandard = value; }
    }

    public unsafe Boolean IsDHCPModeAutomatic
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return (_lanSettings->DHCPmode == (int)DHCPModeEnum.DHCP_Automatic) ? true : false;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            Boolean boolResult = true;            
            // Only true has an effect: assigning false leaves the mode as it was. The five
            // IsDHCPMode properties therefore act as a selector in which the last true assignment
            // wins.
            if (value == boolResult)
            {
                _lanSettings->DHCPmode = (int)DHCPModeEnum.DHCP_Automatic;
            }
        }
    }

    [TemplateHiddenConfigItem(ManagedRecord.TemplateType.PIMHardware)]
    public unsafe Boolean IsDHCPModeServer
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            // True for every mode except Disabled, DialIn and Client. Automatic therefore also
            // counts as a server, so a LAN in Automatic mode reports both IsDHCPModeAutomatic and
            // IsDHCPModeServer as true.
            return ((_lanSettings->DHCPmode != (int)DHCPModeEnum.DHCP_Disabled) &&
                        (_lanSettings->DHCPmode != (int)DHCPModeEnum.DHCP_DialIn) &&
                        (_lanSettings->DHCPmode != (int)DHCPModeEnum.DHCP_Client)) ? true : false;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            Boolean boolResult = true;
            if (value == boolResult)
            {
                _lanSettings->DHCPmode = (int)DHCPModeEnum.DHCP_Server;
            }
        }
    }

    [TemplateHiddenConfigItem(ManagedRecord.TemplateType.PIMHardware)]
    public unsafe Boolean IsDHCPModeDisabled
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return (_lanSettings->DHCPmode == (int)DHCPModeEnum.DHCP_Disabled) ? true : false;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
             Boolean boolResult = true;
            if (value == boolResult)
            {
                _lanSettings->DHCPmode = (int)DHCPModeEnum.DHCP_Disabled;
            }
        }
    }

    [TemplateHiddenConfigItem(ManagedRecord.TemplateType.PIMHardware)]
    public unsafe Boolean IsDHCPModeDialIn
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return (_lanSettings->DHCPmode == (int)DHCPModeEnum.DHCP_DialIn) ? true : false;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            Boolean boolResult = true;
            if (value == boolResult)
            {
                _lanSettings->DHCPmode = (int)DHCPModeEnum.DHCP_DialIn;
            }
        }
    }

    [TemplateHiddenConfigItem(ManagedRecord.TemplateType.PIMHardware)]
    public unsafe Boolean IsDHCPModeClient
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return (_lanSettings->DHCPmode == (int)DHCPModeEnum.DHCP_Client) ? true : false;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            Boolean boolResult = true;
            if (value == boolResult)
            {
                _lanSettings->DHCPmode = (int)DHCPModeEnum.DHCP_Client;
            }
        }
    }

	[TemplateHiddenConfigItem(ManagedRecord.TemplateType.PIMHardware)]
	public unsafe IPAddress StunServerIPAddr
	{
		get
		{
			return new IPAddress((long)(uint)IPAddress.NetworkToHostOrder((int)_lanSettings->StunServerIPAddr));
		}
		set
		{
			_lanSettings->StunServerIPAddr = (uint)IPAddress.HostToNetworkOrder((int)value.Address);
		}
	}

	[TemplateHiddenConfigItem(ManagedRecord.TemplateType.PIMHardware)]
	public unsafe String StunServerFqdn
	{
		get { return new String(_lanSettings->StunServerFqdn); }
		set { ManagedAssistant.CopyManagedString(_lanSettings->StunServerFqdn, value, 256); }
	}

	[TemplateHiddenConfigItem(ManagedRecord.TemplateType.PIMHardware)]
	public unsafe ManagedFirewallType Connectivity
	{
		get
		{
			// Returns a new ManagedFirewallType on each read; the setter casts its Value back to
			// FirewallType and stores the integer.
			ManagedFirewallType v = new ManagedFirewallType();
			v.SetValue((FirewallType)_lanSettings->Connectivity);
			return v;
		}
		set
		{
			_lanSettings->Connectivity = (int)(FirewallType)(value.Value);
		}
	}

	[TemplateHiddenConfigItem(ManagedRecord.TemplateType.PIMHardware)]
	public unsafe UInt32 RefreshTime
	{
		get
		{
			// Same signed-int storage as DHCPAddressNumber: values above Int32.MaxValue round-trip
			// through a negative int.
			return (UInt32)_lanSettings->RefreshTime;
		}
		set
		{
			_lanSettings->RefreshTime = (int)value;
		}
	}

	[TemplateHiddenConfigItem(ManagedRecord.TemplateType.PIMHardware)]
	public unsafe System.Net.IPAddress PublicIPAddr
	{
		get
		{
			return new System.Net.IPAddress((long)(uint)System.Net.IPAddress.NetworkToHostOrder((int)_lanSettings->PublicIPAddr));
		}
		set
		{
			_lanSettings->PublicIPAddr = (uint)System.Net.IPAddress.HostToNetworkOrder((int)value.Address);
		}
	}

    public unsafe System.Net.IPAddress PublicIPAddrLAN2
    {
        get
        {
            // Reads and writes the same PublicIPAddr field as the PublicIPAddr property, so on one
            // instance both names always show the same address. Validate uses this name to choose
            // its LAN2 public-address checks.
            return new System.Net.IPAddress((long)(uint)System.Net.IPAddress.NetworkToHostOrder((int)_lanSettings->PublicIPAddr));
        }
        set
        {
            _lanSettings->PublicIPAddr = (uint)System.Net.IPAddress.HostToNetworkOrder((int)value.Address);
        }
    }

	[TemplateHiddenConfigItem(ManagedRecord.TemplateType.PIMHardware)]
	public unsafe UInt32 PublicPort
	{
		get
		{
			// Ports are exposed as UInt32 but stored as UInt16, so the setter keeps only the low
			// 16 bits: 65536 is stored as 0 and 70000 as 4464. Every port property below works the
			// same way.
			return (UInt32)_lanSettings->PublicPort;
		}
		set
		{
			_lanSettings->PublicPort = (UInt16)value;
		}
	}

	[TemplateHiddenConfigItem(ManagedRecord.TemplateType.PIMHardware)]
	public unsafe UInt32 PublicPortTCP
	{
		get
		{
			return (UInt32)_lanSettings->PublicPortTCP;
		}
		set
		{
			_lanSettings->PublicPortTCP = (UInt16)value;
		}
	}

	[TemplateHiddenConfigItem(ManagedRecord.TemplateType.PIMHardware)]
	public unsafe UInt32 PublicPortTLS
	{
		get
		{
			return (UInt32)_lanSettings->PublicPortTLS;
		}
		set
		{
			_lanSettings->PublicPortTLS = (UInt16)value;
		}
	}

	[TemplateHiddenConfigItem(ManagedRecord.TemplateType.PIMHardware)]
	public unsafe UInt32 PublicRemotePortUDP
	{
		get
		{
			return (UInt32)_lanSettings->PublicRemotePortUDP;
		}
		set
		{
			_lanSettings->PublicRemotePortUDP = (UInt16)value;
		}
	}

	[TemplateHiddenConfigItem(ManagedRecord.TemplateType.PIMHardware)]
	public unsafe UInt32 PublicRemotePortTCP
	{
		get
		{
			return (UInt32)_lanSettings->PublicRemotePortTCP;
		}
		set
		{
			_lanSettings->PublicRemotePortTCP = (UInt16)value;
		}
	}

	[TemplateHiddenConfigItem(ManagedRecord.TemplateType.PIMHardware)]
	public unsafe UInt32 PublicRemotePortTLS
	{
		get
		{
			return (UInt32)_lanSettings->PublicRemotePortTLS;
		}
		set
		{
			_lanSettings->PublicRemotePortTLS = (UInt16)value;
		}
	}

	[TemplateHiddenConfigItem(ManagedRecord.TemplateType.PIMHardware)]
	public unsafe Boolean RunOnFailure
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return (_lanSettings->RunOnFailure == true) ? true : false;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			_lanSettings->RunOnFailure = value;
		}
	}

	[TemplateHiddenConfigItem(ManagedRecord.TemplateType.PIMHardware)]
	public unsafe Boolean Lan2OnPort8
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return (_lanSettings->Lan2OnPort8 == true) ? true : false;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			_lanSettings->Lan2OnPort8 = value;
		}
	}

	[TemplateHiddenConfigItem(ManagedRecord.TemplateType.PIMHardware)]
	public unsafe UInt32 STUNPort
	{
		get
		{
			return (UInt32)_lanSettings->STUNPort;
		}
		set
		{
			_lanSettings->STUNPort = (UInt16)value;
		}
	}

	public unsafe Boolean DHCPGaldeviaOnly
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return (_lanSettings->DHCPGaldeviaOnly == true) ? true : false;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			_lanSettings->DHCPGaldeviaOnly = value;
		}
	}

    public unsafe UInt32 HntEnable
    {
        get
        {
            // Stored code 1 reads as HNT_ENABLE_UDP and 3 as HNT_ENABLE_TCP. Any other stored
            // number, including 0 and 2, reads as HNT_ENABLE_DISABLED.
            if (_lanSettings->HntEnable == 1)
                return (UInt32)HntEnableEnum.HNT_ENABLE_UDP;
            else if (_lanSettings->HntEnable == 3)
				return (UInt32)HntEnableEnum.HNT_ENABLE_TCP;
            else
                return (UInt32)HntEnableEnum.HNT_ENABLE_DISABLED;
        }
        set
        {
            // Clearing to 0 first means any value other than UDP or TCP, whether
            // HNT_ENABLE_DISABLED or an undefined number, ends up stored as 0.
            _lanSettings->HntEnable = 0;
            if ((HntEnableEnum)value == HntEnableEnum.HNT_ENABLE_UDP)
                _lanSettings->HntEnable = 1;
            else if ((HntEnableEnum)value == HntEnableEnum.HNT_ENABLE_TCP) 
                _lanSettings->HntEnable = 3;
        }
    }

	public unsafe Boolean HntSendInitialPacket
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return (_lanSettings->HntSendInitialPacket == true) ? true : false;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			_lanSettings->HntSendInitialPacket = value;
		}
	}

    public unsafe UInt16 HntSendPeriodicPackets
    {
        get
        {
            return _lanSettings->HntSendPeriodicPackets;
        }
        set
        {
            _lanSettings->HntSendPeriodicPackets = value;
        }
    }

    /// <summary>
    /// True only when Connectivity is not OpenInternet and one more condition holds: a STUN server
    /// is configured (a non-zero IP, or an FQDN whose first character is not null), or a non-zero
    /// public address differs from the LAN address. Both raw fields share the stored byte order, so
    /// they compare directly. For example, SymmetricNAT with no STUN server and a public address
    /// equal to the LAN address gives false.
    /// </summary>
    public Boolean IsBehindFirewall
    {
     [return: MarshalAs(UnmanagedType.U1)]
     get
     {
       Boolean v = false;
       unsafe
       {
         if (this._lanSettings->Connectivity != (int)FirewallType.OpenInternet)
         {
           if (this._lanSettings->StunServerIPAddr != 0 || this._lanSettings->StunServerFqdn[0] != 0)
           {
               v = true;
           }
           else if (this._lanSettings->PublicIPAddr != 0 && this._lanSettings->PublicIPAddr != this._lanSettings->IPAddress)
           {
               v = true;
           }
         }
       }
       return v;
     }
    }
	/// <summary>
	/// Builds the header for ToSingleBarString_v5onwards: 27 names whose indices 0 to 26 match that
	/// method's fields. They are joined by delimiter with none after the last. The LAN address,
	/// mask, translation address, firewall profile, RIP, NAT and DHCP address count are not part of
	/// it.
	/// </summary>
	public static String ParameterNames(String delimiter)
	{
		String val;

        val = "";

        // 0
        val += "Qos" + delimiter;
        // 1
        val += "QosRTP" + delimiter;
        // 2
        val += "QosVControl" + delimiter;
        // 3
        val += "QosExpedited" + delimiter;
        // 4
        val += "QosStandard" + delimiter;

        // 5
        val += "IsDHCPModeAutomatic" + delimiter;
        // 6
        val += "IsDHCPModeServer" + delimiter;
        // 7
        val += "IsDHCPModeDisabled" + delimiter;
        // 8
        val += "IsDHCPModeDialIn" + delimiter;
        // 9
        val += "IsDHCPModeClient" + delimiter;

		// 10
		val += "StunServerIPAddr" + delimiter;
		// 11
		val += "Connectivity" + delimiter;
		// 12
		val += "RefreshTime" + delimiter;
		// 13
		val += "PublicIPAddr" + delimiter;
		// 14
		val += "PublicPort" + delimiter;
		// 15
		val += "RunOnFailure" + delimiter;
		// 16
		val += "STUNPort" + delimiter;
		// 17
		val += "DHCPGaldeviaOnly" + delimiter;

		// 18
		val += "HntEnable" + delimiter;
		// 19
		val += "HntSendInitialPacket" + delimiter;
		// 20
		val += "HntSendPeriodicPackets" + delimiter;

		// 21
		val += "PublicPortTCP" + delimiter;
		// 22
		val += "PublicPortTLS" + delimiter;
		// 23
		val += "PublicRemotePortUDP" + delimiter;
		// 24
		val += "PublicRemotePortTCP" + delimiter;
		// 25
		val += "PublicRemotePortTLS" + delimiter;

		// 26
		val += "StunServerFqdn";

		return val;
	}

	/// <summary>
	/// Produces one record in ParameterNames order, separated by | with no trailing separator.
	/// Booleans come from Boolean.ToString, so they read True or False, unlike the lower-case
	/// values ToXml writes. Items 5 to 9 repeat the IsDHCPMode tests, so Automatic shows True in
	/// both 5 and 6. Item 18 maps the stored HntEnable code the way the HntEnable getter does.
	/// </summary>
	public unsafe String ToSingleBarString_v5onwards()
    {
        String record = "";
        String itemDelimiter = "|";

        record = "";

        // 0
        record += (_lanSettings->QoS == true).ToString() + itemDelimiter;
        // 1
        record += _lanSettings->QosRtp.ToString() + itemDelimiter;
        // 2
        record += _lanSettings->QosVControl.ToString() + itemDelimiter;
        // 3
        record += _lanSettings->QosExedited.ToString() + itemDelimiter;
        // 4
        record += _lanSettings->QosStandard.ToString() + itemDelimiter;

        // 5
        record += (_lanSettings->DHCPmode == (int)DHCPModeEnum.DHCP_Automatic).ToString() + itemDelimiter;
        // 6
        record += ((_lanSettings->DHCPmode != (int)DHCPModeEnum.DHCP_Disabled) &&
				  (_lanSettings->DHCPmode != (int)DHCPModeEnum.DHCP_DialIn) &&
				  (_lanSettings->DHCPmode != (int)DHCPModeEnum.DHCP_Client)).ToString() + itemDelimiter;
        // 7
        record += (_lanSettings->DHCPmode == (int)DHCPModeEnum.DHCP_Disabled).ToString() + itemDelimiter;
        // 8
        record += (_lanSettings->DHCPmode == (int)DHCPModeEnum.DHCP_DialIn).ToString() + itemDelimiter;
        // 9
        record += (_lanSettings->DHCPmode == (int)DHCPModeEnum.DHCP_Client).ToString() + itemDelimiter;
		
		// 10
		record += StunServerIPAddr.ToString() + itemDelimiter;
		// 11
		record += ((GenericEnumClass<FirewallType>)Connectivity).ToString() + itemDelimiter;
		// 12
		record += _lanSettings->RefreshTime.ToString() + itemDelimiter;
		// 13
		record += PublicIPAddr.ToString() + itemDelimiter;
		// 14
		record += _lanSettings->PublicPort.ToString() + itemDelimiter;
		// 15
		record += (_lanSettings->RunOnFailure == true).ToString() + itemDelimiter;
		// 16
		record += _lanSettings->STUNPort.ToString() + itemDelimiter;
		// 17
		record += (_lanSettings->DHCPGaldeviaOnly == true).ToString() + itemDelimiter;
		// 18
		record += (_lanSettings->HntEnable == 1) ? ((UInt32)HntEnableEnum.HNT_ENABLE_UDP).ToString() : ((_lanSettings->HntEnable == 3) ? ((UInt32)HntEnableEnum.HNT_ENABLE_TCP).ToString() : ((UInt32)HntEnableEnum.HNT_ENABLE_DISABLED).ToString());
		// The separator is appended as its own statement because + binds more tightly than ?:.
		// Appended inside the expression above, it would attach only to the last branch.
		record += itemDelimiter;
		// 19
		record += (_lanSettings->HntSendInitialPacket == true).ToString() + itemDelimiter;
		// 20
		record += _lanSettings->HntSendPeriodicPackets.ToString() + itemDelimiter;

		// 21
		record += _lanSettings->PublicPortTCP.ToString() + itemDelimiter;
		// 22
		record += _lanSettings->PublicPortTLS.ToString() + itemDelimiter;
		// 23
		record += _lanSettings->PublicRemotePortUDP.ToString() + itemDelimiter;
		// 24
		record += _lanSettings->PublicRemotePortTCP.ToString() + itemDelimiter;
		// 25
		record += _lanSettings->PublicRemotePortTLS.ToString() + itemDelimiter;

		// 26
		record += new String(_lanSettings->StunServerFqdn);

        return record;
    }

	/// <summary>
	/// Writes the settings as child elements at the writer's current position. The topology
	/// discovery values go inside a NetworkTopologyDiscovery element, and each DHCP pool writes
	/// itself inside a DHCPPools element. Where two names are passed, the second is the element
	/// name FromXml reads back, for example EnableNAT for NatEnabled.
	/// </summary>
	public unsafe void ToXml(ManagedXMLWriter writer)
    {
        // The writer's current object is saved and this instance is set for the duration. It is
        // restored at the end, so the caller's object is back in place afterwards.
        Object savedObject = writer.GetObject();
        writer.SetObject(this);
        writer.WriteElement("IPAddress", IPAddress.ToString());
        writer.WriteElement("IPMask", IPMask.ToString());
        writer.WriteElement("PrimaryTranslationIPAddr", "PrimaryTranslationIPAddress", PrimaryTranslationIPAddr.ToString());
        String val = new String(_lanSettings->FirewallProfile);
        writer.WriteElement("FirewallProfile", val);

        RIPModeInfo modeInfo = new RIPModeInfo((RIPModeEnum)_lanSettings->RipMode);
        writer.WriteElement("RipMode", "RIPMode", modeInfo.Mode.ToString());

        Boolean tempVal = (_lanSettings->NATforH323 == true) ? true : false;
        // Booleans are lowercased to true or false here; FromXml parses them with
        // Convert.ToBoolean, which accepts either case.
        writer.WriteElement("NatEnabled", "EnableNAT", tempVal.ToString().ToLower());
        UInt32 temp;
        temp = (UInt32)_lanSettings->DHCPAddressNumber;
        writer.WriteElement("DHCPAddressNumber", "NumberOfDHCPAddresses", temp.ToString());
        // DHCPmode and Connectivity are written as their Native text, which FromXml maps back
        // through GenericEnumClass.FromEnumString.
        writer.WriteElement("DHCPmode", DHCPmode.Native.ToString());
		// *****************  Network Topology Discovery Data **********************
		writer.WriteStartElement("NetworkTopologyDiscovery");		
		writer.WriteElement("StunServerIPAddr", "StunServerIPAddress", StunServerIPAddr.ToString());
		val = Connectivity.Native.ToString();
		writer.WriteElement("Connectivity", val);
		temp = (UInt32)_lanSettings->RefreshTime;
		writer.WriteElement("RefreshTime", temp.ToString());
		writer.WriteElement("PublicIPAddr", "PublicIPAddress", PublicIPAddr.ToString());
		temp = _lanSettings->PublicPort;
		writer.WriteElement("PublicPort", temp.ToString());
		tempVal = (_lanSettings->RunOnFailure == true) ? true : false;
		writer.WriteElement("RunOnFailure", tempVal.ToString().ToLower());
		temp = _lanSettings->STUNPort;
		writer.WriteElement("STUNPort", temp.ToString().ToLower());		
		temp = _lanSettings->PublicPortTCP;
		writer.WriteElement("PublicPortTCP", temp.ToString());
		temp = _lanSettings->PublicPortTLS;
		writer.WriteElement("PublicPortTLS", temp.ToString());
		temp = _lanSettings->PublicRemotePortUDP;
		writer.WriteElement("PublicRemotePortUDP", temp.ToString());
		temp = _lanSettings->PublicRemotePortTCP;
		writer.WriteElement("PublicRemotePortTCP", temp.ToString());
		temp = _lanSettings->PublicRemotePortTLS;
		writer.WriteElement("PublicRemotePortTLS", temp.ToString());
		val = new String(_lanSettings->StunServerFqdn);
		writer.WriteElement("StunServerFqdn", val);
		// Closes NetworkTopologyDiscovery before the sibling elements that follow. FromXml reads
		// the values above by paths under that element and reads DHCPGaldeviaOnly directly under
		// the node.
		writer.WriteEndElement();	
		// *****************  EOF: Network Topology Discovery Data **********************

		tempVal = (_lanSettings->DHCPGaldeviaOnly == true) ? true : false;
		writer.WriteElement("DHCPGaldeviaOnly", tempVal.ToString().ToLower());
        writer.WriteStartElement("DHCPPools");

        // Each pool in DHCPPools writes its own element inside DHCPPools; FromXml reads them back
        // from DHCPPools/DHCPPool.
        System.Collections.IEnumerator enumerator = DHCPPools.GetEnumerator();
        while (enumerator.MoveNext())
        {
            ((ManagedDHCPAddressPool)enumerator.Current).ToXml(writer);
        }

        writer.WriteEndElement();

        writer.SetObject(savedObject);
    }

	/// <summary>
	/// Reads each setting from the node and writes it straight into the native structure. Each
	/// lookup receives the field's current value as text along with the element name, and the
	/// returned text is parsed back into the field type. bMerge is only passed on to each DHCP
	/// pool. A null node changes nothing. A parse failure throws partway through, and fields
	/// assigned before it keep their new values.
	/// </summary>
	public unsafe void FromXml(System.Xml.XmlNode node, Boolean bMerge)
    {
        if (node == null)
        {
            return;
        }
        XmlNodeConfigReader reader = new XmlNodeConfigReader(node);
        
		// The address element is read as IPAddress, the name ToXml writes it under.
		String tempStr = reader.SelectXmlElementValue(this.IPAddress.ToString(), "IPAddress");
        IPAddress address = ManagedAssistant.StringToIPAddress(tempStr);
        // Same conversion as the IPAddress setter, written directly to the field.
        _lanSettings->IPAddress = (UInt32)IPAddress.HostToNetworkOrder((int)address.Address);

		tempStr = reader.SelectXmlElementValue(this.IPMask.ToString(), "IPMask");
        System.Net.IPAddress ipMask = ManagedAssistant.StringToIPAddress(tempStr);
        _lanSettings->IPMask = (UInt32)System.Net.IPAddress.HostToNetworkOrder((int)ipMask.Address);

		tempStr = reader.SelectXmlElementValue(this.PrimaryTranslationIPAddr.ToString(), "PrimaryTranslationIPAddress");
        System.Net.IPAddress primaryTranslationIPAddr = ManagedAssistant.StringToIPAddress(tempStr);
        _lanSettings->PrimaryTranslationIPAddr = (UInt32)System.Net.IPAddress.HostToNetworkOrder((int)primaryTranslationIPAddr.Address);

        String OldVal = new String(_lanSettings->FirewallProfile);
        String val = reader.SelectXmlElementValue(OldVal, "FirewallProfile");
        ManagedAssistant.CopyManagedString(_lanSettings->FirewallProfile, val, 16);

        RIPModeInfo modeInfo = new RIPModeInfo((RIPModeEnum)_lanSettings->RipMode);
        String tempVal = reader.SelectXmlElementValue(modeInfo.Mode.ToString(), "RIPMode");
        // This Enum.Parse overload is case-sensitive and throws ArgumentException on a name that
        // is not a RIPModeEnum member. Numeric text is also accepted and stored unchecked.
        RIPModeInfo ripModeInfo = new RIPModeInfo((RIPModeEnum)System.Enum.Parse(typeof(RIPModeEnum), tempVal));
        _lanSettings->RipMode = (int)ripModeInfo.Mode;

        tempVal = ((_lanSettings->NATforH323 == true) ? true : false).ToString();
        tempVal = reader.SelectXmlElementValue(tempVal, "EnableNAT");
        // Convert.ToBoolean accepts True or true in any case but throws FormatException on other
        // text such as 1 or yes.
        _lanSettings->NATforH323 = System.Convert.ToBoolean(tempVal);

        UInt32 temp;
        temp = (UInt32)_lanSettings->DHCPAddressNumber;
        // Convert.ToUInt32 throws on negative or non-numeric text. Values above Int32.MaxValue
        // become negative ints through the cast below.
        temp = System.Convert.ToUInt32(reader.SelectXmlElementValue(temp.ToString(), "NumberOfDHCPAddresses"));
        _lanSettings->DHCPAddressNumber = (int)temp;

		tempVal = DHCPmode.Native.ToString();
		tempVal = reader.SelectXmlElementValue(tempVal, "DHCPmode");
		DHCPModeInfo dhcpModeInfo = new DHCPModeInfo();
		DHCPModeInfo thisdhcpModeInfo = DHCPmode;
		// The DHCPmode element's text is mapped through GenericEnumClass.FromEnumString, the
		// counterpart of the Native text ToXml writes.
		dhcpModeInfo.SetValue(GenericEnumClass<DHCPModeEnum>.FromEnumString(tempVal));
		_lanSettings->DHCPmode = (int)(DHCPModeEnum)(dhcpModeInfo.Value);

		// Network Topology Discovery Data
		UInt32 stunIPAddr = (UInt32)System.Net.IPAddress.HostToNetworkOrder((int)ManagedAssistant.StringToIPAddress(reader.SelectXmlElementValue(StunServerIPAddr.ToString(), "NetworkTopologyDiscovery/StunServerIPAddress")).Address);
		// The STUN address is read, converted to the stored byte order and assigned in one
		// expression, the same way as IPAddress above.
		_lanSettings->StunServerIPAddr = stunIPAddr;

		tempVal = Connectivity.Native.ToString();
		tempVal = reader.SelectXmlElementValue(tempVal, "NetworkTopologyDiscovery/Connectivity");
		ManagedFirewallType managedFirewallType = new ManagedFirewallType();
		ManagedFirewallType thisFirewallType = Connectivity;
		managedFirewallType.SetValue(GenericEnumClass<FirewallType>.FromEnumString(tempVal));
		_lanSettings->Connectivity = (int)(FirewallType)(managedFirewallType.Value);

		temp = (UInt32)_lanSettings->RefreshTime;
		UInt32 refreshTime;
		// RefreshTime is parsed as UInt64 and then narrowed by casts, so 4294967296 becomes 0 and
		// 4294967295 is stored as -1.
		refreshTime = (UInt32)System.Convert.ToUInt64(reader.SelectXmlElementValue(temp.ToString(), "NetworkTopologyDiscovery/RefreshTime"));
		_lanSettings->RefreshTime = (int)refreshTime;

		UInt32 publicIPAddr = (UInt32)System.Net.IPAddress.HostToNetworkOrder((int)ManagedAssistant.StringToIPAddress(reader.SelectXmlElementValue(PublicIPAddr.ToString(), "NetworkTopologyDiscovery/PublicIPAddress")).Address);
		_lanSettings->PublicIPAddr = publicIPAddr;

		temp = _lanSettings->PublicPort;
		UInt32 publicPort;
		// Ports are parsed as Int32 and narrowed to UInt16, so text 70000 is stored as 4464 and -1
		// as 65535. The other port fields below follow the same pattern.
		publicPort = (UInt32)System.Convert.ToInt32(reader.SelectXmlElementValue(temp.ToString(), "NetworkTopologyDiscovery/PublicPort"));
		_lanSettings->PublicPort = (UInt16)publicPort;

		tempVal = ((_lanSettings->RunOnFailure == true) ? true : false).ToString();
		tempVal = reader.SelectXmlElementValue(tempVal, "NetworkTopologyDiscovery/RunOnFailure");
		_lanSettings->RunOnFailure = System.Convert.ToBoolean(tempVal);

		temp = _lanSettings->STUNPort;
		UInt32 STUNPort;
		STUNPort = (UInt32)System.Convert.ToInt32(reader.SelectXmlElementValue(temp.ToString(), "NetworkTopologyDiscovery/STUNPort"));
		_lanSettings->STUNPort = (UInt16)STUNPort;

		temp = _lanSettings->PublicPortTCP;
		UInt32 publicPortTCP;
		publicPortTCP = (UInt32)System.Convert.ToInt32(reader.SelectXmlElementValue(temp.ToString(), "NetworkTopologyDiscovery/PublicPortTCP"));
		_lanSettings->PublicPortTCP = (UInt16)publicPortTCP;

		temp = _lanSettings->PublicPortTLS;
		UInt32 publicPortTLS;
		publicPortTLS = (UInt32)System.Convert.ToInt32(reader.SelectXmlElementValue(temp.ToString(), "NetworkTopologyDiscovery/PublicPortTLS"));
		_lanSettings->PublicPortTLS = (UInt16)publicPortTLS;

		temp = _lanSettings->PublicRemotePortUDP;
		UInt32 publicRemotePortUDP;
		publicRemotePortUDP = (UInt32)System.Convert.ToInt32(reader.SelectXmlElementValue(temp.ToString(), "NetworkTopologyDiscovery/PublicRemotePortUDP"));
		_lanSettings->PublicRemotePortUDP = (UInt16)publicRemotePortUDP;

		temp = _lanSettings->PublicRemotePortTCP;
		UInt32 publicRemotePortTCP;
		publicRemotePortTCP = (UInt32)System.Convert.ToInt32(reader.SelectXmlElementValue(temp.ToString(), "NetworkTopologyDiscovery/PublicRemotePortTCP"));
		_lanSettings->PublicRemotePortTCP = (UInt16)publicRemotePortTCP;

		temp = _lanSettings->PublicRemotePortTLS;
		UInt32 publicRemotePortTLS;
		publicRemotePortTLS = (UInt32)System.Convert.ToInt32(reader.SelectXmlElementValue(temp.ToString(), "NetworkTopologyDiscovery/PublicRemotePortTLS"));
		_lanSettings->PublicRemotePortTLS = (UInt16)publicRemotePortTLS;

		val = new String(_lanSettings->StunServerFqdn);
		val = reader.SelectXmlElementValue(val, "NetworkTopologyDiscovery/StunServerFqdn");
		// The FQDN is copied with the same 256 length argument the StunServerFqdn setter uses.
		ManagedAssistant.CopyManagedString(_lanSettings->StunServerFqdn, val, 256);
		
		tempVal = ((_lanSettings->DHCPGaldeviaOnly == true) ? true : false).ToString();
		tempVal = reader.SelectXmlElementValue(tempVal, "DHCPGaldeviaOnly");
		_lanSettings->DHCPGaldeviaOnly = Convert.ToBoolean(tempVal);

        // SelectNodes returns an empty list when no pools are present, so DHCPPools is then
        // replaced by an empty list rather than kept.
        System.Xml.XmlNodeList nodes = node.SelectNodes("DHCPPools/DHCPPool");
        ArrayList newDHCPPools = new ArrayList();  
        foreach (System.Xml.XmlNode child in nodes)
        {
            ManagedDHCPAddressPool childRecord = new ManagedDHCPAddressPool();
            childRecord.FromXml(child, bMerge);
            newDHCPPools.Add(childRecord);
        }
        // The pool list is replaced as a whole, only after every child has been read, so an
        // exception in a child leaves the previous list in place.
        DHCPPools = newDHCPPools;
    }

    /// <summary>
    /// Serializes DHCPPools as each pool's delimited text followed by the list separator, the last
    /// pool included: two pools give text, separator, text, separator. An empty list gives an empty
    /// string. ReadDHCPPoolList reverses this.
    /// </summary>
    public String WriteDHCPPoolList()
    {
        String result = "";
        ManagedDHCPAddressPool tmpDHCPPool;

        ArrayList tmpDHCPPools = DHCPPools;

        if (tmpDHCPPools.Count > 0)
        {
            for (int i = 0; i < tmpDHCPPools.Count; i++)
            {
                tmpDHCPPool = (ManagedDHCPAddressPool)tmpDHCPPools[i];
                // Within a pool, fields are joined by listItemDelimiter; pools themselves are
                // split on listItemSeparator, so the two markers must differ for the text to read
                // back.
                result += tmpDHCPPool.WriteDelimitedText(ManagedRecord.listItemDelimiter);
                result += ManagedRecord.listItemSeparator;
            }
        }

        return result;
    }

    /// <summary>
    /// Rebuilds DHCPPools from text in the WriteDHCPPoolList format; a null value yields an empty
    /// list.
    /// </summary>
    public void ReadDHCPPoolList(String value)
    {
        ManagedDHCPAddressPool tmpDHCPPool;
        String[] records;
        ArrayList tmpArr = new ArrayList();
        int i = 0;

        if (value != null)
        {
            Char[] chArr = new Char[1];
            // Split needs a single char here; if listItemSeparator is a string, Convert.ToChar
            // requires it to be exactly one character long.
            chArr[0] = Convert.ToChar(ManagedRecord.listItemSeparator);
            records = value.Split(chArr);
            for (i = 0; i < records.Length; i++)
            {
                // Skipping empty pieces drops the empty last piece left by the trailing separator,
                // and any empty piece from doubled separators.
                if ((records[i] != null) && (records[i].Length > 0))
                {
                    tmpDHCPPool = new ManagedDHCPAddressPool();
                    tmpDHCPPool.ReadDelimitedText(records[i], ManagedRecord.listItemDelimiter);
                    tmpArr.Add(tmpDHCPPool);
                }
            }
        }

        // The list is replaced even when value is null or holds no records, so previous pools are
        // discarded.
        DHCPPools = tmpArr;
    }
}
