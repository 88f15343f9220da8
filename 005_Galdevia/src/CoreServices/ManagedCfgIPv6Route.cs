using System;
using System.Collections.Generic;

namespace CoreServices
{
	#region Managed Class ManagedCfgIPv6Route
	/// <summary>
	/// Managed Class for PIM Template MANAGED_INFO_IPROUTEV6
	/// </summary>
    [TemplateConfigItem(TemplateType.ABGSystem)]
    [RecordType(RecordTypes.Dx_INFO_IPROUTEV6)]
	public unsafe partial class ManagedCfgIPv6Route : ManagedRecord
	{
		/// <summary>
		/// Every property reads and writes the native route record through this pointer.
		/// </summary>
		private CfgIPV6Route* _cfgIPRouteV6 = null;

		#region Constructor

		/// <summary>
		/// Constructor for Managed IPv6 Route
		/// </summary>
		/// <param name="pimSystem"></param>
		/// <param name="_cfgIPRouteV6"></param>
		public ManagedCfgIPv6Route(ManagedCfgSystem pimSystem, CfgIPV6Route* _cfgIPRouteV6) : 
			base(pimSystem, ManagedRecordType.mRecordIPRouteV6, (ConfigObj*)_cfgIPRouteV6) 
		{
			try
			{
				this._cfgIPRouteV6 = _cfgIPRouteV6;
			}
			catch (Exception ex)
			{
				Dispose();

				throw ex;
			}
		}
		#endregion
	
	
		#region ToXml override
		public override void ToXml(ManagedXMLWriter writer)
		{
			// write element start
			writer.WriteStartElement("IPV6Route");

			writer.WriteAttribute("GUID", ManagedAssistant.GuidAsString(_cfgIPRouteV6->GUID));

			writer.WriteElement("IPAddrV6", "IPAddress", this.IPAddrV6.ToString());

            // The prefix length is written as a decimal integer, and FromXml parses it with
            // Convert.ToInt32.
			writer.WriteElement("PrefixLen", _cfgIPRouteV6->prefixLen.ToString());
			
			writer.WriteElement("GatewayV6", this.GatewayV6.ToString());
			writer.WriteElement("DestinationV6", new string(_cfgIPRouteV6->szDestination));
			
			writer.WriteElement("Metric", _cfgIPRouteV6->metric.ToString());

			// write element end
			writer.WriteEndElement();			
		}
		#endregion
	
		#region FromXml override

		/// <summary>
		/// Imports the specified node into this object.
		/// </summary>
		/// <param name="node">Configuration information.</param>
		/// <param name="bMerge"></param>
		public override void FromXml(System.Xml.XmlNode node, bool bMerge)
		{
			XmlNodeConfigReader thisNodeXML = new XmlNodeConfigReader(node);

            // The GUID is replaced only when not merging, so a merge keeps the record's existing
            // identity.
            if (!bMerge)
            {
                string guidStr = ManagedAssistant.GuidAsString(_cfgIPRouteV6->GUID);
                ManagedAssistant.CopyGuidFromString(_cfgIPRouteV6->GUID, thisNodeXML.SelectXmlAttributeValue(guidStr, "GUID"));
            }
			
			// IPAddress.Parse throws FormatException on text that is not an address. The fallback
			// is the current address rendered as text.
			IPAddrV6 = System.Net.IPAddress.Parse(thisNodeXML.SelectXmlElementValue(this.IPAddrV6.ToString(), "IPAddress"));

            // Non-numeric text throws. Any int is stored as it is, with no range check made here.
			_cfgIPRouteV6->prefixLen = Convert.ToInt32(thisNodeXML.SelectXmlElementValue(_cfgIPRouteV6->prefixLen.ToString(), "PrefixLen"));

			GatewayV6 = System.Net.IPAddress.Parse(thisNodeXML.SelectXmlElementValue(this.GatewayV6.ToString(), "GatewayV6"));
			
			// 32 is the limit passed for the destination, and the DestinationV6 setter passes the
			// same number.
			ManagedAssistant.CopyManagedString(_cfgIPRouteV6->szDestination, thisNodeXML.SelectXmlElementValue(new string(_cfgIPRouteV6->szDestination), "DestinationV6"), 32);

			_cfgIPRouteV6->metric = Convert.ToInt32(thisNodeXML.SelectXmlElementValue(_cfgIPRouteV6->metric.ToString(), "Metric"));
		}
		#endregion

		#region Validate

