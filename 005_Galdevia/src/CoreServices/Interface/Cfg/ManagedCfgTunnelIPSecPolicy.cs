/*
 * Wraps one native IPSec tunnel policy record, reached through an unsafe pointer, and exposes each
 * of its fields as a managed property that reads or writes the native memory directly on every
 * access. Address fields are byte-swapped on each get and set, and enum fields are wrapped in
 * fresh Info objects. ToXml serializes the record through these properties, Validate checks one
 * named property at a time and returns a list of findings, and ParameterNames builds a delimited
 * list of column names. The pointer given to the constructor must stay valid for as long as this
 * object is used.
 */
using System;
using System.Collections;
using System.Xml;
using System.Net;
using System.Runtime.InteropServices;

namespace CoreServices.Interface.Cfg {
	public partial class ManagedCfgTunnelIPSecPolicy : ManagedCfgTunnel {
		/// <summary>
		/// One validator instance per property, each created once in the constructor; being
		/// readonly, they can be assigned only there.
		/// </summary>
		private readonly RemoteIPAddressValidator2v1		null_RemoteIPAddress;
		private readonly RemoteIPMaskValidator2v1		null_RemoteIPMask;
		private readonly RemoteEndpointIPAddressValidator2v1	null_RemoteEndpointIPAddress;
		private readonly LocalIPAddressValidator2v1		null_LocalIPAddress;
		private readonly LocalIPMaskValidator2v1			null_LocalIPMask;
		private readonly LocalEndpointIPAddressValidator2v1	null_LocalEndpointIPAddress;
		private readonly EncryptionValidator9v1			null_Encryption;
		private readonly AuthenticationValidator9v1		null_Authentication;
		private readonly IPSecEncryptionValidator9v1		null_IPSecEncryption;
		private readonly IPSecAuthenticationValidator9v1	null_IPSecAuthentication;

		/// <summary>
		/// Every property, ToXml and ToString dereference this pointer without a null check, so it
		/// has to point at a live record before any member is touched.
		/// </summary>
		unsafe CfgIPSecPolicy* _cfgIPSecPolicy;

		unsafe public ManagedCfgTunnelIPSecPolicy(ManagedCfgSystem objectsManagedSystem, CfgIPSecPolicy* _ipsecPolicy) : base(objectsManagedSystem, ManagedRecordType.mRecordIPSecPolicy, (ConfigObj*)_ipsecPolicy) {
			// The flag is set only after every validator is built, so if any constructor call
			// throws, the finally block disposes this object before the exception escapes.
			bool success = false;
			try {
				_cfgIPSecPolicy = _ipsecPolicy;
				null_RemoteIPAddress = new RemoteIPAddressValidator2v1();
				null_RemoteIPMask = new RemoteIPMaskValidator2v1();
				null_RemoteEndpointIPAddress = new RemoteEndpointIPAddressValidator2v1();
				null_LocalIPAddress = new LocalIPAddressValidator2v1();
				null_LocalIPMask = new LocalIPMaskValidator2v1();
				null_LocalEndpointIPAddress = new LocalEndpointIPAddressValidator2v1();
				null_Encryption = new EncryptionValidator9v1();
				null_Authentication = new AuthenticationValidator9v1();
				null_IPSecEncryption = new IPSecEncryptionValidator9v1();
				null_IPSecAuthentication = new IPSecAuthenticationValidator9v1();
				success = true;
			}
			finally {
				if (!success) {
					Dispose(true);
				}
			}
		}

