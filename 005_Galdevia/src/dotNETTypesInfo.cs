/*
 * Wraps a set of enums in classes that turn their values into localised display text and back, and
 * into typed wrapper objects. Two patterns are used. The standalone Info classes each hold one
 * enum value, show it through ValidationHelpers.GetLocalisedString, compare equal by that value,
 * and offer a static method that builds a fresh list of one wrapper per supported member. The
 * CoreServices.GenericEnumClass subclasses cast an int to their enum in Translate, and build a new
 * wrapper set through SetValue in Translate2. No state is shared between classes; each instance
 * holds only its own value.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using CoreServices;

// ============================================================================
//
// dotNet Type Infos
//


public class LDAPAuthMethodInfo
{
  /// <summary>
  /// The single enum value this wrapper stands for; it is set only by the constructor and nothing
  /// here changes it afterwards.
  /// </summary>
  LDAPAuthMethod _authMethod;

  public LDAPAuthMethodInfo(LDAPAuthMethod authMethod)
  {
    _authMethod = authMethod;
  }

  public override string ToString()
  {
    // The text is looked up on every call rather than cached, so it follows whatever
    // GetLocalisedString returns at that moment.
    return LDAPAuthMethodAsString(_authMethod);
  }

  /// <summary>
  /// Equal only when the other object is exactly this type (a subclass fails the GetType test) and
  /// holds the same enum value; null or any other type gives false.
  /// </summary>
  public override bool Equals(object rhs)
  {
    if((rhs != null) && (rhs.GetType() == typeof(LDAPAuthMethodInfo)))
    {
      if((rhs as LDAPAuthMethodInfo)._authMethod == this._authMethod)
      {
        return true;
      }
    }
    return false;
  }

  public LDAPAuthMethod AuthMethod
  {
    get { return _authMethod; }
  }

  public mLDAPAuthMethod mAuthMethod
  {
    // Reinterprets the stored value as mLDAPAuthMethod by its underlying number, not by name, so
    // each member maps to whichever mLDAPAuthMethod member shares its number.
    get { return (mLDAPAuthMethod)_authMethod; }
  }

  /// <summary>
  /// The three listed members map to fixed resource keys; any other value, such as a number cast
  /// into the enum, gets the text for the unknown key.
  /// </summary>
  public static string LDAPAuthMethodAsString(LDAPAuthMethod authMethod)
  {
    switch (authMethod)
    {
      case LDAPAuthMethod.LDAPAuthSimple: return ValidationHelpers.GetLocalisedString("LDAPSimple");
      case LDAPAuthMethod.LDAPAuthKerberos4: return ValidationHelpers.GetLocalisedString("LDAPKerberos4LDAP");
      case LDAPAuthMethod.LDAPAuthKerberos4DSA: return ValidationHelpers.GetLocalisedString("LDAPKerberos4DSA");
      default: return ValidationHelpers.GetLocalisedString("Unknown LDAPAuthMethod...");
    }
  }

  /// <summary>
  /// Inverse of LDAPAuthMethodAsString, tried in two stages. The localised texts are checked first:
  /// a value equal to the localised "LDAPKerberos4DSA" text gives LDAPAuthKerberos4DSA. Otherwise
  /// the value is compared with the mLDAPAuthMethod names of the listed methods. If neither stage
  /// matches, the result stays LDAPAuthSimple.
  /// </summary>
  public static LDAPAuthMethod LDAPAuthMethodFromString(string value)
  {
    // The default that is returned when no text matches.
    LDAPAuthMethod newVal = LDAPAuthMethod.LDAPAuthSimple;

    if (ValidationHelpers.GetLocalisedString("LDAPSimple") == value)
    {
      newVal = LDAPAuthMethod.LDAPAuthSimple;
    }
    else if (ValidationHelpers.GetLocalisedString("LDAPKerberos4LDAP") == value)
    {
      newVal = LDAPAuthMethod.LDAPAuthKerberos4;
    }
    else if (ValidationHelpers.GetLocalisedString("LDAPKerberos4DSA") == value)
    {
      newVal = LDAPAuthMethod.LDAPAuthKerberos4DSA;
    } 
    else
    {
      // Fallback for callers that pass an enum name instead of display text. Convert.ToString on
      // the cast value gives its member name, or its number if that value has no name. The loop
      // does not break, so a later match overwrites an earlier one.
      foreach (LDAPAuthMethodInfo info in LDAPAuthMethods())
      {
        if (Convert.ToString((mLDAPAuthMethod)info._authMethod) == value)
        {
          newVal = info._authMethod;
        }
      }
    }
    return newVal;
  }

  /// <summary>
  /// A new list is built on every call, so changes to it do not affect later calls. Its order
  /// (Simple, Kerberos4, Kerberos4DSA) is the order callers receive and the order the parse
  /// fallback tries.
  /// </summary>
  public static ArrayList LDAPAuthMethods()
  {
    ArrayList result = new ArrayList();

    result.Add(new LDAPAuthMethodInfo(LDAPAuthMethod.LDAPAuthSimple));
    result.Add(new LDAPAuthMethodInfo(LDAPAuthMethod.LDAPAuthKerberos4));
    result.Add(new LDAPAuthMethodInfo(LDAPAuthMethod.LDAPAuthKerberos4DSA));

    return result;
  }
}



/*
 ** HTTP Directive type Enumeration and Translation class
*/

public class ManagedHTTPDirType : CoreServices.GenericEnumClass<HTTPDirTypeEnum>
{
  /// <summary>
  /// Plain cast with no range check: Translate(7) returns the HTTPDirTypeEnum value 7 whether or
  /// not a member has that number.
  /// </summary>
  public override object Translate(int value)
  {
    return (HTTPDirTypeEnum)value;
  }
  /// <summary>
  /// Returns a new wrapper rather than the bare enum. The int goes to the SetValue inherited from
  /// GenericEnumClass, and the instance this is called on is left untouched.
  /// </summary>
  public override object Translate2(int value)
  {
    ManagedHTTPDirType retType = new ManagedHTTPDirType();
    retType.SetValue(value);
    return retType;
  }
}


