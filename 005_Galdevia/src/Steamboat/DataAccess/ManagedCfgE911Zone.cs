/*
 * Wraps a native CfgE911Zone configuration record for managed code: one constructor adopts an
 * existing native pointer, the other allocates and constructs a fresh one. Every property, lookup
 * and serializer then reads or writes the name, line type, station list and trunk list through
 * that single pointer. Validate passes each property name to shared helper checks, and the static
 * lookups scan the system's zone list for a zone by name, by extension GUID or by line number.
 * ToXml and FromXml carry the record to and from XML, and FromXml builds a native string entry for
 * each listed extension and trunk.
 */
using System;
using System.Collections;
using System.Xml;


namespace Steamboat.DataAccess
{
	[TemplateConfigItem(TemplateType.PIMHardware|TemplateType.ABGSystem)]
    [RecordTypeAttribute((int)ManagedRecord.ManagedRecordType.mRecordE911Zone)]
    public partial class ManagedCfgE911Zone : ManagedRecord
	{
		#region C O N S T R U C T O R S
		private readonly ManagedCfgE911Zone.StationsValidator2v1		null_Stations;
		private readonly ManagedCfgE911Zone.NameValidator2v1			null_Name;
		private readonly ManagedCfgE911Zone.TrunksValidator2v1			null_Trunks;
		/// <summary>
		/// Native record that every member dereferences; the allocating constructor leaves it null
		/// when malloc returns null.
		/// </summary>
		private unsafe CfgE911Zone*										_cfgE911Zone;

		/// <summary>
		/// Adopts a native record owned elsewhere and gives the same pointer to the base class as
		/// its ConfigObj data.
		/// </summary>
		unsafe public ManagedCfgE911Zone( ManagedCfgSystem sys, CfgE911Zone* e ): base(sys, ManagedRecordType.mRecordE911Zone, (ConfigObj*)e)
		{
			this.null_Stations = new ManagedCfgE911Zone.StationsValidator2v1();
			this.null_Name = new ManagedCfgE911Zone.NameValidator2v1();
			this.null_Trunks = new ManagedCfgE911Zone.TrunksValidator2v1();

			bool	initialized	= false;

			try
			{
				_cfgE911Zone = e;
				initialized = true;
			}
			finally
			{
				// initialized only stays false if the assignment above throws, so Dispose(true)
				// runs only on a failed construction.
				if ( !initialized )
				{
					Dispose( true );
				}
			}
			return;
		}

		/// <summary>
		/// Builds a new record. The base class gets null here, so ObjectsData has to be set by hand
		/// once the native object exists.
		/// </summary>
		unsafe public ManagedCfgE911Zone( ManagedCfgSystem sys ): base(sys, ManagedRecordType.mRecordE911Zone, null)
		{
			this.null_Stations = new ManagedCfgE911Zone.StationsValidator2v1();
			this.null_Name = new ManagedCfgE911Zone.NameValidator2v1();
			this.null_Trunks = new ManagedCfgE911Zone.TrunksValidator2v1();

			bool	initialized	= false;

			try
			{
				CfgE911Zone* e;
				// Allocates the 204-byte native block. A null result is not an error: e becomes
				// null and the record is left with no native data.
				CfgE911Zone* cfge911zone = (CfgE911Zone*)ManagedLibraryHelper.malloc( 204 );
				bool	constructed	= false;
				try
				{
					if ( cfge911zone != null )
					{
						e = ManagedLibraryHelper.Ctor( cfge911zone, 0, 1 );
						constructed = true;
					}
					else
					{
						e = null;
						constructed = true;
					}
				}
				finally
				{
					// The block is freed only if Ctor throws; after a successful Ctor the record
					// owns the memory.
					if ( !constructed )
					{
						ManagedLibraryHelper.free( cfge911zone );
					}
				}
				_cfgE911Zone = e;
				ObjectsData = (ConfigObj*)e;
				initialized = true;
			}
			finally
			{
				if ( !initialized )
				{
					Dispose( true );
				}
			}
			return;
		}