		unsafe public override void ToXml(ManagedXMLWriter writer)
		{
			// Elements are written in a fixed order, with the GUID as an attribute of the
			// TunnelIPSecPolicy element and every other field as a child element.
			writer.WriteStartElement("TunnelIPSecPolicy");

			writer.WriteAttribute("GUID",ManagedAssistant.GuidAsString(_cfgIPSecPolicy->guid));

			// new string over a char pointer reads up to the first null character, so the native
			// name buffer must be null-terminated.
			writer.WriteElement("Name",new string(_cfgIPSecPolicy->name));

			writer.WriteElement("LocalIPAddress",LocalIPAddress.ToString());
			writer.WriteElement("LocalIPMask",LocalIPMask.ToString());
			writer.WriteElement("LocalEndpointIPAddress",LocalEndpointIPAddress.ToString());
			writer.WriteElement("RemoteIPAddress",RemoteIPAddress.ToString());
			writer.WriteElement("RemoteIPMask",RemoteIPMask.ToString());
			writer.WriteElement("RemoteEndpointIPAddress",RemoteEndpointIPAddress.ToString());

			// The shared secret is written into the XML as plain element text, exactly as it is
			// held in the native buffer.
			writer.WriteElement("SharedSecret",new string(_cfgIPSecPolicy->sharedSecret));

			// Enum fields are written through Native.ToString(), which gives the member name for a
			// defined value and the number otherwise.
			writer.WriteElement("ExchangeType",ExchangeType.Native.ToString());
			writer.WriteElement("Encryption",Encryption.Native.ToString());
			writer.WriteElement("Authentication",Authentication.Native.ToString());
			writer.WriteElement("DHGroup",DHGroup.Native.ToString());
			writer.WriteElement("LifeType",LifeType.Native.ToString());

			// Life and IPSecLife are written as raw unsigned numbers with no unit conversion.
			writer.WriteElement("Life",_cfgIPSecPolicy->life.ToString());

			writer.WriteElement("IPSecProtocol",IPSecProtocol.Native.ToString());
			writer.WriteElement("IPSecEncryption",IPSecEncryption.Native.ToString());
			writer.WriteElement("IPSecAuthentication",IPSecAuthentication.Native.ToString());
			writer.WriteElement("IPsecDHGroup",IPsecDHGroup.Native.ToString());
			writer.WriteElement("IPSecLifeType",IPSecLifeType.Native.ToString());

			// uint
			writer.WriteElement("IPSecLife",_cfgIPSecPolicy->ipSecLife.ToString());

			// Any nonzero native pfs value becomes true, and ToLower turns "True" into "true" so
			// the XML holds a lowercase boolean.
			writer.WriteElement("PFS",Convert.ToBoolean(_cfgIPSecPolicy->pfs).ToString().ToLower());

			writer.WriteEndElement();
		}

		/// <summary>
		/// The body is empty, so node and bMerge are ignored and calling this leaves the native
		/// record unchanged.
		/// </summary>
		unsafe public override void FromXml(XmlNode node,[MarshalAs(UnmanagedType.U1)] bool bMerge) {
		}