/*
 ** CDR output type Enumeration and Translation class
*/

public class ManagedCDROutput : CoreServices.GenericEnumClass<CDRROutputEnum>
{
  public override object Translate(int value)
  {
    // Same cast-only translation as above, for CDRROutputEnum; out-of-range numbers pass through
    // unchanged.
    return (CDRROutputEnum)value;
  }
  public override object Translate2(int value)
  {
    // The new wrapper is independent of the receiver, so callers can hold several translated
    // values at once.
    ManagedCDROutput retType = new ManagedCDROutput();
    retType.SetValue(value);
    return retType;
  }
}



/*
 ** TBUA5SystemInventory Enumeration and Translation class
*/

public class CDRRecordFormatTypeInfo : CoreServices.GenericEnumClass<CDRRecordFormatType>
{
  public override object Translate(int value)
  {
    // Casts the raw number to CDRRecordFormatType without validating it.
    return (CDRRecordFormatType)value;
  }
  public override object Translate2(int value)
  {
    // Builds a fresh CDRRecordFormatTypeInfo and sets the given number on it through the base
    // class.
    CDRRecordFormatTypeInfo retType = new CDRRecordFormatTypeInfo();
    retType.SetValue(value);
    return retType;
  }
}


/*
 ** TBUA5SystemInventory Enumeration and Translation class
*/

public class CDRRecordSubFormatTypeInfo : CoreServices.GenericEnumClass<CDRRecordSubFormatType>
{
  public override object Translate(int value)
  {
    // Casts to the sub-format enum; the format and sub-format wrappers are separate types, so
    // their values never share an instance.
    return (CDRRecordSubFormatType)value;
  }
  public override object Translate2(int value)
  {
    CDRRecordSubFormatTypeInfo retType = new CDRRecordSubFormatTypeInfo();
    retType.SetValue(value);
    return retType;
  }
}




/*
 ** Access mode type Enumeration and Translation class
*/

public class AccessModeTypeInfo : CoreServices.GenericEnumClass<AccessModeType>
{
  public override object Translate(int value)
  {
    // Cast-only translation for AccessModeType.
    return (AccessModeType)value;
  }
  public override object Translate2(int value)
  {
    // A fresh AccessModeTypeInfo is set from the int, leaving this instance unchanged.
    AccessModeTypeInfo retType = new AccessModeTypeInfo();
    retType.SetValue(value);
    return retType;
  }
}


/*
 ** BW mode type Enumeration and Translation class
*/

public class BWModeTypeInfo : CoreServices.GenericEnumClass<BWModeType>
{
  public override object Translate(int value)
  {
    // Cast-only translation for BWModeType.
    return (BWModeType)value;
  }
  public override object Translate2(int value)
  {
    BWModeTypeInfo retType = new BWModeTypeInfo();
    retType.SetValue(value);
    return retType;
  }
}


/*
 ** Quota type Enumeration and Translation class
*/

public class QuotaTypeInfo : CoreServices.GenericEnumClass<QuotaType>
{
  public override object Translate(int value)
  {
    // Cast-only translation for QuotaType; no range check.
    return (QuotaType)value;
  }
  public override object Translate2(int value)
  {
    QuotaTypeInfo retType = new QuotaTypeInfo();
    retType.SetValue(value);
    return retType;
  }
}


/*
 ** PPPSecurityMode Enumeration and Info class
 ** Encapsulates knowledge of strings associated with this enumeration.
*/

public class PPPSecurityModeInfo
{
  /// <summary>
  /// Current security mode, fixed at construction; FromString also falls back to it.
  /// </summary>
  PPPSecurityMode _pppSecurityMode;

  public PPPSecurityModeInfo(PPPSecurityMode aMode)
  {
    _pppSecurityMode = aMode;
  }

  /// <summary>
  /// Scans the three listed modes and returns the first whose localised text equals the value. With
  /// no match, including an empty string, it returns a new wrapper holding this instance's own
  /// mode, so an unrecognised string keeps the current setting instead of failing.
  /// </summary>
  public PPPSecurityModeInfo FromString(string value)
  {
    foreach (PPPSecurityModeInfo info in PPPSecurityModes())
    {
      // Compares display text, so the match depends on the current localisation; a stored string
      // from another language would not match.
      if (info.ToString() == value)
      {
        return info;
      }
    }
    return (new PPPSecurityModeInfo(_pppSecurityMode));
  }

  public override string ToString()
  {
    return PPPSecurityModeAsString(_pppSecurityMode);
  }

  public override bool Equals(object rhs)
  {
    // Same exact-type and same-value rule as the other Info classes.
    if((rhs != null) && (rhs.GetType() == typeof(PPPSecurityModeInfo)))
    {
      if((rhs as PPPSecurityModeInfo)._pppSecurityMode == this._pppSecurityMode)
      {
        return true;
      }
    }
    return false;
  }

  public PPPSecurityMode PPPSecurityModeEnum
  {
    get { return _pppSecurityMode; }
  }

  public static string PPPSecurityModeAsString(PPPSecurityMode aMode)
  {
    // Three named modes get their own resource keys; anything else shows the unknown text.
    switch (aMode)
    {
      case PPPSecurityMode.PPPPAP: return ValidationHelpers.GetLocalisedString("PPPPAP");
      case PPPSecurityMode.PPPCHAP: return ValidationHelpers.GetLocalisedString("PPPCHAP");
      case PPPSecurityMode.PPPMSCHAP: return ValidationHelpers.GetLocalisedString("PPPMSCHAP");
      default: return ValidationHelpers.GetLocalisedString("Unknown PPPSecurityMode...");
    }
  }

