/*
 * Exposes one Zang account-sync configuration record, held in a native struct reached through a
 * pointer, as managed properties, and converts it to and from text. The pointer is supplied
 * through ZangSync, and every instance member except SkipFieldValidation dereferences it, so it
 * must be assigned first. Flags are stored as sbyte 0 or 1, strings in buffers written through
 * ManagedAssistant.CopyManagedString, and the sync mode as an int cast from
 * EnableSettingsFileURLSyncTypes. ToSingleBarString emits the nine fields in ParameterNames order,
 * ToXml writes one element per field, and FromXml overwrites only the fields whose elements are
 * present.
 */
using System;
using System.Xml;

using Galdevia.ACT.Presentation.Models;


namespace Galdevia.ACT.PersistenceManager.Records {
/// <summary>
/// Generated ManagedCfgZangSyncSettings class
/// </summary>
public class ManagedCfgZangSyncSettings : ContainedValidatedRecord {

   // Auto-generated method
   //
   public override bool SkipFieldValidation(string propertyName) {
      // Answers true for every property name passed, whatever it is.
      return true;
   }

   // Auto-generated property
   //
   public bool ZangEnabled {
      // Only a stored value of exactly 1 reads as true, so 2 or -1 read as false; the setter only
      // ever stores 0 or 1.
      get { unsafe { return ( _zang->isEnabled == 1 ) ? true : false; } }
      set { unsafe { _zang->isEnabled = (sbyte) ( ( value == false ) ? 0 : 1 ); } }
   }
   public bool UserSyncEnabled {
      get { unsafe { return ( _zang->isUserSyncEnabled == 1 ) ? true : false; } }
      set { unsafe { _zang->isUserSyncEnabled = (sbyte) ( ( value == false ) ? 0 : 1 ); } }
   }
   public bool ManualSyncEnabled {
      get { unsafe { return ( _zang->isManualSyncEnabled == 1 ) ? true : false; } }
      set { unsafe { _zang->isManualSyncEnabled = (sbyte) ( ( value == false ) ? 0 : 1 ); } }
   }
   public string ZangAccountURL {
      get { unsafe { return new string( _zang->settingsURL ); } }
      // The third argument is the per-field number passed with each buffer: 80 for URL and domain,
      // 150 for key and secret, 16 for profile name. FromXml repeats the same numbers, so keep
      // them in step.
      set { unsafe { ManagedAssistant.CopyManagedString( _zang->settingsURL, value, 80 );  }}
   }
   public string ZangDomain {
      get { unsafe { return new string( _zang->settingsDomain ); } }
      set { unsafe { ManagedAssistant.CopyManagedString( _zang->settingsDomain, value, 80 );  }}
   }
   public string ZangAPIKey {
      get { unsafe { return new string( _zang->settingsKey ); } }
      set { unsafe { ManagedAssistant.CopyManagedString( _zang->settingsKey, value, 150 );  }}
   }
   public string ZangAPISecret {
      get { unsafe { return new string( _zang->settingsSecret ); } }
      set { unsafe { ManagedAssistant.CopyManagedString( _zang->settingsSecret, value, 150 );  }}
   }
   public string ZangProfileName {
      get { unsafe { return new string( _zang->firstNameSource ); } }
      set { unsafe { ManagedAssistant.CopyManagedString( _zang->firstNameSource, value, 16 );  }}
   }
   public ManagedEnableSettingsFileURLSyncInfo EnableSettingsFileURLSync {
      // Each read builds a new wrapper from the stored int, so changes to the returned object are
      // not stored; assign the property to change the mode.
      get { unsafe { ManagedEnableSettingsFileURLSyncInfo result = new ManagedEnableSettingsFileURLSyncInfo(); result.SetValue( ( EnableSettingsFileURLSyncTypes ) _zang->isSyncEnabled ); return result;}}
      set { unsafe { _zang->isSyncEnabled = ( int ) ( (EnableSettingsFileURLSyncTypes ) ( value.Value ) ); }}
   }

   // Auto-generated property for naked cfg data fields
   //
   public unsafe CfgApplicationZangAccountSync * ZangSync {
      // Every other instance member dereferences this pointer; this class has no code that
      // allocates or frees the struct behind it.
      get { unsafe { return _zang; } }
      set { unsafe { _zang = value; } }
   }
   private unsafe CfgApplicationZangAccountSync * _zang;

   // Auto-generated property containing parameter names in the form: "a|b|c"
   //
   public static string ParameterNames( string delimiter ) {
   // With delimiter "|" this yields
   // "EnableGaldeviaCloudAccount|ZangUrl|...|EnableSettingsFileURLSync": nine names with the
   // delimiter only between them, in the column order ToSingleBarString uses.
   string result = string.Empty;
      result += "EnableGaldeviaCloudAccount" + delimiter;
      result += "ZangUrl" + delimiter;
      result += "ZangDomain" + delimiter;
      result += "ZangAPIkey" + delimiter;
      result += "ZangkeySecret" + delimiter;
      result += "EnableUserSynchronization" + delimiter;
      result += "ZangManualSynchronization" + delimiter;
      result += "ZangProfileName" + delimiter;
      result += "EnableSettingsFileURLSync";

      return result;
   }

   // Auto-generated serialization
   //
   public string ToSingleBarString() {
      string result = string.Empty;
      string d = "|";
      unsafe {
         // Booleans come out as Convert.ToString's "True" or "False", whereas ToXml lowercases
         // them.
         result += Convert.ToString( _zang->isEnabled == 1 ) + d;
         result += new string( _zang->settingsURL ) + d;
         result += new string( _zang->settingsDomain ) + d;
         result += new string( _zang->settingsKey ) + d;
         result += new string( _zang->settingsSecret ) + d;
         result += Convert.ToString( _zang->isUserSyncEnabled == 1 ) + d;
         result += Convert.ToString( _zang->isManualSyncEnabled == 1 ) + d;
         result += new string( _zang->firstNameSource ) + d;
         // The mode text comes from the EnableSettingsFileURLSync getter's Native value rather
         // than the raw stored int.
         result += EnableSettingsFileURLSync.Native.ToString();

      }
      return result;
   }