		/// <summary>
		/// Returns an empty list when the field is skipped; otherwise the base class results come
		/// first, then at most one branch below adds more, and a property name that matches no
		/// branch gets only the base results.
		/// </summary>
		unsafe public override System.Collections.ArrayList Validate(string propertyName) {
			if ( SkipFieldValidation(propertyName) == true )
				return new ArrayList();

			ArrayList errors = new ArrayList();

			errors.AddRange(base.Validate(propertyName));

			if(propertyName == "LocalEndpointIPAddress")
				errors.AddRange(ValidationHelpers.ValidateIPAddress(this, propertyName, this.LocalEndpointIPAddress.ToString(), false));
			else if(propertyName == "LocalIPMask")
				errors.AddRange(ValidationHelpers.ValidateNetmaskAddress(this, propertyName, this.LocalIPMask.ToString(), this.LocalIPAddress));
			else if(propertyName == "LocalIPAddress")
				errors.AddRange(ValidationHelpers.ValidateIPAddress(this, propertyName, this.LocalIPAddress.ToString(), false));
			else if(propertyName == "RemoteEndpointIPAddress") {
				if(this.RemoteEndpointIPAddress.Equals(IPAddress.Any) == true) {
					// Findings are tagged with the system key, the mRecordTunnel record type, this
					// object's key and the property name.
					errors.Add(new ValidationErrorInfo(ObjectsManagedSystem().GetKey(),
						ManagedRecordType.mRecordTunnel, ValidationErrorType.Warning,
						this.GetKey(), propertyName, ValidationException.ErrorMessage("NullSettingNotAllowed")));
				}
				errors.AddRange(ValidationHelpers.ValidateIPAddress(this, propertyName, this.RemoteEndpointIPAddress.ToString(), false));
			}
			else if(propertyName == "RemoteIPMask") {
				if(this.RemoteIPMask.Equals(IPAddress.Any) == true) {
					errors.Add(new ValidationErrorInfo(ObjectsManagedSystem().GetKey(),
						ManagedRecordType.mRecordTunnel, ValidationErrorType.Warning,
						this.GetKey(), propertyName, ValidationException.ErrorMessage("NullSettingNotAllowed")));
				}
				// The remote mask is checked against the current remote address, so changing
				// either one can change whether the other passes.
				errors.AddRange(ValidationHelpers.ValidateNetmaskAddress(this, propertyName, this.RemoteIPMask.ToString(), this.RemoteIPAddress));
			}
			else if(propertyName == "RemoteIPAddress") {
				if(this.RemoteIPAddress.Equals(IPAddress.Any) == true) {
					errors.Add(new ValidationErrorInfo(ObjectsManagedSystem().GetKey(),
						ManagedRecordType.mRecordTunnel, ValidationErrorType.Warning,
						this.GetKey(), propertyName, ValidationException.ErrorMessage("NullSettingNotAllowed")));
				}
				errors.AddRange(ValidationHelpers.ValidateIPAddress(this, propertyName, this.RemoteIPAddress.ToString(), false));
			}
			else if(propertyName == "Encryption") {
				// A warning is raised for every IKE cipher other than DES3_CBC; a DES3_CBC value
				// adds nothing to the list.
				if(!Encryption.Native.Equals(IKECipherType.DES3_CBC)) {
					errors.Add(new ValidationErrorInfo(
						ObjectsManagedSystem().GetKey(),
						ManagedRecordType.mRecordTunnel, ValidationErrorType.Warning,
						this.GetKey(), propertyName,
						ValidationException.ErrorMessage("IKE_WEAK_ENCR_SECURITY_Warning")));
				}
			} 
			else if(propertyName == "Authentication") {
				// A warning is raised for every IKE hash other than SHA.
				if(!Authentication.Native.Equals(IKEHashType.SHA)) {
					errors.Add(new ValidationErrorInfo(
						ObjectsManagedSystem().GetKey(),
						ManagedRecordType.mRecordTunnel, ValidationErrorType.Warning,
						this.GetKey(), propertyName,
						ValidationException.ErrorMessage("IKE_WEAK_AUTH_SECURITY_Warning")));
				}
			} 
			else if(propertyName == "IPSecEncryption") {
				// A warning is raised for every IPSec cipher other than DES3.
				if(!IPSecEncryption.Native.Equals(IPSecCipherType.DES3)) {
					errors.Add(new ValidationErrorInfo(
						ObjectsManagedSystem().GetKey(),
						ManagedRecordType.mRecordTunnel, ValidationErrorType.Warning,
						this.GetKey(), propertyName,
						ValidationException.ErrorMessage("IPSEC_WEAK_ENCR_SECURITY_Warning")));
				}
			} 
			else if(propertyName == "IPSecAuthentication") {
				// A warning is raised for every IPSec hash other than HMAC_SHA.
				if(!IPSecAuthentication.Native.Equals(IPSecHashType.HMAC_SHA)) {
					errors.Add(new ValidationErrorInfo(
						ObjectsManagedSystem().GetKey(),
						ManagedRecordType.mRecordTunnel, ValidationErrorType.Warning,
						this.GetKey(), propertyName,
						ValidationException.ErrorMessage("IPSEC_WEAK_AUTH_SECURITY_Warning")));
				}
			}

			return errors;
		}

		unsafe public String ManagedGUID {
			get {
				return ManagedAssistant.GuidAsString(_cfgIPSecPolicy->guid);
			}

			set {
				// The string is parsed into the native GUID field in place, so a get after a set
				// returns the value in the format GuidAsString produces.
				ManagedAssistant.CopyGuidFromString(_cfgIPSecPolicy->guid, value);
			}
		}

		unsafe public String Name {
			get {
				return new string(_cfgIPSecPolicy->name);
			}
			set {
			  // The copy into the native name buffer is passed a limit of 34, while the shared
			  // secret below uses 32.
			  ManagedAssistant.CopyManagedString(_cfgIPSecPolicy->name, value, 34);
			}
		}

		unsafe public IPAddress LocalIPAddress {
			get {
				// The stored value is byte-swapped through NetworkToHostOrder, then widened
				// through uint to long so that addresses with the top bit set stay positive; for
				// example 0xC0A8010A is negative as an int, and IPAddress(long) would reject it.
				return new IPAddress((long) (uint) IPAddress.NetworkToHostOrder((int)_cfgIPSecPolicy->localIPAddress));
			}

			set {
				// IPAddress.Address exists only for IPv4 and throws for an IPv6 value; the setter
				// applies the same swap as the getter, so setting and then getting returns the
				// same address.
				_cfgIPSecPolicy->localIPAddress = (uint) IPAddress.HostToNetworkOrder((int)value.Address);
			}
		}

