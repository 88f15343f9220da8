using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Collections;

namespace Braleto.PAR.CSI.CoreServices
{
    /// <summary>
    /// Expose the AccountCode interface
    /// </summary>
    [RecordType(mRecordType.mRecordAccountCode)]
    [TemplateConfigItem(TemplateType.PIMGeneral | TemplateType.ABGSystem)]
    public unsafe partial class ManagedCfgAccountCode : ManagedRecord
    {
        #region Private Members
        /// <summary>
        /// Raw pointer into the native account code record. Every property reads and writes through
        /// it, so the record must outlive this object.
        /// </summary>
        protected CfgAccountCode* _ac;
        private readonly AccountCodeValidator3v2 null_AccountCode = new AccountCodeValidator3v2();
        #endregion //Members
        #region public members
        /// <summary>
        /// Left null by the constructor; nothing shown here fills it.
        /// </summary>
        public String[,] _displayNames;
        #endregion
        #region Constructor
        /// <summary>
        /// ManagedCfgAccountCode - Default Constructor for the Acount Code View Class
        /// </summary>
        public ManagedCfgAccountCode( ManagedCfgSystem mSystem, CfgAccountCode* ac ) :
             base( mSystem, ManagedRecordType.mRecordAccountCode, ( ConfigObj* )ac )
        {
            // The flag is set only after every assignment in the try block has run, so
            // Dispose(true) runs only if one of them throws.
            bool bError = false;
            try
            {
                _ac = ac;
                _displayNames = null;
                bError = true;
            }
            finally
            {
                // On success the flag is true and the object is kept; on a failed construction it
                // is disposed before the exception leaves.
                if(!bError)
                {
                    Dispose( true );
                }
            }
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
				// The GUID is stored natively and converted to and from text on each access; the
				// getter never caches it.
				return ManagedAssistant.GuidAsString( &_ac->uiGUID );
			}
			set
			{
				ManagedAssistant.CopyGuidFromString( &_ac->uiGUID, value );
			}
		}

        /// <summary>
        /// Manual VRL.
        /// </summary>
        public bool ManualVRL
        {
            [return: MarshalAs( UnmanagedType.U1 )]
            get
            {
                // Only a stored 1 reads as true; any other byte value reads as false.
                return _ac->bManualVRL == 1 ? true : false;
            }
            [param: MarshalAs( UnmanagedType.U1 )]
            set
            {
                *( bool* )&_ac->bManualVRL = value;
            }
        }
        /// <summary>
        /// Auto VRL.
        /// </summary>
        public uint AutoVRL
        {
            get
            {
                return _ac->uiAutoVRL;
            }
            set
            {
                // The value is cut to a byte before it is stored, so only 0..255 survive; 300 is
                // stored as 44 (300 mod 256).
                _ac->uiAutoVRL = (byte)value;
            }
        }
        /// <summary>
        /// Active voice recording configuration applicable to outbound calls.
        /// </summary>
        public ManagedAutoRecInfoId RecordOutbound
        {
            get
            {
                return new ManagedAutoRecInfoId( _ac->uiRecordOutbound );
            }
            set
            {
                // Stores the native form of the recording id; the getter wraps the same value in a
                // new ManagedAutoRecInfoId on each read.
                _ac->uiRecordOutbound = (AutoRecording)value.Native;
            }
        }
        /// <summary>
        /// Active voice recording configuration applicable to inbound calls.
        /// </summary>
        public ManagedAutoRecInfoId RecordInbound
        {
            get
            {
                return new ManagedAutoRecInfoId( _ac->uiRecordInbound );
            }
            set
            {
                _ac->uiRecordInbound = (AutoRecording)value.Native;
            }
        }