		/// <summary>
		/// Validation stops at once with an empty list when SkipFieldValidation says so. Otherwise
		/// the base class messages come first, followed by the checks for the one named property.
		/// </summary>
		unsafe public override ArrayList Validate( string propertyName )
		{
			ArrayList messages = new ArrayList();
			if (SkipFieldValidation(propertyName) == true)
			{
				return messages;
			}

			messages.AddRange(base.Validate(propertyName));

			if( propertyName == "Stations" )
			{
				// A zone with no stations is an error unless its name is exactly "Default".
				// Returning at this point means CheckZoneStations never runs on an empty zone.
				if( _cfgE911Zone->NumberStations == 0 && _cfgE911Zone->GetName() != "Default" )
				{
					LogValidationMessage( messages, propertyName, ValidationErrorType.Error, ValidationException.ErrorMessage("E911ZoneStations-ErrorMsg") );
					return messages;
				}
				else
				{
					messages.AddRange(ValidationHelpers.CheckZoneStations(this));
				}
			}
			else if( propertyName == "Name" )
			{
				messages.AddRange(ValidationHelpers.CheckForDuplicateZoneName(this));
			}
			else if( propertyName == "Trunks" )
			{
				// Trunk checks run only when the zone has at least one trunk; a zone with no
				// trunks passes.
				if( _cfgE911Zone->NumberTrunks > 0 )
				{
					messages.AddRange(ValidationHelpers.CheckE911Trunks(this));
				}
			}
			return messages;
		}
		#endregion C O N S T R U C T O R S


		#region P R O P E R T I E S
		unsafe public string Name
		{
			// The write goes straight into the native sName buffer, and 16 is passed to the copy
			// helper as the length limit.
			set{ManagedAssistant.CopyManagedString(_cfgE911Zone->sName, value, (ushort)16);}
			get{return _cfgE911Zone->GetName();}
		}

		unsafe public int NumberStations
		{
			get{return _cfgE911Zone->NumberStations;}
		}

		unsafe public int NumberTrunks
		{
			get{return _cfgE911Zone->NumberTrunks;}
		}

		unsafe public ManagedLineTypeId LineType
		{
			set{_cfgE911Zone->line_type = value.line_type;}
			get{return new ManagedLineTypeId(_cfgE911Zone->line_type);}
		}

		/// <summary>
		/// The default zone is recognised by its name alone, the same "Default" test that Validate
		/// uses.
		/// </summary>
		unsafe public bool IsDefaultZone
		{
			get{return _cfgE911Zone->GetName() == "Default" ;}
		}

		unsafe public CfgE911Zone* ConfigObj
		{
			get{return _cfgE911Zone;}
		}		
		#endregion P R O P E R T I E S




		#region M E T H O D S
		unsafe public void AddExtn( ManagedCfgExtn e )
		{
			_cfgE911Zone->Add( e.ConfigObj );
		}

		unsafe public void Remove( ManagedCfgExtn e )
		{
			_cfgE911Zone->Remove( e.ConfigObj );
		}

		unsafe public void AddLine( ManagedCfgLine l )
		{
			_cfgE911Zone->Add( (CfgLine*)l.ObjectsData );
		}

		unsafe public void RemoveLine( ManagedCfgLine l )
		{
			_cfgE911Zone->Remove( (CfgLine*)l.ObjectsData );
		}

		/// <summary>
		/// A null or empty name returns the default zone, and any other name must match exactly.
		/// The first match in the order of sys.E911Zones() wins, and null comes back when nothing
		/// matches.
		/// </summary>
		unsafe public static ManagedCfgE911Zone ZoneByName( ManagedCfgSystem sys, string n )
		{
			ManagedCfgE911Zone zone;
			int i;
			ArrayList zones = sys.E911Zones( );
			for ( i = 0; i < zones.Count; i++ )
			{
				zone = (ManagedCfgE911Zone)(zones[i]);
				if( n == null || n.Length == 0 )
				{
					if ( zone.IsDefaultZone == true )
					{
						return zone;
					}
					continue;
				}
				else if ( zone._cfgE911Zone->GetName() == n )
				{
					return zone;
				}
			}
			return null;
		}

		/// <summary>
		/// The inner loop walks each zone's Stations and compares them by GuidEquals, so the
		/// extension is found by GUID, not by object identity. The first zone that contains it is
		/// returned, or null if none does.
		/// </summary>
		public static ManagedCfgE911Zone ZoneByExtension( ManagedCfgSystem sys, ManagedCfgExtn e )
		{
			int i, numTrunks;
			ManagedCfgE911Zone	zone;
			ArrayList zones = sys.E911Zones( );
			ArrayList lines;
			for ( i = 0; i < zones.Count; i++ )
			{
				zone = (ManagedCfgE911Zone)(zones[i]);
				lines = zone.Stations;
				for ( numTrunks = 0; numTrunks < lines.Count; numTrunks ++ )
				{
					if( ((ManagedCfgExtn)(lines[numTrunks])).GuidEquals( e ) )
					{
						return zone;
					}
				}				
			}
			return null;
		}