		unsafe public IPAddress LocalIPMask {
			get {
				return new IPAddress((long) (uint)IPAddress.NetworkToHostOrder((int)_cfgIPSecPolicy->localIPMask));
			}

			set {
				_cfgIPSecPolicy->localIPMask = (uint) IPAddress.HostToNetworkOrder((int)value.Address);
			}
		}

		unsafe public IPAddress LocalEndpointIPAddress {
			get {
				return new IPAddress((long) (uint)IPAddress.NetworkToHostOrder((int)_cfgIPSecPolicy->endPointIPAddress));
			}

			set {
				_cfgIPSecPolicy->endPointIPAddress = (uint) IPAddress.HostToNetworkOrder((int)value.Address);
			}
		}

		unsafe public IPAddress RemoteIPAddress {
			get {
				return new IPAddress((long) (uint)IPAddress.NetworkToHostOrder((int)_cfgIPSecPolicy->remoteIPAddress));
			}

			set {
				_cfgIPSecPolicy->remoteIPAddress = (uint) IPAddress.HostToNetworkOrder((int)value.Address);
			}
		}

		unsafe public IPAddress RemoteIPMask {
			get {
				return new IPAddress((long) (uint)IPAddress.NetworkToHostOrder((int)_cfgIPSecPolicy->remoteIPMask));
			}

			set {
				_cfgIPSecPolicy->remoteIPMask = (uint) IPAddress.HostToNetworkOrder((int)value.Address);
			}
		}

		unsafe public IPAddress RemoteEndpointIPAddress {
			get {
				return new IPAddress((long) (uint)IPAddress.NetworkToHostOrder((int)_cfgIPSecPolicy->remoteEndPointIPAddress));
			}

			set {
				_cfgIPSecPolicy->remoteEndPointIPAddress = (uint) IPAddress.HostToNetworkOrder((int)value.Address);
			}
		}

		unsafe public String SharedSecret {
			get {
				return new string(_cfgIPSecPolicy->sharedSecret);
			}

			set {
				ManagedAssistant.CopyManagedString(_cfgIPSecPolicy->sharedSecret, value, 32);
			}
		}
			   
		unsafe public IKEexchangeTypeInfo ExchangeType {
			get {
				// A new Info object is built on every get, so changing the returned object does
				// not reach the native record; the result must be assigned back through the
				// setter.
				IKEexchangeTypeInfo ret = new IKEexchangeTypeInfo();
				ret.SetValue((int)_cfgIPSecPolicy->exchangeType);
				return(ret);
			}

			set {
				// The Info value is cast straight to the native enum with no range check.
				_cfgIPSecPolicy->exchangeType	= (IKEexchangeType)value.Value;
			}
		}
			   
		unsafe public IKECipherTypeInfo Encryption {
			get {
				IKECipherTypeInfo ret = new IKECipherTypeInfo();
				ret.SetValue((int)_cfgIPSecPolicy->encryption);
				return(ret);
			}

			set {
				_cfgIPSecPolicy->encryption	= (IKECipherType)value.Value;
			}
		}
			   
		unsafe public IKEHashTypeInfo Authentication {
			get {
				IKEHashTypeInfo ret = new IKEHashTypeInfo();
				ret.SetValue((int)_cfgIPSecPolicy->authentication);
				return(ret);
			}

			set {
				_cfgIPSecPolicy->authentication	= (IKEHashType)value.Value;
			}
		}
   
		unsafe public DHGroupTypeInfo DHGroup {
			get {
				DHGroupTypeInfo ret = new DHGroupTypeInfo();
				ret.SetValue((int)_cfgIPSecPolicy->dhGroup);
				return(ret);
			}

			set {
				_cfgIPSecPolicy->dhGroup	= (DHGroupType)value.Value;
			}
		}
			   
		unsafe public LifeTypeInfo LifeType {
			get {
				LifeTypeInfo ret = new LifeTypeInfo();
				ret.SetValue((int)_cfgIPSecPolicy->lifeType);
				return(ret);
			}
			set {
				_cfgIPSecPolicy->lifeType	= (mLifeType)value.Value;
			}
		}
			   
		unsafe public uint Life {
			get {
				// Returned and stored unchanged, with no byte-order or unit conversion.
				return(_cfgIPSecPolicy->life);
			}
			set {
				_cfgIPSecPolicy->life = value;
			}
		}
			   