  /// <summary>
  /// The order PAP, CHAP, MSCHAP is the order callers receive and the order FromString searches.
  /// </summary>
  public static ArrayList PPPSecurityModes()
  {
    ArrayList result = new ArrayList();

    result.Add(new PPPSecurityModeInfo(PPPSecurityMode.PPPPAP));
    result.Add(new PPPSecurityModeInfo(PPPSecurityMode.PPPCHAP));
    result.Add(new PPPSecurityModeInfo(PPPSecurityMode.PPPMSCHAP));

    return result;
  }
}



/*
 ** PPP CompressionMode Enumeration and Translation class
*/

public class PPPCompressionModeTypeInfo : CoreServices.GenericEnumClass<PPPCompressionModeType>
{
  public override object Translate(int value)
  {
    return (PPPCompressionModeType)value;
  }
  public override object Translate2(int value)
  {
    PPPCompressionModeTypeInfo retType = new PPPCompressionModeTypeInfo();
    retType.SetValue(value);
    return retType;
  }
}


/*
 ** PPPCompressionCheck Enumeration and Info class
 ** Encapsulates knowledge of strings associated with this enumeration.
*/

public class PPPCompressionCheckInfo
{
  /// <summary>
  /// Current compression check, fixed at construction and used as the FromString fallback.
  /// </summary>
  PPPCompressionCheck _pppCompressionCheck;

  public PPPCompressionCheckInfo(PPPCompressionCheck aCheck)
  {
    _pppCompressionCheck = aCheck;
  }

  /// <summary>
  /// Returns a wrapper from a freshly built list when the localised text matches. Otherwise it
  /// returns a copy of this instance's check, so an unknown string leaves the value as it was.
  /// </summary>
  public PPPCompressionCheckInfo FromString(string value)
  {
    foreach (PPPCompressionCheckInfo info in PPPCompressionChecks())
    {
      if (info.ToString() == value)
      {
        return info;
      }
    }
    return (new PPPCompressionCheckInfo(_pppCompressionCheck));
  }

  public override string ToString()
  {
    return PPPCompressionCheckAsString(_pppCompressionCheck);
  }

  public override bool Equals(object rhs)
  {
    // Exact-type and same-value comparison.
    if((rhs != null) && (rhs.GetType() == typeof(PPPCompressionCheckInfo)))
    {
      if((rhs as PPPCompressionCheckInfo)._pppCompressionCheck == this._pppCompressionCheck)
      {
        return true;
      }
    }
    return false;
  }

  public PPPCompressionCheck PPPCompressionCheckEnum
  {
    get { return _pppCompressionCheck; }
  }

  public static string PPPCompressionCheckAsString(PPPCompressionCheck aCheck)
  {
    // Five named checks map to matching resource keys; any other value gets the unknown text.
    switch (aCheck)
    {
      case PPPCompressionCheck.PPPNoCheck: return ValidationHelpers.GetLocalisedString("PPPNoCheck");
      case PPPCompressionCheck.PPPLCBCheck: return ValidationHelpers.GetLocalisedString("PPPLCBCheck");
      case PPPCompressionCheck.PPPCRCCheck: return ValidationHelpers.GetLocalisedString("PPPCRCCheck");
      case PPPCompressionCheck.PPPSeqNumCheck: return ValidationHelpers.GetLocalisedString("PPPSeqNumCheck");
      case PPPCompressionCheck.PPPExtModeCheck: return ValidationHelpers.GetLocalisedString("PPPExtModeCheck");
      default: return ValidationHelpers.GetLocalisedString("Unknown PPPCompressionCheck...");
    }
  }

  /// <summary>
  /// Lists all five checks in switch order, starting with PPPNoCheck; FromString scans in this
  /// order.
  /// </summary>
  public static ArrayList PPPCompressionChecks()
  {
    ArrayList result = new ArrayList();

    result.Add(new PPPCompressionCheckInfo(PPPCompressionCheck.PPPNoCheck));
    result.Add(new PPPCompressionCheckInfo(PPPCompressionCheck.PPPLCBCheck));
    result.Add(new PPPCompressionCheckInfo(PPPCompressionCheck.PPPCRCCheck));
    result.Add(new PPPCompressionCheckInfo(PPPCompressionCheck.PPPSeqNumCheck));
    result.Add(new PPPCompressionCheckInfo(PPPCompressionCheck.PPPExtModeCheck));

    return result;
  }
}


/*
 ** PPPMultiLink Enumeration and Info class
 ** Encapsulates knowledge of strings associated with this enumeration.
*/

public class PPPMPModeInfo
{
  /// <summary>
  /// Multilink mode held by this wrapper, set once by the constructor.
  /// </summary>
  PPPMPMode _pppMPMode;

  public PPPMPModeInfo(PPPMPMode aMode)
  {
    _pppMPMode = aMode;
  }

  public override string ToString()
  {
    return PPPMPModeAsString(_pppMPMode);
  }

  public override bool Equals(object rhs)
  {
    // Exact-type and same-value comparison.
    if((rhs != null) && (rhs.GetType() == typeof(PPPMPModeInfo)))
    {
      if((rhs as PPPMPModeInfo)._pppMPMode == this._pppMPMode)
      {
        return true;
      }
    }
    return false;
  }

  public PPPMPMode PPPMPModeEnum
  {
    get { return _pppMPMode; }
  }

