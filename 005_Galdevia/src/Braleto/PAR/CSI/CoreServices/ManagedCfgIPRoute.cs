using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Net;
using System.Xml;

namespace Braleto.PAR.CSI.CoreServices
{
    /// <summary>
    /// Expose the CfgIPRoute configuration object
    /// </summary>
    [RecordType( mRecordType.mRecordIPRoute )]
    [TemplateConfigItem(TemplateType.ABGSystem)]
    public unsafe partial class ManagedCfgIPRoute : ManagedRecord
    {
        #region Private Members
        /// <summary>
        /// Pointer to the native IP route record; every property and the XML methods read and write
        /// through it.
        /// </summary>
        private readonly IPAddrValidator2v1 null_IPAddr;
        private readonly IPMaskValidator2v1 null_IPMask;
        private readonly GatewayValidator2v1 null_Gateway;
        /// <summary>
        /// Pointer to the IP route data
        /// </summary>
        private CfgIPRoute* _cfgIPRoute;
        #endregion //Members

        #region Constructor

        /// <summary>
        /// ManagedCfgIPRoute - Default Constructor for the CfgIPRoute Object
        /// </summary>
        public ManagedCfgIPRoute( ManagedCfgSystem mSystem, CfgIPRoute* ipRoute ) :
            base( mSystem, ManagedRecordType.mRecordIPRoute, (ConfigObj*)ipRoute )
        {
            bool bError = false;
            try
            {
                // The flag is set only after the pointer is stored, so Dispose(true) runs only if
                // this assignment throws.
                _cfgIPRoute = ipRoute;
                null_IPAddr = new IPAddrValidator2v1();
                null_IPMask = new IPMaskValidator2v1();
                null_Gateway = new GatewayValidator2v1();
                bError = true;
            }
            finally
            {
                if( !bError )
                {
                    Dispose( true );
                }
            }
        }
        #endregion

        #region ManagedCfgIPRoute Methods

        /// <summary>
        /// Writes the route data into an XmlText buffer.
        /// <param name="writer">
        /// Buffer for Writing the Xml Text.
        /// </param>
        /// </summary>
        public override void ToXml( ManagedXMLWriter writer )
        {
            writer.WriteStartElement( "IPRoute" );

            writer.WriteAttribute( "GUID", ManagedAssistant.GuidAsString( &_cfgIPRoute->uiGUID ) );

            // IPAddr is the only element given a second name, "IPAddress", the same name FromXml
            // reads it back by.
            writer.WriteElement( "IPAddr", "IPAddress", IPAddr.ToString() );
            writer.WriteElement( "IPMask", IPMask.ToString() );
            writer.WriteElement( "Gateway", Gateway.ToString() );
            writer.WriteElement( "Destination", new String( _cfgIPRoute->wzDestination ) );
            writer.WriteElement( "Metric", _cfgIPRoute->iMetric.ToString() );
            // Any stored byte other than 'T' is treated as 'F', so the XML always holds true or
            // false.
            SByte proxyArp_idBool = ( _cfgIPRoute->byProxyARP == ( SByte )'T' ? ( SByte )'T' : ( ( SByte )'F' ) );
            Boolean proxyArp_value = proxyArp_idBool == ( SByte )'T' ? true : false;
            writer.WriteElement( "ProxyARP", proxyArp_value.ToString().ToLower() );
            writer.WriteEndElement();
        }