		/// <summary>
		/// Validate a given field against the template rules
		/// </summary>
		/// <param name="propertyName"></param>
		/// <returns>ArrayList of strings that could not be validated</returns>
		public override System.Collections.ArrayList Validate(string propertyName)
		{
			System.Collections.ArrayList brokenRules = new System.Collections.ArrayList();

			// Fields that are skipped return an empty list before the base rules run.
			if (SkipFieldValidation(propertyName))
				return brokenRules;
			
			brokenRules.AddRange(base.Validate (propertyName));

			// Only the two address fields get address checks. Every other field gets only the base
			// rules.
			if (propertyName == "IPAddrV6")
			{
				brokenRules.AddRange(ValidationHelpers.ValidateIPAddress(this, propertyName, this.IPAddrV6.ToString(), false));
			}
			else if (propertyName == "GatewayV6")
			{
				brokenRules.AddRange(ValidationHelpers.ValidateIPAddress(this, propertyName, this.GatewayV6.ToString(), false));
			}

			return brokenRules;
		}

		#endregion

		#region Properties
		/// <summary>
		/// GUID property
		/// </summary>
		public string ManagedGUID
		{
			get
			{
				return ManagedAssistant.GuidAsString(_cfgIPRouteV6->GUID);
			}
			
			set
			{
				ManagedAssistant.CopyGuidFromString(_cfgIPRouteV6->GUID, value);
			}
		}

		/// <summary>
		/// PrefixLen
		/// </summary>
		public int PrefixLen
		{
			get
			{
				return _cfgIPRouteV6->prefixLen;
			}
			set
			{
				_cfgIPRouteV6->prefixLen = value;
			}
		}

		/// <summary>
		/// Metric
		/// </summary>
		public int Metric
		{
			get
			{
				return _cfgIPRouteV6->metric;
			}
			set
			{
				_cfgIPRouteV6->metric = value;
			}
		}

		/// <summary>
		/// DestinationV6
		/// </summary>
		public string DestinationV6
		{
			get
			{
				return new string(_cfgIPRouteV6->szDestination);
			}
			set
			{
				ManagedAssistant.CopyManagedString(_cfgIPRouteV6->szDestination, value, 32);
			}
		}
		#endregion

		#region Merge
		public override bool Merge(CoreServices.CfgGUIDListObj* pDestination, uint *nDifferences)
		{
			return base.Merge (pDestination, nDifferences);
		}
		#endregion
			
		#region Strings and Key Fields

		/// <summary>
		/// ToString override - returns the IP Address V6 as a string
		/// </summary>
		/// <returns>string</returns>
		public override string ToString() 
		{
			return IPAddrV6.ToString();
		}

		/// <summary>
		/// gets the key field value
		/// </summary>
		/// <returns></returns>
		public override string GetKeyFieldValue()
		{
			return IPAddrV6.ToString ();
		}
		/// <summary>
		/// returns the number of fields that should be displayed for default display type
		/// </summary>
		/// <returns></returns>
		public override int GetDefaultDisplayFieldCount()
		{
			// Must equal the length of the array returned by GetDisplayFields, which is 5.
			return 5;
		}

		/// <summary>
		/// returns the fields that should be displayed
		/// </summary>
		/// <returns></returns>
		public override ManagedFieldInfo[] GetDisplayFields()
		{
			return new ManagedFieldInfo[]
												{
													new ManagedFieldInfo("IPAddrV6", GetDisplayName("IPAddressv6VoipLabel")),
													new ManagedFieldInfo("PrefixLen", GetDisplayName ("label2")),
													new ManagedFieldInfo("GatewayV6", GetDisplayName ("label134")),
													new ManagedFieldInfo("DestinationV6", GetDisplayName ("label4")),
													new ManagedFieldInfo("Metric", GetDisplayName ("label5")),
												};
		}
		
		/// <summary>
		/// Gets the key fields (all key fields) default display fields for this class
		/// </summary>
		/// <returns></returns>
		public override ManagedFieldInfo[] GetKeyFields()
		{
			return new ManagedFieldInfo[]
												{
													new ManagedFieldInfo("IPAddrV6", GetDisplayName("IPAddressv6VoipLabel")),
												};
		}
		
		/// <summary>
		/// checks if the field is a key field
		/// </summary>
		/// <param name="fieldName"></param>
		/// <returns></returns>
		public override bool IsKeyField(string fieldName)
		{
			// The address is the key, which matches GetKeyFieldValue and ToString.
			return fieldName == "IPAddrV6" ? true : false;
		}
		#endregion

		#region CSV Stuff

		/// <summary>
		/// Unlike the conference header, the last name here has no delimiter after it.
		/// </summary>
		public static string ParameterNames(string delimiter)
		{   
			string objParameterNames="";

			objParameterNames = objParameterNames + "IPR6_IPAddress" + delimiter;
			objParameterNames = objParameterNames + "IPR6_PrefixLen" + delimiter;
			objParameterNames = objParameterNames + "IPR6_GatewayAddress" 		+ delimiter;
			objParameterNames = objParameterNames + "IPR6_Type" 		+ delimiter;		
			objParameterNames = objParameterNames + "IPR6_Metric" 		+ delimiter;		
			objParameterNames = objParameterNames + "IPR6_Destination" 		+ delimiter;	
			objParameterNames = objParameterNames + "IPR6_Guid";	
				
			return objParameterNames;
		}	
		#endregion
	} 
	#endregion
}
