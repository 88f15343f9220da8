/*
 * Wraps a native licence configuration block as a managed record. The constructor saves the
 * pointer to that block. The properties read fixed byte offsets from it for the GUID, status, type
 * and source, and the GUID setter and FromXml write back into it. LicenceType turns the stored
 * type byte into a localised name. It chooses the resource key by system version and, on V7+
 * systems where IsGaldeviaInside() is above zero, uses the id returned by MapFromLinuxLicence.
 * Validate adds Status errors for dormant licences before the base record's checks, and a static
 * table, built on first use, maps software licence ids to embedded ones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Xml;

using TransWrapLib;

public partial class ManagedCfgLicence : ManagedRecord
{
  private readonly StatusValidator6v0 null_Status = new StatusValidator6v0();

  // Licence specialised access
  private unsafe CfgLicenceADI *_cfgLicence;

  // Static mapping of software licences to embedded licences.
  private static Dictionary<PLDSLicenceID, LicenceID> _mapPLDSLicId_to_LicId;

  // The constructor.
  public unsafe ManagedCfgLicence(ManagedCfgSystem A_0, CfgLicenceADI *A_1) : base(A_0, ManagedRecordType.mRecordLicence, (ConfigObj *)A_1)
  {
    // flag becomes true only once the pointer is saved. If the try body does not finish, the
    // finally block disposes the base part that the base constructor already built.
    bool flag = false;
    try
    {
      // Save the licenced pointer
      this._cfgLicence = A_1;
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

  /// <summary>
  /// Writes a Licence element with a GUID attribute and a LicenceKey child element. The GUID comes
  /// from offset 68, the same bytes ManagedGUID reads. Status and type are not written, because
  /// they come from the native block itself.
  /// </summary>
  public override unsafe void ToXml(ManagedXMLWriter writer)
  {
    writer.WriteStartElement("Licence");

    string v = ManagedAssistant.GuidAsString((byte*)this._cfgLicence + 68);
    writer.WriteAttribute("GUID", v);

    writer.WriteElement("LicenceKey", this.LicenceKey);

    writer.WriteEndElement();           
  }
  
  /// <summary>
  /// flag is always true, so the GUID is taken from the node only when bMerge is false. In a merge
  /// the GUID the block already holds is kept. The current value is passed with each lookup,
  /// alongside the attribute or element name.
  /// </summary>
  public override unsafe void FromXml(XmlNode node, bool bMerge)
  {
    bool flag = true;
    XmlNodeConfigReader xmlNodeConfigReader = new XmlNodeConfigReader(node);
    if (bMerge != flag)
    {
      string text;
      string guid = ManagedAssistant.GuidAsString((byte*)this._cfgLicence + 68);
      text = xmlNodeConfigReader.SelectXmlAttributeValue(guid, "GUID");
      ManagedAssistant.CopyGuidFromString((byte *)this._cfgLicence + 68, text);
    }

    // The licence key is read from the node whether or not this is a merge.
    this.LicenceKey = xmlNodeConfigReader.SelectXmlElementValue(this.LicenceKey, "LicenceKey");
  }

  /// <summary>
  /// Converts between a string and the GUID bytes at offset 68 through ManagedAssistant; ToXml and
  /// FromXml use the same offset.
  /// </summary>
  public unsafe string ManagedGUID
  {
    get
    {
      return ManagedAssistant.GuidAsString((byte *)this._cfgLicence + 68);
    }
    set
    {
      ManagedAssistant.CopyGuidFromString((byte *)this._cfgLicence + 68, value);
    }
  }

  /// <summary>
  /// Builds the display name from the type byte at offset 108 in three stages. It first picks a
  /// localised resource key, then appends an upgrade-version suffix for some types, and then tags
  /// type 68 on pre-V6 systems. Out-of-range values skip the lookup and keep "???", but still pass
  /// through the later stages.
  /// </summary>
  public unsafe string LicenceType
  {
    get
    {
      int num = (int)(*((byte *)this._cfgLicence + 108));
      string result = "???";
      // Only 0–126 and 254 get a localised lookup. For example, a stored 200 leaves the result as
      // "???".
      if((num >= 0 && num < 127) || num == 254)
      {
        // Shift down remapped licences from V6.X
        if(Version5AndHigher)
        {
          // num is changed in place, so a stored 43 is treated as 41 both for the resource key and
          // for the suffix checks further down.
          if(num == 43)
          {
            num = 41;
          }
        }
        // Conditions that require V6+ licence formatting
        if(Version6AndHigher)
        {
          // These six types use the "R6" form of the key on V6+. For example, type 21 looks up
          // "LICENCE21R6".
          switch (num)
          {
              case 21:
              case 44:
              case 5:
              case 92:
              case 18:
              case 55:
                  result = ValidationHelpers.GetLocalisedString("LICENCE".ToString() + num.ToString() + "R6");
              break;
              case 16:
                  // Type 16 is mapped through MapFromLinuxLicence only on V7+ systems with
                  // IsGaldeviaInside() > 0 that are not IP1000 server or expansion. Otherwise it
                  // falls back to the R6 key.
                  if(Version7AndHigher && this.ObjectsManagedSystem() != null
                      && this.ObjectsManagedSystem().IsGaldeviaInside() > 0 
                      && !this.ObjectsManagedSystem().IsIP1000Server
                      && !this.ObjectsManagedSystem().IsIP1000Expansion)
                  {
                    // The mapped byte is used only in the resource key; num stays 16 for the
                    // suffix checks below.
                    byte mappedValue = this.ObjectsManagedSystem().MapFromLinuxLicence((byte)num);
                    result = ValidationHelpers.GetLocalisedString("LICENCE".ToString() + mappedValue.ToString());
                  }
                  else
                  {
                    result = ValidationHelpers.GetLocalisedString("LICENCE".ToString() + num.ToString() + "R6");
                  }
              break;
              default:
                  // On V7+ systems with IsGaldeviaInside() > 0, the resource key uses the mapped
                  // id instead of the stored type.
                  if(Version7AndHigher && this.ObjectsManagedSystem() != null
                      && this.ObjectsManagedSystem().IsGaldeviaInside() > 0)
                  {
                      byte mappedValue = this.ObjectsManagedSystem().MapFromLinuxLicence((byte)num);
                      result = ValidationHelpers.GetLocalisedString("LICENCE".ToString() + mappedValue.ToString());
                  }
                  else
                  {
                      // For example, type 30 on a V6 system where the mapping condition fails
                      // looks up "LICENCE30".
                      result = ValidationHelpers.GetLocalisedString("LICENCE".ToString() + num.ToString());
                  }
              break;
          }
        }
        else if(Version7AndHigher && this.ObjectsManagedSystem() != null
            && this.ObjectsManagedSystem().IsGaldeviaInside() > 0)
        {
            // When the V6 switch is not taken, the same V7+ mapping rule as that switch's default
            // case applies.
            byte mappedValue = this.ObjectsManagedSystem().MapFromLinuxLicence((byte)num);
            result = ValidationHelpers.GetLocalisedString("LICENCE".ToString() + mappedValue.ToString());
        }
        else
        {
            result = ValidationHelpers.GetLocalisedString("LICENCE".ToString() + num.ToString());
        }
      }
      // For these types the upgrade licence version is appended, with a release label for known
      // values. For example, type 60 with version 4 gets " 4 (R7.0)" appended, while an unlisted
      // version such as 9 appends just " 9".
      switch (num)
      {
          case 60:
          case 70:
          case 98:
          case 103:
          case 106:
          case 107:
            switch (this.SoftwareUpgradeLic_LicenseVer)
            {
                case 2:
                  result = result + " 2 (R6.0)";
                break;
                case 3:
                  result = result + " 3 (R6.1)";
                break;
                case 4:
                  result = result + " 4 (R7.0)";
                break;
                case 5:
                  result = result + " 5 (R8.0)";
                break;
                case 6:
                  result = result + " 6 (R8.1)";
                break;
                case 7:
                  result = result + " 7 (R9.0)";
                break;
                case 8:
                  result = result + " 8 (R9.1)";
                break;
                case 20:
                  result = result + " 20 (R10.0)";
                break;
                default:
                  result = result + " " + this.SoftwareUpgradeLic_LicenseVer.ToString();
                  break;
            }
            break;
      }

      if (num == 68 && !Version6AndHigher)
      {
          result = result + " (6.0+)";
      }

      return result;
    }
  }

  public unsafe LicenceStatusInfo Status
  {
    get
    {
      LicenceStatusInfo licenceStatusInfo = new LicenceStatusInfo();
      // Only on V5 systems below V6: a stored status of 1 is reported as eOBSOLETE when
      // Module1.aaev, given the type byte and -1, returns non-zero. In every other case the raw
      // int at offset 104 is returned.
      if(Version5AndHigher && !Version6AndHigher)
      {
        CfgLicenceADI *cfgLicence = this._cfgLicence;
        // Suppress unknown licences
        if(*(int *)((byte *)cfgLicence + 104) == 1 && Module1.aaev(*((byte *)cfgLicence + 108), -1) != 0)
        {
          licenceStatusInfo.SetValue(LicenceStatus.eOBSOLETE);
          return licenceStatusInfo;
        }
      }
      licenceStatusInfo.SetValue(*(int *)((byte *)this._cfgLicence + 104));
      return licenceStatusInfo;
    }
  }

  /// <summary>
  /// True when the source int at offset 120 is 0. The same int also drives IsMappedLicence,
  /// IsMappedVirtualLicence, Source, IsFromWebLM and IsFromPLDS.
  /// </summary>
  public unsafe bool IsNodalLicence
  {
    [return: MarshalAs(UnmanagedType.U1)]
    get
    {
      return *(int *)((byte *)this._cfgLicence + 120) == 0;
    }
  }

  /// <summary>
  /// Source values 2, 3 and 4 count as mapped. A licence can therefore be mapped and also be
  /// reported by IsFromPLDS (2) or, on V10+, by IsFromWebLM (3).
  /// </summary>
  public unsafe bool IsMappedLicence
  {
    [return: MarshalAs(UnmanagedType.U1)]
    get
    {
        int source = *(int *)((byte *)this._cfgLicence + 120);
        switch (source)
        {
            case 2:
            case 3:
            case 4:
                return true;
            default:
                return false;
        }
    }
  }

  /// <summary>
  /// Source 4 is the virtual subset of the mapped values 2–4.
  /// </summary>
  public unsafe bool IsMappedVirtualLicence
  {
    [return: MarshalAs(UnmanagedType.U1)]
    get
    {
      return *(int *)((byte *)this._cfgLicence + 120) == 4;
    }
  }

  /// <summary>
  /// Exposes the same block typed as CfgLicence. IsForDisplay hides this pointer property.
  /// </summary>
  public unsafe CfgLicence *ConfigObject
  {
    get
    {
      return (CfgLicence *)this._cfgLicence;
    }
  }

  /// <summary>
  /// Returns the constant 21 whatever the system or licence.
  /// </summary>
  public static int LicenseSoftwareLevel()
  {
    return 21;
  }
      
  /// <summary>
  /// Calls Module1.aagb on the owning system's GodSystem; no field of this record is touched here.
  /// </summary>
  public unsafe void DecodeLicences()
  {
    Module1.aagb(this._systemdata.GodSystem);
  }

  /// <summary>
  /// The text is the localised type name, so it follows every version rule in LicenceType.
  /// ToPartialDelimitedText uses it as its first column.
  /// </summary>
  public override string ToString()
  {
    return this.LicenceType;
  }
  
  /// <summary>
  /// Must match the length of the array returned by GetDefaultDisplayFields.
  /// </summary>
  public override int GetDefaultDisplayFieldCount()
  {
    return 2;
  }
  
  // See overridden method in ManagedRecord.cs
  public override ManagedFieldInfo[] GetDefaultDisplayFields()
  {
    // Two default columns: the type name and the status.
    ManagedFieldInfo[] array = new ManagedFieldInfo[2]; 
    array[0] = new ManagedFieldInfo("LicenceType", GetDisplayName("LicenceType"));
    array[1] = new ManagedFieldInfo("Status", GetDisplayName("Status"));
    return array;
  }

  /// <summary>
  /// The licence key is the record's key field; GetKeyFieldValue returns the same property.
  /// </summary>
  public override ManagedFieldInfo[] GetKeyFields()
  {
    ManagedFieldInfo[] array = new ManagedFieldInfo[1]; 
    array[0] = new ManagedFieldInfo("LicenceKey", GetDisplayName("LicenceKey"));
    return array;
  }

  /// <summary>
  /// Only the type name is mandatory.
  /// </summary>
  public override ManagedFieldInfo[] GetMandatoryFields()
  {
    ManagedFieldInfo[] array = new ManagedFieldInfo[1]; 
    array[0] = new ManagedFieldInfo("LicenceType", GetDisplayName("LicenceType"));
    return array;
  }
  
  public override string GetKeyFieldValue()
  {
    return this.LicenceKey;
  }
  
  // See overridden method in ManagedRecord.cs
  [return: MarshalAs(UnmanagedType.U1)]
  public override bool IsForDisplay(string name)
  {
    // ConfigObject is a native pointer, and the upgrade version is already appended to LicenceType
    // for some types, so both are kept out of display.
    if(name == "ConfigObject" || name == "SoftwareUpgradeLic_LicenseVer")
    {
      return false;
    }
    else
    {
      return base.IsForDisplay(name);
    }
  }
    
  public override string GetDisplayName(string name)
  {
    // With notranslation set, the raw property name is used as the label.
    if (GenericTranslationHelper.notranslation)
    {
      return name;
    }
    return base.GetDisplayName(name);
  }
  
  // See overridden method in ManagedRecord.cs
  public static string PartialParameterNames(string delimiter)
  {
    // Headers for ToPartialDelimitedText: the first column, labelled NotUsed, carries the type
    // name and the second carries the key. With "," as the delimiter this gives
    // "NotUsed,LicenceKey".
    string partialNames = String.Empty;
    partialNames += "NotUsed" + delimiter;
    partialNames += "LicenceKey";
    return partialNames;
  }

  // See overridden method in ManagedRecord.cs
  public override string ToPartialDelimitedText(string delimiter)
  {
    // A null key is written as an empty field, so the line always has two columns: the type name
    // followed by a bare delimiter when no key is set.
    string delimitedText = ToString();
    delimitedText += delimiter;
    string key;
    if(this.LicenceKey != null) 
    {
      key = this.LicenceKey;
    }
    else
    {
      key = "";
    }
    delimitedText += key;
    return delimitedText;
  }

  /// <summary>
  /// Copies only the licence key; type, status and GUID stay as they are.
  /// </summary>
  public void CopyPartialData(ManagedCfgLicence lic)
  {
    LicenceKey = lic.LicenceKey;
  }

  // See overridden method in ManagedRecord.cs
  public static string ParameterNames(string delimiter)
  {
    // Seven header names joined by the delimiter, with no delimiter after the last.
    string names = String.Empty;
    names += "LI_Licence" + delimiter;
    names += "LI_Status" + delimiter;
    names += "LI_Type" + delimiter;
    names += "LI_Count" + delimiter;
    names += "LI_Expires" + delimiter;
    names += "LI_Guid" + delimiter;
    names += "LI_UpgradeLicVersion";
    return names;
  }
  
  // See overridden methods in ManagedRecord.cs
  public override ArrayList ValidateAllFields()
  {
    // Adds nothing beyond the base implementation.
    return base.ValidateAllFields();
  }
  
  /// <summary>
  /// Adds an error only when the property is Status, the stored status equals eDORMANT and the
  /// system is not Branch edition. The type byte then picks exactly one message. The base record's
  /// results are appended in every case.
  /// </summary>
  public override unsafe ArrayList Validate(string propertyName)
  {
    ArrayList arrayList = new ArrayList();

    if(propertyName == "Status")
    {
      unsafe
      {
        if(*(int *)((byte *)this._cfgLicence + 104) == (int)LicenceStatus.eDORMANT)
        {
          if(!this.ObjectsManagedSystem().IsBranchEdition())
          {
            byte licenceID = *((byte *)this._cfgLicence + 108); // Type
            if(licenceID == (byte)LicenceID.LICENCE_ADVANCED_CALLING_FEATURES)
            {
              this.LogValidationMessage(arrayList, "Status", ValidationErrorType.Error, ValidationException.ErrorMessage("DormantLicenseDependsOnPreferred"));
            }
            else if(licenceID == (byte)LicenceID.LICENCE_CCR_ANALOG)
            {
              this.LogValidationMessage(arrayList, "Status", ValidationErrorType.Error, ValidationException.ErrorMessage("DormantDependsOnGaldevia3rdPartyPhoneMgrPro"));
            }
            else if(licenceID == (byte)LicenceID.LICENCE_BASIC_VOICEMAIL)
            {
              this.LogValidationMessage(arrayList, "Status", ValidationErrorType.Error, ValidationException.ErrorMessage("DormantDependsOnPreferredEdition"));
            }
            else if(licenceID == (byte)LicenceID.LICENCE_VMPRO)
            {
              // With no system data the preferred-edition message is used. Otherwise a valid VMPRO
              // or VMPRO_R8 licence switches the message to PLDSLicencedVersionError.
              if((_systemdata != null) &&
                  ((_systemdata.LicenceExists(LicenceID.LICENCE_VMPRO) && _systemdata.LicenceIsValid(LicenceID.LICENCE_VMPRO)) ||
                   (_systemdata.LicenceExists(LicenceID.LICENCE_VMPRO_R8) && _systemdata.LicenceIsValid(LicenceID.LICENCE_VMPRO_R8))))
              {
                this.LogValidationMessage(arrayList, "Status", ValidationErrorType.Error, ValidationException.ErrorMessage("PLDSLicencedVersionError"));
              }
              else
              {
                this.LogValidationMessage(arrayList, "Status", ValidationErrorType.Error, ValidationException.ErrorMessage("DormantDependsOnPreferredEdition"));
              }
            }
            else if((licenceID == (byte)LicenceID.LICENCE_LMBC_BACKUP) &&
                    (this.ObjectsManagedSystem().IsGaldeviaInside() > 0) &&
                    this.ObjectsManagedSystem().Version7AndHigher)
            {
              // LMBC_BACKUP gets this message only on V7+ systems with IsGaldeviaInside() above
              // zero. Otherwise it falls through to the generic branch below.
              this.LogValidationMessage(arrayList, "Status", ValidationErrorType.Error, ValidationException.ErrorMessage("DormantDependsOnPreferredEdition"));
            }
            else if(licenceID == (byte)LicenceID.LICENCE_TELEBLOCK_ACADEMY)
            {
              this.LogValidationMessage(arrayList, "Status", ValidationErrorType.Error, ValidationException.ErrorMessage("DormantDependsOnAdvEditionLegacyCCRCCRSupervisor"));
            }
            else if(licenceID == (byte)LicenceID.LICENCE_ENHANCED_OPERATOR_CONSOLE)
            {
              this.LogValidationMessage(arrayList, "Status", ValidationErrorType.Error, ValidationException.ErrorMessage("DormantDependsOnAdvEditionLegacyCCRCCRSupervisor"));
            }
            else
            {
              // The remaining dormant types are split here. On V8+, the SVM port types point to
              // the essential edition and the listed server types follow the rules in the next
              // comment. All other types, and every type before V8, get the generic DormantLicense
              // message.
              if(this.ObjectsManagedSystem().Version8AndHigher)
              {
                licenceID = *((byte *)this._cfgLicence + 108);
                if(licenceID == (byte)LicenceID.LICENCE_SVM_PORTS ||
                   licenceID == (byte)LicenceID.LICENCE_NTUC_SVM_PORTS)
                {
                  this.LogValidationMessage(arrayList, "Status", ValidationErrorType.Error, ValidationException.ErrorMessage("DormantDependsOnEssentialEdition"));
                }
                else
                {
                  if (this.ObjectsManagedSystem().Version8AndHigher &&
                       (licenceID == (byte)LicenceID.LICENCE_CCMS ||
                        licenceID == (byte)LicenceID.LICENCE_RCC ||
                        licenceID == (byte)LicenceID.LICENCE_MMS ||
                        licenceID == (byte)LicenceID.LICENCE_CT_GATEWAY_SERVER ||
                        licenceID == (byte)LicenceID.LICENCE_SC_PORTS)) 
                  {
                      // On V8+, these server-side types name the server edition when
                      // IsGaldeviaInside() > 0. Otherwise the message depends on whether a valid
                      // VMPRO licence exists.
                      if (this.ObjectsManagedSystem().IsGaldeviaInside() > 0)
                      {
                          this.LogValidationMessage(arrayList, "Status", ValidationErrorType.Error,
                              ValidationException.ErrorMessage("DormantDependsOnServerEditionLicense"));
                      }
                      else if ((_systemdata != null) &&
                              ((_systemdata.LicenceExists(LicenceID.LICENCE_VMPRO) && _systemdata.LicenceIsValid(LicenceID.LICENCE_VMPRO)) ||
                               (_systemdata.LicenceExists(LicenceID.LICENCE_VMPRO_R8) && _systemdata.LicenceIsValid(LicenceID.LICENCE_VMPRO_R8))))
                      {
                          this.LogValidationMessage(arrayList, "Status", ValidationErrorType.Error, ValidationException.ErrorMessage("PLDSLicencedVersionError"));
                      }
                      else
                      {
                          this.LogValidationMessage(arrayList, "Status", ValidationErrorType.Error,
                              ValidationException.ErrorMessage("DormantDependsOnPreferredEdition"));
                      }
                  }
                  else
                  {
                    this.LogValidationMessage(arrayList, "Status", ValidationErrorType.Error, ValidationException.ErrorMessage("DormantLicense"));
                  }
                }
              }
              else // Pre R8.0 ServerEdition_BusinessEdition
              {
                this.LogValidationMessage(arrayList, "Status", ValidationErrorType.Error, ValidationException.ErrorMessage("DormantLicense"));
              }
            }
          }
        } 
      }
    }

    // Base validation results are added whatever the property name, after any Status error.
    arrayList.AddRange(base.Validate(propertyName));
    return arrayList;
  }
 
  /// <summary>
  /// True only when the byte at offset 116 is exactly 1.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  public unsafe bool IsVirtual()
  {
    return *((byte *)this._cfgLicence + 116) == 1;
  }
  
  /// <summary>
  /// Reads a whole int at offset 112, whereas IsVirtual reads a single byte.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  public unsafe bool IsADI()
  {
    return *(int *)((byte *)this._cfgLicence + 112) == 1;
  }

  /// <summary>
  /// The table is built on the first call and reused afterwards. For example,
  /// PLDS_LICENCE_VMPRO_PORTS gives LICENCE_VM_PORTS, and any id not listed gives LICENCE_INVALID.
  /// </summary>
  public static LicenceID GetLicIDMappedForPLDSLicID(PLDSLicenceID pldsLicID)
  {
      if (_mapPLDSLicId_to_LicId == null)
      {
          // Initialise the mapping from software licence ID to embedded licence ID
          _mapPLDSLicId_to_LicId = new Dictionary<PLDSLicenceID, LicenceID> ();
          _mapPLDSLicId_to_LicId.Add (PLDSLicenceID.PLDS_LICENCE_INVALID, LicenceID.LICENCE_INVALID);
          _mapPLDSLicId_to_LicId.Add (PLDSLicenceID.PLDS_LICENCE_EMBEDDED_VM_CHANNELS, LicenceID.LICENCE_EMBEDDED_VOICEMAIL_CHANNELS);
          _mapPLDSLicId_to_LicId.Add (PLDSLicenceID.PLDS_LICENCE_VMPRO_PORTS, LicenceID.LICENCE_VM_PORTS);
          _mapPLDSLicId_to_LicId.Add (PLDSLicenceID.PLDS_LICENCE_SIPTRUNK_CHANNELS, LicenceID.LICENCE_SIPTRUNK_CHANNELS);
          _mapPLDSLicId_to_LicId.Add (PLDSLicenceID.PLDS_LICENCE_EDITION_SERVER, LicenceID.LICENCE_BUSINESS_EDITION_RELEASE); 
          _mapPLDSLicId_to_LicId.Add (PLDSLicenceID.PLDS_LICENCE_EDITION_SERVER_RUSSIA, LicenceID.LICENCE_RUSSIAN_BUSINESS_EDITION_R9_1);
          _mapPLDSLicId_to_LicId.Add(PLDSLicenceID.PLDS_LICENCE_SYS_SELECT, LicenceID.LICENCE_SYS_SELECT);
      }

      // ContainsKey avoids the KeyNotFoundException the dictionary indexer throws for a missing
      // key.
      if (_mapPLDSLicId_to_LicId.ContainsKey(pldsLicID))
      {
          return _mapPLDSLicId_to_LicId[pldsLicID];
      }
      // Not Found
      return LicenceID.LICENCE_INVALID;
  }

  /// <summary>
  /// Wraps the raw source int at offset 120 in a LicenceSourceInfo.
  /// </summary>
  public unsafe LicenceSourceInfo Source
  {
    get
    {
      LicenceSourceInfo licenceSourceInfo = new LicenceSourceInfo();
      licenceSourceInfo.SetValue(*(int *)((byte *)this._cfgLicence + 120));
      return licenceSourceInfo;
    }
  }

  /// <summary>
  /// The WebLM source value depends on the version: 3 on V10+, 1 before. For example, a source of 3
  /// on a V9 system returns false here, while IsMappedLicence returns true.
  /// </summary>
  public unsafe bool IsFromWebLM
  {
    [return: MarshalAs(UnmanagedType.U1)]
    get
    {
      if(Version10AndHigher)
      {
        return *(int *)((byte *)this._cfgLicence + 120) == 3;
      }
      return *(int *)((byte *)this._cfgLicence + 120) == 1;
    }
  }

  public unsafe bool IsFromPLDS
  {
    [return: MarshalAs(UnmanagedType.U1)]
    get
    {
      return *(int *)((byte *)this._cfgLicence + 120) == 2;
    }
  }

  /// <summary>
  /// The raw type byte (0–255), without the remapping or localisation that LicenceType applies.
  /// </summary>
  public unsafe int LicenceEnumType
  {
    get
    {
      return (int)(*((byte *)this._cfgLicence + 108));
    }
  }
}