        /// <summary>
        /// Read the route data from an Xml node.
        /// </summary>
        /// <param name="node">
        /// Node holding the configuration data.
        /// </param>
        /// <param name="bMerge">
        /// True to keep the current GUID.
        /// </param>
        public override void FromXml( XmlNode node, [MarshalAs( UnmanagedType.U1 )] bool bMerge )
        {
            XmlNodeConfigReader reader = new XmlNodeConfigReader( node );
            // With bMerge true the current GUID is kept. Otherwise the GUID attribute replaces it,
            // and the current value is the fallback when the attribute is absent.
            if( !bMerge )
            {
                string GUID = ManagedAssistant.GuidAsString( &_cfgIPRoute->uiGUID );
                ManagedAssistant.CopyGuidFromString( &_cfgIPRoute->uiGUID, reader.SelectXmlAttributeValue( GUID, "GUID" ) );
            }

            //__IPAddr__________________________________________________________

            // Each element read passes the current value as the fallback, so a missing element
            // leaves that field as it was.
            String apiIPAddr = reader.SelectXmlElementValue( this.IPAddr.ToString(), "IPAddress" );
            // IPAddress.Parse throws on text that is not an address. Fields are written one by
            // one, so on a failure the fields already read stay changed.
            IPAddress sourceIPAddr_2 = IPAddress.Parse( apiIPAddr );
            _cfgIPRoute->uiIPAddr = IPAddress.HostToNetworkOrder( ( int )sourceIPAddr_2.Address );

            //__IPMask__________________________________________________________

            IPAddress sourceIPMask_2 = IPAddress.Parse( reader.SelectXmlElementValue( this.IPMask.ToString(), "IPMask" ) );
            _cfgIPRoute->uiIPMask = IPAddress.HostToNetworkOrder( ( int )sourceIPMask_2.Address );

            //__Gateway_________________________________________________________

            IPAddress sourceGateway_2 = IPAddress.Parse( reader.SelectXmlElementValue( this.Gateway.ToString(), "Gateway" ) );
            _cfgIPRoute->uiGateway = IPAddress.HostToNetworkOrder( ( int )sourceGateway_2.Address );

            //__Destination_____________________________________________________


            // The destination is copied with a limit of 32, the same one the Destination setter
            // uses.
            ManagedAssistant.CopyManagedString( _cfgIPRoute->wzDestination, reader.SelectXmlElementValue( new String( _cfgIPRoute->wzDestination ), "Destination" ), 32);

            //__Metric______________________________________________________

            // Convert.ToInt32 throws on non-numeric text; the fields before it have already been
            // written by then.
            _cfgIPRoute->iMetric = Convert.ToInt32( reader.SelectXmlElementValue( _cfgIPRoute->iMetric.ToString(), "Metric" ) );

            //__ProxyARP__________________________________________________________
            if( !Convert.ToBoolean(
                reader.SelectXmlElementValue(
                    ( ( _cfgIPRoute->byProxyARP == ( SByte )'T' ? ( SByte )'T' : ( ( SByte )'F' ) )
                    == ( SByte )'T' ? true : false ).ToString()
                , "ProxyARP" ) )
            )
            {
                // Only 'T' or 'F' is ever stored, which keeps the getter and ToXml consistent.
                _cfgIPRoute->byProxyARP = ( SByte )'F';
            }
            else
            {
                _cfgIPRoute->byProxyARP = ( SByte )'T';
            }
            //______________________________________________________________

        }

        /// <summary>
        /// Validates the class data and partial data based on the "propertyName" parameter.
        /// </summary>
        /// <param name="propertyName">the class data to validate</param>
        /// <returns>an ArrayList containing all errors found.</returns>
        public override System.Collections.ArrayList Validate(string propertyName)
        {
            // Skip some fields from validation only in some cases
            // When the field is skipped, an empty list is returned and no checks run, including
            // the duplicate route check.
            if (SkipFieldValidation(propertyName))
                return new ArrayList(); // don't validate at all;

            System.Collections.ArrayList errorList = new ArrayList();
            errorList.AddRange(base.Validate(propertyName));

            if (propertyName == "IPAddr")
            {
                errorList.AddRange(ValidationHelpers.ValidateIPAddress(this, propertyName, IPAddr.ToString(), false));
                // Changing the address or the mask can clash with another route, so both trigger
                // the duplicate check.
                errorList.AddRange(ValidationHelpers.CheckForDuplicateIPRoute(this));
            }
            else if (propertyName == "IPMask")
            {
                // The mask is checked against this route's own address.
                errorList.AddRange(ValidationHelpers.ValidateNetmaskAddress(this, propertyName, IPMask.ToString(), IPAddr));
                errorList.AddRange(ValidationHelpers.CheckForDuplicateIPRoute(this));
            }
            else if (propertyName == "Gateway")
            {
                errorList.AddRange(ValidationHelpers.ValidateIPAddress(this, propertyName, Gateway.ToString(), false));
                if (!Gateway.Equals(IPAddress.None))
                {
                    IPAddress lanIPMask = null;
                    uint nMask;           
                    IPAddress lanIPAddress = null;

                    // Only LAN1, and LAN2 where applicable, have a subnet to check against; any
                    // other destination leaves the mask null and adds no subnet error.
                    if (new String(_cfgIPRoute->wzDestination) == "LAN1")
                    {
                        lanIPMask = _systemdata.Lan1.IPMask;
                        lanIPAddress = _systemdata.Lan1.IPAddress;
                    }
                    else if ((new String(_cfgIPRoute->wzDestination) == "LAN2") && _systemdata.IsLan2Applicable)
                    {
                        lanIPMask = _systemdata.Lan2.IPMask;
                        lanIPAddress = _systemdata.Lan2.IPAddress;
                    }                    
                    if (lanIPMask != null)
                    {
                        // The mask is brought into the same byte order as the addresses below, so
                        // the AND compares matching octets.
                        nMask = unchecked((uint)IPAddress.HostToNetworkOrder((int)lanIPMask.Address));
                        if ((!_systemdata.IsHostedOperation || (nMask != 0xffffffff)) &&
                                (((IPAddress.HostToNetworkOrder((int)lanIPAddress.Address) & (int)nMask) != (IPAddress.HostToNetworkOrder((int)Gateway.Address) & (int)nMask))))                            
                        {
                            object[] args = { };
                            errorList.Add(
                                new ValidationErrorInfo(this,
                                    ValidationErrorType.Error,
                                    propertyName,
                                    string.Format(ValidationException.ErrorMessage("AddressOutsideLanSubnet"), args)));
                        }
                    }
                }
            }
            return errorList;
        }
        #endregion