  public static string PPPMPModeAsString(PPPMPMode aMode)
  {
    // Only two states are named; any other number shows the unknown text.
    switch (aMode)
    {
      case PPPMPMode.PPPMPDisable: return ValidationHelpers.GetLocalisedString("PPPMPDisable");
      case PPPMPMode.PPPMPEnable: return ValidationHelpers.GetLocalisedString("PPPMPEnable");
      default: return ValidationHelpers.GetLocalisedString("Unknown PPPMPMode...");
    }
  }

  /// <summary>
  /// A new two-entry list, disable first.
  /// </summary>
  public static ArrayList PPPMPModes()
  {
    ArrayList result = new ArrayList();

    result.Add(new PPPMPModeInfo(PPPMPMode.PPPMPDisable));
    result.Add(new PPPMPModeInfo(PPPMPMode.PPPMPEnable));

    return result;
  }
}


/*
 ** PPPBACPMode Enumeration and Info class
 ** Encapsulates knowledge of strings associated with this enumeration.
*/

public class PPPBACPModeInfo
{
  /// <summary>
  /// BACP mode held by this wrapper, set once by the constructor.
  /// </summary>
  PPPBACPMode _pppBACPMode;

  public PPPBACPModeInfo(PPPBACPMode aMode)
  {
    _pppBACPMode = aMode;
  }

  public override string ToString()
  {
    return PPPBACPModeAsString(_pppBACPMode);
  }

  public override bool Equals(object rhs)
  {
    // Exact-type and same-value comparison.
    if((rhs != null) && (rhs.GetType() == typeof(PPPBACPModeInfo)))
    {
      if((rhs as PPPBACPModeInfo)._pppBACPMode == this._pppBACPMode)
      {
        return true;
      }
    }
    return false;
  }

  public PPPBACPMode PPPBACPModeEnum
  {
    get { return _pppBACPMode; }
  }

  public static string PPPBACPModeAsString(PPPBACPMode aMode)
  {
    // Two named states; any other value falls to the unknown text.
    switch (aMode)
    {
      case PPPBACPMode.PPPBACPDisable: return ValidationHelpers.GetLocalisedString("PPPBACPDisable");
      case PPPBACPMode.PPPBACPEnable: return ValidationHelpers.GetLocalisedString("PPPBACPEnable");
      default: return ValidationHelpers.GetLocalisedString("Unknown PPPBACPMode...");
    }
  }

  /// <summary>
  /// A new two-entry list, disable first.
  /// </summary>
  public static ArrayList PPPBACPModes()
  {
    ArrayList result = new ArrayList();

    result.Add(new PPPBACPModeInfo(PPPBACPMode.PPPBACPDisable));
    result.Add(new PPPBACPModeInfo(PPPBACPMode.PPPBACPEnable));

    return result;
  }
}



/*
 ** PPPAuth Enumeration and Info class
 ** Encapsulates knowledge of strings associated with this enumeration.
*/

public class PPPAuthInfo
{
  /// <summary>
  /// Authentication setting, fixed at construction.
  /// </summary>
  PPPAuth _pppAuth;

  public PPPAuthInfo(PPPAuth aAuth)
  {
    _pppAuth = aAuth;
  }

  public override string ToString()
  {
    return PPPAuthAsString(_pppAuth);
  }

  public override bool Equals(object rhs)
  {
    // Exact-type and same-value comparison.
    if((rhs != null) && (rhs.GetType() == typeof(PPPAuthInfo)))
    {
      if((rhs as PPPAuthInfo)._pppAuth == this._pppAuth)
      {
        return true;
      }
    }
    return false;
  }

  public PPPAuth PPPAuthEnum
  {
    get { return _pppAuth; }
  }

  /// <summary>
  /// Parses the fixed, non-localised names that ToEnumString produces, not display text. Only
  /// "PPPAuthIncoming" and "PPPAuthBothway" are tested; "PPPAuthDisable" and any unknown text fall
  /// to PPPAuthDisable. CompareTo uses culture-sensitive comparison, and a null value throws
  /// NullReferenceException because the method is called on it.
  /// </summary>
  public static PPPAuth FromEnumString(string value)
  {
    PPPAuth result = PPPAuth.PPPAuthDisable;

    if(0 == value.CompareTo("PPPAuthIncoming"))
      result = PPPAuth.PPPAuthIncoming;
    else if(0 == value.CompareTo("PPPAuthBothway"))
      result = PPPAuth.PPPAuthBothway;
    else
      result = PPPAuth.PPPAuthDisable;

    return result;
  }

  /// <summary>
  /// Produces the stable member name for storage, so it round-trips with FromEnumString:
  /// PPPAuthBothway gives "PPPAuthBothway", which parses back to PPPAuthBothway. A value outside
  /// the three cases returns null, because result starts as null and no case assigns it.
  /// </summary>
  public String ToEnumString()
  {
    string result = null;

    switch(_pppAuth)
    {
    case PPPAuth.PPPAuthDisable:
      result = "PPPAuthDisable";
      break;

    case PPPAuth.PPPAuthIncoming:
      result = "PPPAuthIncoming";
      break;

    case PPPAuth.PPPAuthBothway:
      result = "PPPAuthBothway";
      break;
    }

    return result;
  }

  /// <summary>
  /// Static form of the same mapping, for callers that have only the enum value; it also returns
  /// null for unlisted values.
  /// </summary>
  public static String ToEnumString(PPPAuth aAuth)
  {
    string result = null;

    switch(aAuth)
    {
    case PPPAuth.PPPAuthDisable:
      result = "PPPAuthDisable";
      break;

    case PPPAuth.PPPAuthIncoming:
      result = "PPPAuthIncoming";
      break;

    case PPPAuth.PPPAuthBothway:
      result = "PPPAuthBothway";
      break;
    }

    return result;
  }


