/*
 * Exposes the two single sign-on settings of a native CfgApplicationSSO record as properties, as a
 * bar-separated string and as XML, reading and writing through the CfgApplicationSSO_get/set
 * functions on _sso. The pointer is set only through SSOObjSync, so it must be assigned before any
 * other member runs. FromXml changes only the settings whose elements are present.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// This class handles the saving and loading of CfgApplicationSSO to and from XML
/// </summary>
[System.ComponentModel.DesignerCategory("Code")]
public partial class ManagedCfgSSOSettings : ContainedValidatedRecord
{
  #region Constructors

  #endregion

  #region Members

  /// <summary>
  /// Assigned through SSOObjSync; every accessor passes it straight to the native functions.
  /// </summary>
  unsafe CfgApplicationSSO *_sso;

  public override bool SkipFieldValidation(string propertyName)
  {
     // Returns true for every property name, so no field of this record is validated.
     return true;
  }

  #endregion
  #region PropertiesInternal

  // Enable single sign on authentication
  [XmlElement(ElementName = "EnableSSO")]
  [DefaultValue(false)]
  [Description("Enable single sign-on authentication")]
  [Category("SSO")]
  public unsafe bool EnableSSO
  {
      get { return CfgApplicationSSO_getEnableSSO(_sso) == true; }
      set { CfgApplicationSSO_setEnableSSO(_sso, (byte)(value ? 1 : 0)); }
  }

  // Single sign on token cache time
  [XmlElement(ElementName = "TokenCacheTime")]
  [DefaultValue(0)]
  [Description("Single sign on token cache time")]
  [Category("SSO")]
  public unsafe int TokenCacheTime
  {
      get { return (int)CfgApplicationSSO_getTokenCacheTime(_sso); }
      // The int is reinterpreted as unsigned: -1 is stored as 4294967295, and the getter's cast
      // back returns -1.
      set { CfgApplicationSSO_setTokenCacheTime(_sso, (uint)value); }
  }

  // Access to the native config asset
  [Browsable(false)]
  [Description("Access to the native SSOOBject Object")]
  [Category("Config Object")]
  public unsafe CfgApplicationSSO *SSOObjSync
  {
      get { return _sso; }
      set { _sso = value; }
  }
  #endregion
  #region ExtMethods

	/// <summary>
	/// Gives the column names in the order ToSingleBarString writes its values; with "|" the result
	/// is "EnableSingleSignOn|TokenCacheTime".
	/// </summary>
	public static string ParameterNames(string delimiter)
	{
    string ssoConfigParamList = string.Empty;

    ssoConfigParamList += "EnableSingleSignOn" + delimiter;
    ssoConfigParamList += "TokenCacheTime";
  
    return ssoConfigParamList;
  }

  public unsafe string ToSingleBarString()
	{
      string ssoConfigAttributes = string.Empty;
    string delimiter = "|";

    { 
      // Convert.ToString on a bool gives "True"/"False", capitalised unlike ToXml; a full result
      // looks like "True|300".
      bool enableSSO = CfgApplicationSSO_getEnableSSO(_sso) == true ? true : false; 	ssoConfigAttributes += Convert.ToString(enableSSO)+delimiter;
    }
    {
      int tokenCacheTime = (int)CfgApplicationSSO_getTokenCacheTime(_sso); 	ssoConfigAttributes += Convert.ToString(tokenCacheTime);
    }

  return ssoConfigAttributes;
  } 

  public unsafe void ToXml(ManagedXMLWriter writer)
  {
      object mObj = writer.GetObject();
      // The writer's current object is switched to this record for these writes and restored
      // afterwards, so the caller's context is unchanged.
      writer.SetObject(this);

      // BOOLEAN Accessor
      {
        bool enableSSO = CfgApplicationSSO_getEnableSSO(_sso) == true ? true : false;
      writer.WriteElement("EnableSSO", Convert.ToString(enableSSO).ToLower());
      }
      // INT Accessor
      {
        int tokenCacheTime = (int)CfgApplicationSSO_getTokenCacheTime(_sso);
      writer.WriteElement("TokenCacheTime", Convert.ToString(tokenCacheTime));
      }

      writer.SetObject(mObj);
  }

  public unsafe void FromXml(XmlNode node, bool bMerge)
  {
    if(node != null)
    {
      XmlNodeConfigReader xmlReader = new XmlNodeConfigReader(node);
      // Boolean values
      if(xmlReader.SelectXmlElementValue("Not Set", "EnableSSO") != "Not Set")
      {
          // The "Not Set" sentinel detects a missing element, so an absent EnableSSO leaves the
          // native value as it is.
          bool enableSSO_temp = CfgApplicationSSO_getEnableSSO(_sso) == true ? true : false;
          bool boolValue_enableSSO = Convert.ToBoolean(xmlReader.SelectXmlElementValue(enableSSO_temp.ToString(), "EnableSSO"));
          CfgApplicationSSO_setEnableSSO(_sso, (byte)(boolValue_enableSSO ? 1 : 0));
      }
      // Long values
      if(xmlReader.SelectXmlElementValue("Not Set", "TokenCacheTime") != "Not Set")
      {
        int tokenCacheTime_temp = (int)CfgApplicationSSO_getTokenCacheTime(_sso);
        // Negative text such as "-1" is accepted and stored as its unsigned bit pattern, as in the
        // TokenCacheTime setter.
        int IntValue_tokenCacheTime = Convert.ToInt32(xmlReader.SelectXmlElementValue(tokenCacheTime_temp.ToString(), "TokenCacheTime"));
          CfgApplicationSSO_setTokenCacheTime(_sso, (uint)IntValue_tokenCacheTime);
      }
    }
  }
  #endregion
  #region PrivateMethods

  #endregion
}