        #region Properties
		/// <summary>
		/// Managed GUID.
		/// </summary>
		public string ManagedGUID
		{
			get
			{
				return ManagedAssistant.GuidAsString( &_cfgIPRoute->uiGUID );
			}
			set
			{
				ManagedAssistant.CopyGuidFromString( &_cfgIPRoute->uiGUID, value );
			}
		}
		/// <summary>
		/// IPAddress.
		/// </summary>
		public IPAddress IPAddr
		{
			get
			{
				// The stored value is in network order; it is turned back to host order before
				// building the IPAddress.
				return new IPAddress( ( uint )IPAddress.NetworkToHostOrder( _cfgIPRoute->uiIPAddr ) );
			}
			set
			{
				// IPAddress.Address only holds IPv4 values, so each address setter assumes an IPv4
				// address.
				_cfgIPRoute->uiIPAddr = IPAddress.HostToNetworkOrder( ( int ) value.Address );
			}
		}
		/// <summary>
		/// IPMask.
		/// </summary>
		public IPAddress IPMask
		{
			get
			{
				return new IPAddress( ( uint )IPAddress.NetworkToHostOrder( _cfgIPRoute->uiIPMask ) );
			}
			set
			{
				_cfgIPRoute->uiIPMask = IPAddress.HostToNetworkOrder( ( int ) value.Address );
			}
		}
		/// <summary>
		/// Gateway.
		/// </summary>
		public IPAddress Gateway
		{
			get
			{
				return new IPAddress( ( uint )IPAddress.NetworkToHostOrder( _cfgIPRoute->uiGateway ) );
			}
			set
			{
				_cfgIPRoute->uiGateway = IPAddress.HostToNetworkOrder( ( int ) value.Address );
			}
		}
		/// <summary>
		/// Destination.
		/// </summary>
		public String Destination
		{
			get
			{
				return new String( _cfgIPRoute->wzDestination );
			}
			set
			{
                ManagedAssistant.CopyManagedString( _cfgIPRoute->wzDestination, value, 32);
			}
		}
		/// <summary>
		/// Metric.
		/// </summary>
		public int Metric
		{
			get
			{
				return _cfgIPRoute->iMetric;
			}
			set
			{
				_cfgIPRoute->iMetric = value;
			}
		}
		/// <summary>
		/// ProxyARP.
		/// </summary>
		public bool ProxyARP
		{
			[return: MarshalAs( UnmanagedType.U1 )]
			get
			{
				// Only a stored 'T' reads as true; any other byte reads as false.
				return (_cfgIPRoute->byProxyARP == ( SByte ) 'T' ? ( SByte ) 'T' : ( ( SByte ) 'F' )) == ( SByte ) 'T' ? true : false;
			}
			[param: MarshalAs( UnmanagedType.U1 )]
			set
			{
				// Setting the value always stores exactly 'T' or 'F'.
				if( !value )
				{
					_cfgIPRoute->byProxyARP = ( SByte ) 'F';
				}
				else
				{
					_cfgIPRoute->byProxyARP = ( SByte ) 'T';
				}
			}
		}