  /// <summary>
  /// Localised display text, kept separate from the fixed names above, which do not change with
  /// language.
  /// </summary>
  public static string PPPAuthAsString(PPPAuth aAuth)
  {
    switch (aAuth)
    {
      case PPPAuth.PPPAuthDisable: return ValidationHelpers.GetLocalisedString("PPPAuthDisable");
      case PPPAuth.PPPAuthIncoming: return ValidationHelpers.GetLocalisedString("PPPAuthIncoming");
      case PPPAuth.PPPAuthBothway: return ValidationHelpers.GetLocalisedString("PPPAuthBothway");
      default: return ValidationHelpers.GetLocalisedString("Unknown PPPAuth...");
    }
  }

  /// <summary>
  /// A new list in the order Disable, Incoming, Bothway.
  /// </summary>
  public static ArrayList PPPAuths()
  {
    ArrayList result = new ArrayList();

    result.Add(new PPPAuthInfo(PPPAuth.PPPAuthDisable));
    result.Add(new PPPAuthInfo(PPPAuth.PPPAuthIncoming));
    result.Add(new PPPAuthInfo(PPPAuth.PPPAuthBothway));

    return result;
  }
}



/*
 ** PPP Auth Type Enumeration and Translation class
*/

public class PPPAuthTypeInfo : CoreServices.GenericEnumClass<PPPAuthType>
{
  public override object Translate(int value)
  {
    // Cast-only translation for PPPAuthType, separate from the PPPAuth wrapper above.
    return (PPPAuthType)value;
  }
  public override object Translate2(int value)
  {
    // Builds a fresh PPPAuthTypeInfo set from the int.
    PPPAuthTypeInfo retType = new PPPAuthTypeInfo();
    retType.SetValue(value);
    return retType;
  }
}




/*
 ** PPPCallback Mode Type Enumeration and Translation class
*/

public class PPPCallbackModeTypeInfo : CoreServices.GenericEnumClass<PPPCallbackModeType>
{
  public override object Translate(int value)
  {
    // Cast-only translation for the callback mode; no range check.
    return (PPPCallbackModeType)value;
  }

  public override object Translate2(int value)
  {
    // Builds a fresh PPPCallbackModeTypeInfo set from the int.
    PPPCallbackModeTypeInfo retType = new PPPCallbackModeTypeInfo();
    retType.SetValue(value);
    return retType;
  }
}



/*
 ** CfgSNMPManagementAlarmInfo LoginMethod Enumeration and Info class
 ** Encapsulates knowledge of strings associated with this enumeration.
*/

public class LoginMethodInfo
{
  /// <summary>
  /// Holds a value of the LoginMethod enum nested in CfgSNMPManagementAlarmInfo, fixed at
  /// construction.
  /// </summary>
  CfgSNMPManagementAlarmInfo.LoginMethod _loginMethod;

  public LoginMethodInfo(CfgSNMPManagementAlarmInfo.LoginMethod aMethod)
  {
    _loginMethod = aMethod;
  }

  public override string ToString()
  {
    return LoginMethodAsString(_loginMethod);
  }

  public override bool Equals(object rhs)
  {
    // Exact-type and same-value comparison.
    if((rhs != null) && (rhs.GetType() == typeof(LoginMethodInfo)))
    {
      if((rhs as LoginMethodInfo)._loginMethod == this._loginMethod)
      {
        return true;
      }
    }
    return false;
  }

  public CfgSNMPManagementAlarmInfo.LoginMethod LoginMethodEnum
  {
    get { return _loginMethod; }
  }

  public static string LoginMethodAsString(CfgSNMPManagementAlarmInfo.LoginMethod aMode)
  {
    // The resource keys do not all match the member names: CramMD5 looks up "CramMD5Method" and
    // PlainMethod looks up "LoginPlainMethod", so renaming a member does not change its text.
    switch (aMode)
    {
      case CfgSNMPManagementAlarmInfo.LoginMethod.NoLoginMethod: return ValidationHelpers.GetLocalisedString("NoLoginMethod");
      case CfgSNMPManagementAlarmInfo.LoginMethod.CramMD5: return ValidationHelpers.GetLocalisedString("CramMD5Method");
      case CfgSNMPManagementAlarmInfo.LoginMethod.AuthLogin: return ValidationHelpers.GetLocalisedString("AuthLoginMethod");
      case CfgSNMPManagementAlarmInfo.LoginMethod.PlainMethod: return ValidationHelpers.GetLocalisedString("LoginPlainMethod");
      default: return ValidationHelpers.GetLocalisedString("Unknown LoginMethod...");
    }
  }

  /// <summary>
  /// The list order (AuthLogin, CramMD5, PlainMethod, NoLoginMethod) differs from the switch order,
  /// and callers receive it in this order.
  /// </summary>
  public static ArrayList LoginMethods()
  {
    ArrayList result = new ArrayList();

    result.Add(new LoginMethodInfo(CfgSNMPManagementAlarmInfo.LoginMethod.AuthLogin));
    result.Add(new LoginMethodInfo(CfgSNMPManagementAlarmInfo.LoginMethod.CramMD5));
    result.Add(new LoginMethodInfo(CfgSNMPManagementAlarmInfo.LoginMethod.PlainMethod));
    result.Add(new LoginMethodInfo(CfgSNMPManagementAlarmInfo.LoginMethod.NoLoginMethod));

    return result;
  }
}

/*
 ** Licence Status
*/

public class LicenceStatusInfo : CoreServices.GenericEnumClass<LicenceStatus>
{
  public override object Translate(int value)
  {
    // Cast-only translation for LicenceStatus.
    return (LicenceStatus)value;
  }
  public override object Translate2(int value)
  {
    // Builds a fresh LicenceStatusInfo set from the int.
    LicenceStatusInfo retType = new LicenceStatusInfo();
    retType.SetValue(value);
    return retType;
  }
}