        /// <summary>
        /// Time Profile.
        /// </summary>
        public String TimeProfile
        {
            get
            {
                return new String( _ac->wzTimeProfile );
            }
            set
            {
                // The limit passed with the value is 16, the same as for AccountCode; CLI uses 34.
                ManagedAssistant.CopyManagedString( _ac->wzTimeProfile, value, 16 );
            }
        }
        /// <summary>
        /// Calling Line Identification.
        /// </summary>
        public String CLI
        {
            get
            {
                return new String( _ac->wzCLI );
            }
            set
            {
                ManagedAssistant.CopyManagedString( _ac->wzCLI, value, 34 );
            }
        }
        /// <summary>
        /// Account Code.
        /// </summary>
        public String AccountCode
        {
            get
            {
                return new String( _ac->wzAccountCode );
            }
            set
            {
                ManagedAssistant.CopyManagedString( _ac->wzAccountCode, value, 16 );
            }
        }

        /// <summary>
        /// Config Object.
        /// </summary>
        public CfgAccountCode* ConfigObject
        {
            get
            {
                return ( _ac );
            }
        }
        /// <summary>
        /// AutoRecMailBox.
        /// </summary>
        public String AutoRecMailBox
        {
            get
            {
                // Both mailbox properties are read-only and are worked out from the mailbox field
                // together with the account code.
                return ( _getAccountCodeMailBoxReference( _ac->wzAutoRecMailbox, _ac->wzAccountCode ) );
            }
        }
        /// <summary>
        /// ManualRecMailBox.
        /// </summary>
        public String ManualRecMailBox
        {
            get
            {
                return ( _getAccountCodeMailBoxReference( _ac->wzManualRecMailbox, _ac->wzAccountCode ) );
            }
        }
        /// <summary>
        /// PartnerIndex
        /// </summary>
        public uint PartnerIndex
        {
            get
            {
                return _ac->uiPartnerIndex;
            }
            set
            {
                // As with AutoVRL, the value is cut to a byte, so 256 is stored as 0.
                _ac->uiPartnerIndex = (byte)value;
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Parameter Names for the AccountCodes as a String.
        /// </summary>
        /// <param name="delimiter">The character to be embedded between each item.</param>
        /// <returns>The constructed Account CodesParameter Names List String.</returns>
        public static string ParameterNames( string delimiter )
        {
            // Column order must match WriteDelimitedText field for field, or exported rows will
            // sit under the wrong headers.
            String names = String.Empty;
            names += "AC_AccountCode" + delimiter;
            names += "AC_Cli" + delimiter;
            names += "AC_RecordInbound" + delimiter;
            names += "AC_RecordOutbound" + delimiter;
            names += "AC_TimeProfile" + delimiter;
            names += "AC_AutoVRL" + delimiter;
            names += "AC_GUID" + delimiter;
            names += "AC_ManualVRL" + delimiter;
            names += "AC_AutoRecMailBox" + delimiter;
            names += "AC_ManualRecMailBox";
            // The partner column is added only on partner systems. WriteDelimitedText and ToXml
            // test the same flag, so header and rows stay in step.
            if( ManagedCfgSystem._partnerSystem )
            {
                names += delimiter + "AC_PartnerIndex";
            }
            return ( names );
        }
        /// <summary>
        /// Returns a string representation of an acct code object.
        /// </summary>
        /// <returns>The acct code name.</returns>
        public override string ToString()
        {
            // The account code is both the display text and the key value, see GetKeyFieldValue.
            return ( new String( _ac->wzAccountCode ) );
        }
        /// <summary>
        /// Returns the name of the key field.
        /// </summary>
        /// <returns>The acct key field value.</returns>
        public override string GetKeyFieldValue()
        {
            return ( new String( _ac->wzAccountCode ) );
        }
        /// <summary>
        /// Returns the number of fields flagged as ForDisplay in this view class.
        /// </summary>
        /// <returns> 
        /// The number of fields flagged as ForDisplay. Legal return values are 0..N.
        ///</returns>
        public override int GetDefaultDisplayFieldCount()
        {
            // Must equal the length of the array built by GetDefaultDisplayFields.
            return ( 2 );
        }
        /// <summary>
        /// Returns an array of string containing the names of the fields flagged as ForDisplay in this view class.
        /// </summary>
        /// <returns> 
        /// An array of strings. 
        ///</returns>
        public override ManagedFieldInfo[] GetDefaultDisplayFields()
        {
            ManagedFieldInfo[] fields = new ManagedFieldInfo[ 2 ];
            fields[ 0 ] = new ManagedFieldInfo( "AccountCode", GetDisplayName( "AccountCode" ) );
            fields[ 1 ] = new ManagedFieldInfo( "CLI", GetDisplayName( "CLI" ) );
            return ( fields );
        }
        /// <summary>
        /// Returns an array of string containing the names of the fields flagged as Key in this view class.
        /// </summary>
        /// <returns> 
        /// An array of strings. 
        ///</returns>
        public override ManagedFieldInfo[] GetKeyFields()
        {
            ManagedFieldInfo[] fields = new ManagedFieldInfo[ 1 ];
            fields[ 0 ] = new ManagedFieldInfo( "AccountCode", GetDisplayName( "AccountCode" ) );
            return ( fields );
        }
        /// <summary>
        /// Returns true if the supplied field is flagged as key, false otherwise.
        /// </summary>
        /// <param name="pFieldName"> The field name to check for the key flag.</param>
        /// <returns> 
        /// A Boolean value: TRUE if the field is key otherwise false.
        ///</returns>
        [return: MarshalAs( UnmanagedType.U1 )]
        public override bool IsKeyField( string pFieldName )
        {
            // AccountCode is the only key field, and the name match is case-sensitive.
            return ( pFieldName == "AccountCode" ? true : false );
        }
        /// <summary>
        /// Get the Value for a specified field name.
        /// </summary>
        /// <param name="fieldname"> The field name to get value.</param>
        /// <returns> 
        /// The String value of the fields value.
        ///</returns>
        public override string GetFieldValue( string fieldname )
        {
            // The field name is looked up as a public property of the runtime type. An unknown
            // name gives null here and is passed to the base unchanged.
            System.Reflection.PropertyInfo propInfo = GetType().GetProperty( fieldname );
            // Recording ids are turned into text through their own ToString; every other property
            // goes to the base.
            if( propInfo != null && propInfo.PropertyType.FullName == "ManagedAutoRecInfoId" )
            {
                return ( ( propInfo.GetValue( this, null ) as ManagedAutoRecInfoId ).ToString() );
            }

            return (base.GetFieldValue( fieldname ));
        }

        /// <summary>
        /// Returns true if the supplied field is flagged as ForDisplay, false otherwise.
        /// </summary>
        /// <param name="name"> The field name to check for ForDisplay flag on.</param>
        /// <returns> 
        /// A Boolean value: TRUE if the field is ForDisplay otherwise false.
        ///</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool IsForDisplay(string name)
        {
            return base.IsForDisplay(name);
        }

        /// <summary>
        /// Validate the field value.
        /// </summary>
        /// <param name="propertyName">The field name to ckeck for validation</param>
        /// <returns>all validation error</returns>
        public override System.Collections.ArrayList Validate( string propertyName )
        {
            // Skip some fields from validation only in some cases
            // When the field is skipped, an empty list is returned and neither the base nor the
            // account code checks run.
            if(SkipFieldValidation(propertyName))
                return new ArrayList(); // don't validate at all;

            System.Collections.ArrayList errors = new System.Collections.ArrayList();

            // Base errors come first in the list, then the account-code-specific ones.
            errors.AddRange(base.Validate(propertyName));
            errors.AddRange(ValidationHelpers.ValidateAccountCode(this));
            return errors;
        }
        /// <summary>
        /// Serialise data object to CSV text format
        /// </summary>
        /// <param name="delimiter">
        /// The separator placed between the fields.
        /// </param>
        /// <returns>
        /// CSV text marked by serialise class</returns>
        public override string ToPartialDelimitedText( String delimiter )
        {
            // Gives only the account code and CLI columns, in the order of PartialParameterNames.
            String strOutput = String.Empty;
            strOutput += new String( _ac->wzAccountCode ) ?? "";
            strOutput += delimiter;
            strOutput += new String( _ac->wzCLI ) ?? "";
            return ( strOutput );
        }

        /// <summary>
        /// Parameter Names for the AccountCodes as a String.
        /// </summary>
        /// <param name="delimiter">The character to be embedded between each item.</param>
        /// <returns>The constructed Account CodesParameter Names List String.</returns>
        public static string PartialParameterNames( string delimiter )
        {
            String names = String.Empty;
            names += "AC_AccountCode" + delimiter;
            names += "AC_Cli" + delimiter;
            return ( names );
        }
        
        /// <summary>
        /// Serialise data object to CSV text format
        /// </summary>
        /// <param name="header">
        /// Flag to indicate if header row is to be generated (i.e. name of field)
        /// </param>
        /// <returns>
        /// CSV text marked by serialise class
        /// </returns>
        public override string WriteDelimitedText( String header, String delimiter )
        {
            String strOutput = String.Empty;
            strOutput += new String( _ac->wzAccountCode ) + delimiter;
            strOutput += new String( _ac->wzCLI ) + delimiter;
            // The recording ids are written as their native numbers, not as ToString text, unlike
            // GetFieldValue.
            strOutput += new ManagedAutoRecInfoId( _ac->uiRecordInbound ).Native + delimiter;
            strOutput += new ManagedAutoRecInfoId( _ac->uiRecordOutbound ).Native + delimiter;
            strOutput += new String( _ac->wzTimeProfile ) + delimiter;
            uint idAutoVRL1 = _ac->uiAutoVRL;
            strOutput += Convert.ToString( idAutoVRL1 ) + delimiter;
            strOutput += ManagedAssistant.GuidAsString( &_ac->uiGUID ) + delimiter;
            // Convert.ToString on a bool gives "True" or "False" here, whereas ToXml writes
            // lowercase text.
            strOutput += Convert.ToString( _ac->bManualVRL == 1 ? true : false ) + delimiter;
            // The mailbox columns use the derived properties, so the exported text is the resolved
            // reference, not the raw stored field.
            strOutput += AutoRecMailBox + delimiter;
            strOutput += ManualRecMailBox;
            if( ManagedCfgSystem._partnerSystem )
            {
                strOutput += delimiter;
                // The partner index is cut to a byte, the same width the setter stores.
                uint idPartnerIndex = ( byte )_ac->uiPartnerIndex;
                strOutput += idPartnerIndex;
            }
            return ( strOutput );
        }
        /// <summary>
        /// Serialise data object to Xml Text format
        /// </summary>
        /// <param name="writer">
		/// In-memory Buffer for Writing the configuration data</param>
        public override void ToXml( ManagedXMLWriter writer )
        {
            writer.WriteStartElement( "AccountCode" );
            // The GUID goes out as an attribute and every other field as a child element.
            writer.WriteAttribute( "GUID", ManagedAssistant.GuidAsString( &_ac->uiGUID ) );
            writer.WriteElement( "AccountCode", new String( _ac->wzAccountCode ) );
            writer.WriteElement( "CLI", new String( _ac->wzCLI ) );
            writer.WriteElement( "RecordInbound", new ManagedAutoRecInfoId( _ac->uiRecordInbound ).Native.ToString() );
            writer.WriteElement( "RecordOutbound", new ManagedAutoRecInfoId( _ac->uiRecordOutbound ).Native.ToString() );
            writer.WriteElement( "TimeProfile", new String( _ac->wzTimeProfile ) );
            // The boolean is lowered to "true" or "false" so the XML holds the lowercase form.
            writer.WriteElement( "ManualVRL", Convert.ToBoolean( _ac->bManualVRL == 1 ? true : false ).ToString().ToLower() );
            writer.WriteElement( "AutoVRL", Convert.ToUInt32( _ac->uiAutoVRL ).ToString() );
            writer.WriteElement( "AutoRecMailBox", AutoRecMailBox );
            writer.WriteElement( "ManualRecMailBox", ManualRecMailBox );
            // The partner element is written only when the partner flag is set, matching the
            // delimited output.
            if( ManagedCfgSystem._partnerSystem )
            {
                uint idPartnerIndex = _ac->uiPartnerIndex;
                writer.WriteElement( "PartnerIndex", idPartnerIndex.ToString() );
            }
            writer.WriteEndElement();
        }

        #endregion
    }
}