        /// <summary>
        /// Merges this record into the destination object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Merge(CfgGUIDListObj* destination, uint* differences)
        {            
            return base.Merge(destination, differences);
        }
		#endregion //Properties
		#region Methods
		/// <summary>
		/// Returns a string representation of an IP route.
		/// </summary>
		/// <returns>The IP Route name.</returns>
		public override string ToString(  )
		{
			// The route is identified by its IP address, both as display text and as key.
			return ( IPAddr.ToString() );
		}

		/// <summary>
		/// Returns the name of the key field.
		/// </summary>
		/// <returns>The route key field value.</returns>
		public override string GetKeyFieldValue(  )
		{
			return ( IPAddr.ToString() );
		}
		/// <summary>
		/// Returns the number of fields flagged as ForDisplay in this view class.
		/// </summary>
		/// <returns> 
		/// The number of fields flagged as ForDisplay. Legal return values are 0..N.
		///</returns>
		public override int GetDefaultDisplayFieldCount(  )
		{
			// Must equal the length of the array built by GetDefaultDisplayFields.
			return 5;
		}

		/// <summary>
		/// Returns an array of string containing the names of the fields flagged as ForDisplay in this view class.
		/// </summary>
		/// <returns> 
		/// An array of strings. 
		///</returns>
		public override ManagedFieldInfo[] GetDefaultDisplayFields(  )
		{
			ManagedFieldInfo[] fields = new ManagedFieldInfo[ 5 ];
			fields[ 0 ] = new ManagedFieldInfo( "IPAddr", GetDisplayName( "IPAddr" ) );
			fields[ 1 ] = new ManagedFieldInfo( "IPMask", GetDisplayName( "IPMask" ) );
			fields[ 2 ] = new ManagedFieldInfo( "Gateway", GetDisplayName( "Gateway" ) );
			fields[ 3 ] = new ManagedFieldInfo( "Destination", GetDisplayName( "Destination" ) );
			fields[ 4 ] = new ManagedFieldInfo( "Metric", GetDisplayName( "Metric" ) );
			return ( fields );
		}

		/// <summary>
		/// Returns an array of string containing the names of the fields flagged as Key in this view class.
		/// </summary>
		/// <returns> 
		/// An array of strings. 
		///</returns>
		public override ManagedFieldInfo[] GetKeyFields(  )
		{
			ManagedFieldInfo[] fields = new ManagedFieldInfo[ 1 ];
			fields[ 0 ] = new ManagedFieldInfo( "IPAddr", GetDisplayName( "IP Address" ) );
			return ( fields );
		}

		/// <summary>
		/// Returns true if the supplied field is flagged as key, false otherwise.
		/// </summary>
		/// <param name="fieldName"> The field name to check for the key flag.</param>
		/// <returns> 
		/// A Boolean value: TRUE if the field is key otherwise false.
		///</returns>
		[return: MarshalAs( UnmanagedType.U1 )]
		public override bool IsKeyField( string fieldName )
		{
			// IPAddr is the only key field, and the name match is case-sensitive.
			return fieldName == "IPAddr" ? true : false;
		}

		/// <summary>
		/// Parameter Names.
		/// </summary>
		/// <param name="delimiter">The character to be embedded between each item.</param>
		/// <returns>The constructed Parameter Names as a String.</returns>
		public static string ParameterNames( string delimiter )
		{
			// The header order here gives the column order expected for exported IP route rows.
			String names = String.Empty;
			names += "IPR_IPAddress" + delimiter;
			names += "IPR_IPMask" + delimiter;
			names += "IPR_GatewayAddress" + delimiter;
			names += "IPR_Type" + delimiter;
			names += "IPR_Metric" + delimiter;
			names += "IPR_Destination" + delimiter;
			names += "IPR_ProxyARP" + delimiter;
			names += "IPR_Guid";
			return ( names );
		}
		#endregion
    }
}