		/// <summary>
		/// Matches trunks by LineNumber only, so any line object carrying the same number finds the
		/// zone.
		/// </summary>
		public static ManagedCfgE911Zone ZoneByLine( ManagedCfgSystem sys, ManagedCfgLine l )
		{
			int i, s;
			ManagedCfgE911Zone	zone;
			ArrayList zones = sys.E911Zones( );
			ArrayList lines;
			for ( i = 0; i < zones.Count; i++ )
			{
				zone = (ManagedCfgE911Zone)(zones[i]);
				lines = zone.Trunks;
				for ( s = 0; s < lines.Count; s++ )
				{
					if( ((ManagedCfgLine)(lines[s])).LineNumber == l.LineNumber )
					{
						return zone;
					}
				}				
			}
			return null;
		}
		#endregion M E T H O D S

	
		/// <summary>
		/// Joins five column names with the delimiter and no trailing delimiter; with "," the
		/// result is "EZ_NAME,EZ_Extensions,EZ_LineType,EZ_Lines,EZ_Guid".
		/// </summary>
		public static new string ParameterNames(string delimiter)
		{
			string str = string.Empty;

			str += "EZ_NAME"+ delimiter;
			str += "EZ_Extensions" + delimiter;
			str += "EZ_LineType" + delimiter;
			str += "EZ_Lines" + delimiter;
			str += "EZ_Guid";

			return str;
		}
		
		unsafe public override void ToXml( ManagedXMLWriter writer )
		{
            // The writer is bound to this record for the whole element and released at the end.
            writer.SetObject(this);
			writer.WriteStartElement("E911Zone");
			writer.WriteAttribute("GUID", GetGuidValueAsHexStr());
			
			writer.WriteElement("Name", _cfgE911Zone->GetName( ) );

			ManagedLineTypeId zoneLineType = new ManagedLineTypeId( _cfgE911Zone->line_type );
			// The line type is written as the LineTypeInfo enum member name, which FromXml reads
			// back with Enum.Parse.
			writer.WriteElement("LineType", ((LineTypeInfo)zoneLineType.line_type).ToString() );

			
			ArrayList extList = Extns;
			// A list section is written only when the writer allows it and the list is not empty,
			// so an empty zone has no Extns or Trunks element at all.
			if(writer.ShouldWrite("Extns") && extList.Count > 0)
			{
				writer.WriteStartElement("Extns");
				int i;
				for (i=0; i<extList.Count; i++)
				{
					writer.WriteElement("Extn", extList[i].ToString());
				}
				writer.WriteEndElement();
			}

			ArrayList trkList = Trunks;
			if(writer.ShouldWrite("Trunks") && trkList.Count > 0)
			{
				writer.WriteStartElement("Trunks");
				int i;
				for (i=0; i<trkList.Count; i++)
				{
					ManagedCfgLine trk = trkList[i] as ManagedCfgLine;
					writer.WriteElement("Trunk", trk.ToString());
				}
				writer.WriteEndElement();
			}
			
			writer.WriteEndElement();
            writer.SetObject(null);
		}		
		