   // Auto-generated serialization
   //
   public void ToXml( ManagedXMLWriter writer ) {
      // The writer's current object is saved and restored around these writes, so an enclosing
      // serializer gets its own context back afterwards.
      object saveObject = writer.GetObject();
      writer.SetObject( this );
      unsafe {
         writer.WriteElement( "ZangEnabled", ( _zang->isEnabled == 1 ).ToString().ToLower() );
         writer.WriteElement( "ZangAccountURL", new string( _zang->settingsURL ) );
         writer.WriteElement( "ZangDomain", new string( _zang->settingsDomain ) );
         writer.WriteElement( "ZangAPIKey", new string( _zang->settingsKey ) );
         writer.WriteElement( "ZangAPISecret", new string( _zang->settingsSecret ) );
         writer.WriteElement( "UserSyncEnabled", ( _zang->isUserSyncEnabled == 1 ).ToString().ToLower() );
         writer.WriteElement( "ManualSyncEnabled", ( _zang->isManualSyncEnabled == 1 ).ToString().ToLower() );
         writer.WriteElement( "ZangProfileName", new string( _zang->firstNameSource ) );
         writer.WriteElement( "EnableSettingsFileURLSync",EnableSettingsFileURLSync.Native.ToString());
      }
      writer.SetObject( saveObject );
   }

   // Auto-generated deserialization
   //
   public void FromXml( XmlNode node,
                       bool bMerge ) {
      if (node != null) { 
         XmlNodeConfigReader reader = new XmlNodeConfigReader( node );
         unsafe {
            string valueStr;
            // Each element is first probed with the sentinel default "Not Set". Only when the
            // result differs is it read again, with the field's current value as default, and
            // stored, so absent elements leave their fields unchanged.
            if ( reader.SelectXmlElementValue( "Not Set", "ZangEnabled" ) != "Not Set" ) {
               // Convert.ToBoolean accepts "true" or "false" in any case, matching ToXml's
               // lowercase output; other text throws FormatException, which leaves fields already
               // loaded changed and later ones untouched.
               _zang->isEnabled = (sbyte) ( ( Convert.ToBoolean( reader.SelectXmlElementValue( ( _zang->isEnabled == 1 ).ToString(),"ZangEnabled" ) ) == false ) ? 0 : 1 );
            }
            valueStr = reader.SelectXmlElementValue( "Not Set", "ZangAccountURL" );
            if (valueStr != "Not Set")
               ManagedAssistant.CopyManagedString( _zang->settingsURL,reader.SelectXmlElementValue( new string(_zang->settingsURL),"ZangAccountURL" ), 80 );
            if ( reader.SelectXmlElementValue( "Not Set", "ZangDomain" ) != "Not Set" )
               ManagedAssistant.CopyManagedString( _zang->settingsDomain,reader.SelectXmlElementValue( new string(_zang->settingsDomain),"ZangDomain" ), 80 );
            if ( reader.SelectXmlElementValue( "Not Set", "ZangAPIKey" ) != "Not Set" )
               ManagedAssistant.CopyManagedString( _zang->settingsKey,reader.SelectXmlElementValue( new string(_zang->settingsKey),"ZangAPIKey" ), 150 );
            if ( reader.SelectXmlElementValue( "Not Set", "ZangAPISecret" ) != "Not Set" )
               ManagedAssistant.CopyManagedString( _zang->settingsSecret,reader.SelectXmlElementValue( new string(_zang->settingsSecret),"ZangAPISecret" ), 150 );
            if ( reader.SelectXmlElementValue( "Not Set", "UserSyncEnabled" ) != "Not Set" )
               _zang->isUserSyncEnabled = (sbyte) ( ( Convert.ToBoolean( reader.SelectXmlElementValue( ( _zang->isUserSyncEnabled == 1 ).ToString(),"UserSyncEnabled" ) ) == false ) ? 0 : 1 );
            if ( reader.SelectXmlElementValue( "Not Set", "ManualSyncEnabled" ) != "Not Set" )
               _zang->isManualSyncEnabled = (sbyte) ( ( Convert.ToBoolean( reader.SelectXmlElementValue( ( _zang->isManualSyncEnabled == 1 ).ToString(),"ManualSyncEnabled" ) ) == false ) ? 0 : 1 );
            if ( reader.SelectXmlElementValue( "Not Set", "ZangProfileName" ) != "Not Set" ) {
               ManagedAssistant.CopyManagedString( _zang->firstNameSource,reader.SelectXmlElementValue( new string(_zang->firstNameSource),"ZangProfileName" ), 16 );
            }
            if ( reader.SelectXmlElementValue( "Not Set", "EnableSettingsFileURLSync" ) != "Not Set" ) {
               valueStr = reader.SelectXmlElementValue( EnableSettingsFileURLSync.Native.ToString(),"EnableSettingsFileURLSync" );
               ManagedEnableSettingsFileURLSyncInfo generatedEnable = new ManagedEnableSettingsFileURLSyncInfo();
               // The element text goes through FromEnumString and the wrapper before being cast to
               // the int the struct stores.
               generatedEnable.SetValue( GenericEnumClass<EnableSettingsFileURLSyncTypes>.FromEnumString( valueStr ) );
               _zang->isSyncEnabled = (int) (  ( EnableSettingsFileURLSyncTypes ) ( generatedEnable.Value ) );
            }
         }
      }
   }
}
}