/*
 ** VoiceComp
*/
public class VoiceCompInfo : CoreServices.GenericEnumClass<VoiceCompression>
{
  public override object Translate(int value)
  {
    // Cast-only translation for VoiceCompression.
    return (VoiceCompression)value;
  }

  public override object Translate2(int value)
  {
    // Builds a fresh VoiceCompInfo set from the int.
    VoiceCompInfo retType = new VoiceCompInfo();
    retType.SetValue(value);
    return retType;
  }
}



/*
 ** CfgAutoAttAction ActionType Enumeration and Info class
 ** Encapsulates knowledge of strings associated with this enumeration.
*/

public class ActionTypeInfo
{
  /// <summary>
  /// Auto-attendant action type, fixed at construction.
  /// </summary>
  CfgAutoAttAction.ActionType _actionType;

  public ActionTypeInfo(CfgAutoAttAction.ActionType aType)
  {
    _actionType = aType;
  }

  public override string ToString()
  {
    return ActionTypeAsString(_actionType);
  }

  public override bool Equals(object rhs)
  {
    // Exact-type and same-value comparison.
    if((rhs != null) && (rhs.GetType() == typeof(ActionTypeInfo)))
    {
      if((rhs as ActionTypeInfo)._actionType == this._actionType)
      {
        return true;
      }
    }
    return false;
  }

  public CfgAutoAttAction.ActionType ActionTypeEnum
  {
    get { return _actionType; }
  }

  public static string ActionTypeAsString(CfgAutoAttAction.ActionType atType)
  {
    // Six named action types each use a resource key equal to the member name; any other value
    // gets the unknown text.
    switch (atType)
    {
      case CfgAutoAttAction.ActionType.Not_defined:
        return ValidationHelpers.GetLocalisedString("Not_defined");

      case CfgAutoAttAction.ActionType.TransferToOperator:
        return ValidationHelpers.GetLocalisedString("TransferToOperator");

      case CfgAutoAttAction.ActionType.NormalTransfer:
        return ValidationHelpers.GetLocalisedString("NormalTransfer");

      case CfgAutoAttAction.ActionType.ReplayGreeting:
        return ValidationHelpers.GetLocalisedString("ReplayGreeting");

      case CfgAutoAttAction.ActionType.ActionShortCode:
        return ValidationHelpers.GetLocalisedString("ActionShortCode");

      case CfgAutoAttAction.ActionType.TransferToEmergencyGreeting:
        return ValidationHelpers.GetLocalisedString("TransferToEmergencyGreeting");

      default:
        return ValidationHelpers.GetLocalisedString("Unknown AutoAttAction type...");
    }
  }

  /// <summary>
  /// Entries are added in an order unlike the switch, with Not_defined third, and callers receive
  /// them in that order.
  /// </summary>
  public static ArrayList ActionTypes()
  {
    ArrayList result = new ArrayList();

    result.Add(new ActionTypeInfo(CfgAutoAttAction.ActionType.ActionShortCode));
    result.Add(new ActionTypeInfo(CfgAutoAttAction.ActionType.NormalTransfer));
    result.Add(new ActionTypeInfo(CfgAutoAttAction.ActionType.Not_defined));
    result.Add(new ActionTypeInfo(CfgAutoAttAction.ActionType.ReplayGreeting));
    result.Add(new ActionTypeInfo(CfgAutoAttAction.ActionType.TransferToOperator));
    result.Add(new ActionTypeInfo(CfgAutoAttAction.ActionType.TransferToEmergencyGreeting));

    return result;
  }
}

/*
 ** UnitClassType Enumeration and Translation class
*/

public class UnitClassTypeInfo : CoreServices.GenericEnumClass<UnitClassType>
{
  public override object Translate(int value)
  {
    // Cast-only translation for UnitClassType.
    return (UnitClassType)value;
  }

  public override object Translate2(int value)
  {
    // Builds a fresh UnitClassTypeInfo set from the int.
    UnitClassTypeInfo retType = new UnitClassTypeInfo();
    retType.SetValue(value);
    return retType;
  }
}


/*
 ** UnitStateTypeInfo Enumeration and Translation class
*/

public class UnitStateTypeInfo : CoreServices.GenericEnumClass<UnitStateType>
{
  public override object Translate(int value)
  {
    // Cast-only translation for UnitStateType.
    return (UnitStateType)value;
  }

  public override object Translate2(int value)
  {
    // Builds a fresh UnitStateTypeInfo set from the int.
    UnitStateTypeInfo retType = new UnitStateTypeInfo();
    retType.SetValue(value);
    return retType;
  }
}


/*
 ** UnitOpModeType Enumeration and Translation class
*/

public class UnitOpModeTypeInfo : CoreServices.GenericEnumClass<UnitOpModeType>
{
  public override object Translate(int value)
  {
    // Cast-only translation for UnitOpModeType.
    return (UnitOpModeType)value;
  }

  public override object Translate2(int value)
  {
    // Builds a fresh UnitOpModeTypeInfo set from the int.
    UnitOpModeTypeInfo retType = new UnitOpModeTypeInfo();
    retType.SetValue(value);
    return retType;
  }
}



/*
 ** Audit access type Enumeration and Translation class
*/

public class AuditAccessTypeInfo : CoreServices.GenericEnumClass<ManagedAuditAccessType>
{
  public override object Translate(int value)
  {
    // Cast-only translation for the audit access type.
    return (ManagedAuditAccessType)value;
  }
  public override object Translate2(int value)
  {
    // Builds a fresh AuditAccessTypeInfo set from the int.
    AuditAccessTypeInfo retType = new AuditAccessTypeInfo();
    retType.SetValue(value);
    return retType;
  }
}



/*
 ** Audit outcome Enumeration and Translation class
*/