		unsafe public override void FromXml( XmlNode node, bool bMerge ) 
		{
            XmlNodeConfigReader reader = new XmlNodeConfigReader(node);

			// For each field the current native value is passed to the reader together with the
			// XML name.
			string guid = reader.SelectXmlAttributeValue(GetGuidValueAsHexStr(), "GUID");
			ManagedAssistant.CopyGuidFromString(_cfgE911Zone->cfg_guid, guid);

			string name = _cfgE911Zone->GetName() ;
			name = reader.SelectXmlElementValue( name, "Name");
			ManagedAssistant.CopyManagedString(_cfgE911Zone->sName, name, (ushort)16);

			ManagedLineTypeId zoneLineType = new ManagedLineTypeId( _cfgE911Zone->line_type );
			string linetype = reader.SelectXmlElementValue( ((LineTypeInfo)zoneLineType.line_type).ToString(), "LineType");
			// Enum.Parse throws ArgumentException if the text is not a LineTypeInfo member name,
			// and the native line_type is left unchanged in that case.
			zoneLineType = new ManagedLineTypeId((LineTypeInfo)Enum.Parse(typeof(LineTypeInfo), linetype));
			_cfgE911Zone->line_type = zoneLineType.line_type;
			
			XmlNode extNode = node.SelectSingleNode("Extns");
			if(extNode != null && extNode.ChildNodes.Count > 0)
			{
				for(int g=0; g<extNode.ChildNodes.Count; g++)
				{
					XmlNode extnXmlNode = extNode.ChildNodes[g];
					if(extnXmlNode != null)
					{	
						 string sExtnText = extnXmlNode.InnerText;
						 // Children with empty text are skipped.
						 if(sExtnText.Length > 0)
						 {
							 CfgString* extn = null;
							 bool extnConstructed = false;
							 try
							 {
								 // Each extension becomes a new 136-byte native string constructed
								 // against station_list. If malloc returns null the entry is
								 // skipped without error.
								 extn = (CfgString*)ManagedLibraryHelper.malloc( 136 );
								 if ( extn != null )
								 {
									 extn->ctor( &(_cfgE911Zone->station_list), ManagedAssistant.CopyManagedString( sExtnText ) );
								 }
								 extnConstructed = true;
							 }
							 finally
							 {
								 // The block is freed only if ctor throws; after a successful ctor
								 // the station list holds the memory.
								 if ( !extnConstructed )
								 {
									 ManagedLibraryHelper.free( (void*)extn );
								 }
							 }
						 }
					}
				}
			}

			XmlNode trkNode = node.SelectSingleNode("Trunks");
			if(trkNode != null && trkNode.ChildNodes.Count > 0)
			{
				for(int g=0; g<trkNode.ChildNodes.Count; g++)
				{
					XmlNode trkXmlNode = trkNode.ChildNodes[g];
					if(trkXmlNode != null)
					{	
						string sTrkText = trkXmlNode.InnerText;
						if(sTrkText.Length > 0)
						{
							CfgString* trk = null;
							bool trkConstructed = false;
							try
							{
								// Same pattern as the extensions, but the entry is constructed
								// against trunk_list.
								trk = (CfgString*)ManagedLibraryHelper.malloc( 136 );
								if ( trk != null )
								{
									trk->ctor( &(_cfgE911Zone->trunk_list), ManagedAssistant.CopyManagedString( sTrkText ) );
								}
								trkConstructed = true;
							}
							finally
							{
								if ( !trkConstructed )
								{
									ManagedLibraryHelper.free( (void*)trk );
								}
							}
						}
					}
				}
			}
		}
		
		unsafe override public string ToString( )
		{
			return _cfgE911Zone->GetName( );
		}


		/// <summary>
		/// The zone name is also the key, which matches GetKeyFields and IsKeyField.
		/// </summary>
		unsafe public override string GetKeyFieldValue( )
		{
			return _cfgE911Zone->GetName( );
		}

		public override int GetDefaultDisplayFieldCount( )
		{
			return 1;
		}

		/// <summary>
		/// Only one column, Name, is shown by default, which agrees with
		/// GetDefaultDisplayFieldCount.
		/// </summary>
		public override ManagedFieldInfo[] GetDefaultDisplayFields( )
		{
			ManagedFieldInfo[] vRet = new ManagedFieldInfo[1];
			vRet[0] = new ManagedFieldInfo( "Name", GetDisplayName( "ZoneName" ) );
			return vRet;
		}

		public override ManagedFieldInfo[] GetKeyFields( )
		{
			ManagedFieldInfo[] vRet = new ManagedFieldInfo[1];
			vRet[0] = new ManagedFieldInfo( "Name", GetDisplayName( "ZoneName" ) );//zone name
			return vRet;
		}

		unsafe public override bool IsKeyField(string name)
		{
			return name == "Name" ;
		}

		unsafe public override bool IsForDisplay( string name )
		{
			// These properties are always hidden from display; every other name is left to the
			// base class to decide.
			if( name=="IsDefaultZone" || name == "Stations" || name == "Trunks" || name == "LineType" || name == "TrunksAsStringList")
			{
				return false;
			}
			else
			{
				return base.IsForDisplay(name);
			}
		}
	}
}