		unsafe public IPSecProtTypeInfo IPSecProtocol {
			get {
				IPSecProtTypeInfo ret = new IPSecProtTypeInfo();
				ret.SetValue((int)_cfgIPSecPolicy->ipSecProtocol);
				return(ret);
			}
			set {
				_cfgIPSecPolicy->ipSecProtocol	= (IPSecProtType)value.Value;
			}
		}
			   
		unsafe public IPSecCipherTypeInfo IPSecEncryption {
			get {
				IPSecCipherTypeInfo ret = new IPSecCipherTypeInfo();
				ret.SetValue((int)_cfgIPSecPolicy->ipSecEncryption);
				return(ret);
			}

			set {
				_cfgIPSecPolicy->ipSecEncryption = (IPSecCipherType)value.Value;
			}
		}
			   
		unsafe public IPSecHashTypeInfo IPSecAuthentication {
			get {
				IPSecHashTypeInfo ret = new IPSecHashTypeInfo();
				ret.SetValue((int)_cfgIPSecPolicy->ipSecAuthentication);
				return(ret);
			}
			set {
				_cfgIPSecPolicy->ipSecAuthentication = (IPSecHashType)value.Value;
			}
		}
			   
		unsafe public DHGroupTypeInfo IPsecDHGroup {
			get {
				DHGroupTypeInfo ret = new DHGroupTypeInfo();
				ret.SetValue((int)_cfgIPSecPolicy->ipSecDHGroup);
				return(ret);
			}

			set {
				_cfgIPSecPolicy->ipSecDHGroup		= (DHGroupType)value.Value;
			}
		}
			   
		unsafe public LifeTypeInfo IPSecLifeType {
			get {
				LifeTypeInfo ret = new LifeTypeInfo();
				ret.SetValue((int)_cfgIPSecPolicy->ipSecLifeType);
				return(ret);
			}
			set {
				_cfgIPSecPolicy->ipSecLifeType = (mLifeType)value.Value;
			}
		}
			   
		unsafe public uint IPSecLife {
			get {
				return(_cfgIPSecPolicy->ipSecLife);
			}
			set {
				_cfgIPSecPolicy->ipSecLife = value;
			}
		}

		unsafe public bool PFS {
			// The U1 marshalling attributes represent the bool as one byte for callers that cross
			// into native code.
			[return:MarshalAs(UnmanagedType.U1)]
			get {
				// Convert.ToBoolean treats any nonzero native value as true.
				return Convert.ToBoolean(_cfgIPSecPolicy->pfs);
			}
			[param:MarshalAs(UnmanagedType.U1)]
			set {
				_cfgIPSecPolicy->pfs = value;
			}
		}

		/// <summary>
		/// Returns the same text as the Name getter, so lists and debug views show the policy name.
		/// </summary>
		unsafe public override string ToString() {
			return new string(_cfgIPSecPolicy->name);
		}

		/// <summary>
		/// Each name is followed by the delimiter except the last, so there is no trailing
		/// delimiter; with "," the result starts "IPSEC_Name,IPSEC_IPAddress," and ends
		/// ",IPSEC_Guid,IPSEC_Encryption". This order differs from the element order in ToXml.
		/// </summary>
		static public string ParameterNames(string delimiter) {
			string s = string.Empty;
			s += "IPSEC_Name"					+delimiter;
			s += "IPSEC_IPAddress"		+delimiter;
			s += "IPSEC_Mask"					+delimiter;
			s += "IPSEC_RemoteIPAddress"+delimiter;
			s += "IPSEC_RemoteMask"			+delimiter;
			s += "IPSEC_RemoteGateway"	+delimiter;
			s += "IPSEC_IKESharedSecret"+delimiter;
			s += "IPSEC_IKEEncryption"	+delimiter;
			s += "IPSEC_IKEAuthentication"+delimiter;
			s += "IPSEC_IKEDHGroup"+delimiter;
			s += "IPSEC_IKELifeType"+delimiter;
			s += "IPSEC_IKELife"+delimiter;
			s += "IPSEC_PFS"+delimiter;
			s += "IPSEC_Protocol"+delimiter;
			s += "IPSEC_Authentication"+delimiter;
			s += "IPSEC_DHGroup"+delimiter;
			s += "IPSEC_LifeType"+delimiter;
			s += "IPSEC_Life"+delimiter;
			s += "IPSEC_Guid"+delimiter;
			s += "IPSEC_Encryption";
			return(s);
		}
	}
}