public class AuditOutcomeInfo : CoreServices.GenericEnumClass<ManagedAuditOutcome>
{
  public override object Translate(int value)
  {
    // Cast-only translation for the audit outcome.
    return (ManagedAuditOutcome)value;
  }
  public override object Translate2(int value)
  {
    // Builds a fresh AuditOutcomeInfo set from the int.
    AuditOutcomeInfo retType = new AuditOutcomeInfo();
    retType.SetValue(value);
    return retType;
  }
}


/*
 ** Audit form ID Enumeration and Translation class
*/

public class AuditFormIDInfo : CoreServices.GenericEnumClass<ManagedAuditFormID>
{
  public override object Translate(int value)
  {
    // Cast-only translation for the audit form identifier.
    return (ManagedAuditFormID)value;
  }
  public override object Translate2(int value)
  {
    // Builds a fresh AuditFormIDInfo set from the int.
    AuditFormIDInfo retType = new AuditFormIDInfo();
    retType.SetValue(value);
    return retType;
  }
}

/*
 ** ExtnClassificationType Enumeration and Translation class
*/

public class ExtnClassificationTypeInfo : CoreServices.GenericEnumClass<ExtnClassificationType>
{
  public override object Translate(int value) 
  {
    // Cast-only translation for ExtnClassificationType.
    return (ExtnClassificationType)value;
  }

  public override object Translate2(int value) 
  {
    // Builds a fresh ExtnClassificationTypeInfo set from the int.
    ExtnClassificationTypeInfo retType = new ExtnClassificationTypeInfo();
    retType.SetValue(value);
    return retType; 
  }
}


/*
 ** ManagedAOCCurrencyId Enumeration and Translation class
*/

public class ManagedAOCCurrencyId : CoreServices.GenericEnumClass<AOCCurrency>
{
  public override object Translate(int value) 
  {
    // Cast-only translation for AOCCurrency.
    return (AOCCurrency)value;
  }

  public override object Translate2(int value) 
  {
    // Builds a fresh wrapper from a raw number.
    ManagedAOCCurrencyId retType = new ManagedAOCCurrencyId();
    retType.SetValue(value);
    return retType; 
  }

  /// <summary>
  /// Overload for a value already typed as AOCCurrency. An enum argument binds here, since enums
  /// have no implicit conversion to int, while an int variable or a literal 0 binds to the int
  /// overload. It is declared virtual, not override, so subclasses override it separately from the
  /// int form.
  /// </summary>
  public virtual object Translate2(AOCCurrency value) 
  {
    ManagedAOCCurrencyId retType = new ManagedAOCCurrencyId();
    retType.SetValue(value);
    return retType; 
  }
}


/*
 ** ManagedARSToneSource Enumeration and Translation class
*/

public class ManagedARSToneSource : CoreServices.GenericEnumClass<ToneSource>
{
  public override object Translate(int value) 
  {
    // Cast-only translation for ToneSource.
    return (ToneSource)value;
  }

  public override object Translate2(int value) 
  {
    ManagedARSToneSource retType = new ManagedARSToneSource();
    retType.SetValue(value);
    return retType; 
  }

  /// <summary>
  /// Enum-typed overload: a ToneSource argument binds here instead of the int form.
  /// </summary>
  public virtual object Translate2(ToneSource value) 
  {
    ManagedARSToneSource retType = new ManagedARSToneSource();
    retType.SetValue(value);
    return retType; 
  }
}


/*
 ** ManagedPostAnnTone Enumeration and Translation class
*/
public class ManagedPostAnnTone : CoreServices.GenericEnumClass<PostAnnounceTone>
{
  public override object Translate(int value)
  {
    // Cast-only translation for PostAnnounceTone.
    return (PostAnnounceTone)value;
  }

  public override object Translate2(int value)
  {
    ManagedPostAnnTone retType = new ManagedPostAnnTone();
    retType.SetValue(value);
    return retType;
  }

  /// <summary>
  /// Enum-typed overload: a PostAnnounceTone argument binds here instead of the int form.
  /// </summary>
  public virtual object Translate2(PostAnnounceTone value)
  {
    ManagedPostAnnTone retType = new ManagedPostAnnTone();
    retType.SetValue(value);
    return retType;
  }
}


/*
 ** ManagedAdminSource Enumeration and Translation class
*/

public class ManagedAdminSource : CoreServices.GenericEnumClass<AdministrationSrc> 
{
  public override object Translate(int value) 
  {
    // Cast-only translation for AdministrationSrc.
    return (AdministrationSrc)value;
  }

  public override object Translate2(int value) 
  {
    ManagedAdminSource retType = new ManagedAdminSource();
    retType.SetValue(value);
    return retType; 
  }

  /// <summary>
  /// Enum-typed overload: an AdministrationSrc argument binds here instead of the int form.
  /// </summary>
  public virtual object Translate2(AdministrationSrc value) 
  {
    ManagedAdminSource retType = new ManagedAdminSource();
    retType.SetValue(value);
    return retType; 
  }
}


/*
 ** ManagedLicenceId Enumeration and Translation class
*/

public class ManagedLicenceId : CoreServices.GenericEnumClass<LicenceID>
{
  public override object Translate(int value) 
  {
    // Cast-only translation for LicenceID.
    return (LicenceID)value;
  }

  public override object Translate2(int value) 
  {
    ManagedLicenceId retType = new ManagedLicenceId();
    retType.SetValue(value);
    return retType; 
  }

  /// <summary>
  /// Enum-typed overload for LicenceID; both forms return a new ManagedLicenceId.
  /// </summary>
  public virtual object Translate2(LicenceID value) 
  {
    ManagedLicenceId retType = new ManagedLicenceId();
    retType.SetValue(value);
    return retType; 
  }
}

/*
 ** ManagedPLDSLicenceId Enumeration and Translation class
*/

public class ManagedPLDSLicenceId : CoreServices.GenericEnumClass<PLDSLicenceID>
{
  public override object Translate(int value) 
  {
    // Cast-only translation for PLDSLicenceID, a separate enum from LicenceID.
    return (PLDSLicenceID)value;
  }

  public override object Translate2(int value) 
  {
    ManagedPLDSLicenceId retType = new ManagedPLDSLicenceId();
    retType.SetValue(value);
    return retType; 
  }

  /// <summary>
  /// Enum-typed overload for PLDSLicenceID; both forms return a new wrapper.
  /// </summary>
  public virtual object Translate2(PLDSLicenceID value) 
  {
    ManagedPLDSLicenceId retType = new ManagedPLDSLicenceId();
    retType.SetValue(value);
    return retType; 
  }
}


/*
 ** ManagedFirewallType Enumeration and Translation class
*/

public class ManagedFirewallType : CoreServices.GenericEnumClass<FirewallType>
{
  public override object Translate(int value) 
  {
    // Cast-only translation for FirewallType.
    return (FirewallType)value;
  }

  public override object Translate2(int value) 
  {
    ManagedFirewallType retType = new ManagedFirewallType();
    retType.SetValue(value);
    return retType; 
  }

  /// <summary>
  /// Enum-typed overload: a FirewallType argument binds here instead of the int form.
  /// </summary>
  public virtual object Translate2(FirewallType value) 
  {
    ManagedFirewallType retType = new ManagedFirewallType();
    retType.SetValue(value);
    return retType; 
  }
}


/*
 ** ManagedSIPTopologySource Enumeration and Translation class
*/

public class ManagedSIPTopologySource : CoreServices.GenericEnumClass<SIPTopologySource>
{
  public override object Translate(int value) 
  {
    // Cast-only translation for SIPTopologySource.
    return (SIPTopologySource)value;
  }

  public override object Translate2(int value) 
  {
    ManagedSIPTopologySource retType = new ManagedSIPTopologySource();
    retType.SetValue(value);
    return retType; 
  }

  /// <summary>
  /// Enum-typed overload for SIPTopologySource; both forms return a new wrapper.
  /// </summary>
  public virtual object Translate2(SIPTopologySource value) 
  {
    ManagedSIPTopologySource retType = new ManagedSIPTopologySource();
    retType.SetValue(value);
    return retType; 
  }
}


/*
 ** ManagedSIPProtocol Enumeration and Translation class
*/

public class ManagedSIPProtocol : CoreServices.GenericEnumClass<SIPProtocol>
{
  public override object Translate(int value) 
  {
    // Cast-only translation for SIPProtocol.
    return (SIPProtocol)value;
  }

  public override object Translate2(int value) 
  {
    ManagedSIPProtocol retType = new ManagedSIPProtocol();
    retType.SetValue(value);
    return retType; 
  }

  /// <summary>
  /// Enum-typed overload: a SIPProtocol argument binds here instead of the int form.
  /// </summary>
  public virtual object Translate2(SIPProtocol value) 
  {
    ManagedSIPProtocol retType = new ManagedSIPProtocol();
    retType.SetValue(value);
    return retType; 
  }
}


/*
 ** ManagedSIPCallerIDMethod Enumeration and Translation class
*/

public class ManagedSIPCallerIDMethod : CoreServices.GenericEnumClass<SIPCallerIDMethod>
{
  public override object Translate(int value)
  {
    // Cast-only translation for SIPCallerIDMethod.
    return (SIPCallerIDMethod)value;
  }

  public override object Translate2(int value) 
  {
    ManagedSIPCallerIDMethod retType = new ManagedSIPCallerIDMethod();
    retType.SetValue(value);
    return retType; 
  }

  /// <summary>
  /// Enum-typed overload for SIPCallerIDMethod; both forms return a new wrapper.
  /// </summary>
  public virtual object Translate2(SIPCallerIDMethod value) 
  {
    ManagedSIPCallerIDMethod retType = new ManagedSIPCallerIDMethod();
    retType.SetValue(value);
    return retType; 
  }
}


/*
 ** ManagedAssociationMethod Enumeration and Translation class
*/

public class ManagedAssociationMethod : CoreServices.GenericEnumClass<AssociationMethodId>
{
  public override object Translate(int value) 
  {
    // Cast-only translation for AssociationMethodId.
    return (AssociationMethodId)value;
  }

  public override object Translate2(int value) 
  {
    ManagedAssociationMethod retType = new ManagedAssociationMethod();
    retType.SetValue(value);
    return retType; 
  }

  /// <summary>
  /// Enum-typed overload: an AssociationMethodId argument binds here instead of the int form.
  /// </summary>
  public virtual object Translate2(AssociationMethodId value) 
  {
    ManagedAssociationMethod retType = new ManagedAssociationMethod();
    retType.SetValue(value);
    return retType; 
  }
}


/*
 ** ManagedLineNamePriority Enumeration and Translation class
*/

public class ManagedLineNamePriority : CoreServices.GenericEnumClass<LineNamePriorityId>
{
  public override object Translate(int value) 
  {
    // Cast-only translation for LineNamePriorityId; no range check.
    return (LineNamePriorityId)value;
  }

  public override object Translate2(int value) 
  {
    ManagedLineNamePriority retType = new ManagedLineNamePriority();
    retType.SetValue(value);
    return retType; 
  }

  /// <summary>
  /// Enum-typed overload: a LineNamePriorityId argument binds here, a raw int binds to the form
  /// above, and both return a new ManagedLineNamePriority.
  /// </summary>
  public virtual object Translate2(LineNamePriorityId value) 
  {
    ManagedLineNamePriority retType = new ManagedLineNamePriority();
    retType.SetValue(value);
    return retType; 
  }
}
