/*
 * Wraps a pointer to a native location-restriction struct and exposes its fields as managed
 * properties. The native max-calls value 99999 is shown as 0, and 0 is written back as 99999. The
 * same six fields can be rendered as a pipe-delimited line, in the order ParameterNames lists
 * them, or as XML elements. They can also be read back from an XML node. The pointer must be
 * assigned through LocationRestriction before any other member is used, because every setter
 * writes straight through it and the class never allocates it.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Xml;
using AvailabiltyValidationVisability;

namespace CoreServices
{
	public partial class ManagedCfgLocationRestriction : ContainedValidatedRecord
	{
		/// <summary>
		/// Every other property and method dereferences this pointer without a null check, so it
		/// has to be set first.
		/// </summary>
		public unsafe CfgLocationRestriction* LocationRestriction
		{
			get { return _restriction; }
			set { _restriction = value; }
		}

		public unsafe int MaxCalls
		{
			get 
			{
				// A native 99999 reads as 0, and any other value is returned unchanged, so 5 stays
				// 5.
				uint maxCalls = (uint)_restriction->maxCalls;
				if ( maxCalls == 99999 )
				{
					maxCalls = 0;
				}
				return (int)maxCalls; 
			}
			set 
			{ 
				// This is the reverse mapping: 0 is stored as 99999 so a set then get round-trips,
				// and nonzero values, negatives included, are stored as given.
				if ( value == 0 )
				{
					_restriction->maxCalls = 99999;
				}
				else
				{
					_restriction->maxCalls = value; 
				}
			}
		}

		public unsafe uint MaxVoiceBandwidth
		{
			// The signed native field is reinterpreted as unsigned. In the default unchecked
			// context a stored -1 reads as 4294967295, and values above int.MaxValue are stored as
			// negatives.
			get { return (uint)_restriction->maxVoiceBandwidth; }
			set { _restriction->maxVoiceBandwidth = (int)value; }
		}

		public unsafe uint MaxVideoBandwidth
		{
			get { return (uint)_restriction->maxVideoBandwidth; }
			set { _restriction->maxVideoBandwidth = (int)value; }
		}

		public unsafe ManagedCACCallQuality VoiceQuality
		{
			get 
			{ 
				// A new wrapper is built from the native enum on each read. The setter casts the
				// wrapper's Value back to the native enum type.
				ManagedCACCallQuality enumValue = new ManagedCACCallQuality();
				enumValue.SetValue( _restriction->voiceQuality );
				return enumValue; 
			}
			set { _restriction->voiceQuality = (CACCallQuality)value.Value; }
		}

		public unsafe ManagedCACCallQuality VideoQuality
		{
			get 
			{ 
				ManagedCACCallQuality enumValue = new ManagedCACCallQuality();
				enumValue.SetValue( _restriction->videoQuality );
				return enumValue; 
			}
			set { _restriction->videoQuality = (CACCallQuality)value.Value; }
		}

		public unsafe ManagedCACMediaLimit MediaLimit
		{
			get 
			{ 
				ManagedCACMediaLimit enumValue = new ManagedCACMediaLimit();
				enumValue.SetValue( _restriction->mediaLimit );
				return enumValue; 
			}
			set { _restriction->mediaLimit = (CACMediaLimit)value.Value; }
		}

		/// <summary>
		/// Names come in the same order that ToSingleBarString and ToXml emit values, with no
		/// trailing delimiter. For example, "," gives "MaxCalls,MaxVoiceBandwidth,...,MediaLimit".
		/// </summary>
		public static string ParameterNames( string delimiter )
		{
			string names = string.Empty;

			names += "MaxCalls" + delimiter;
			names += "MaxVoiceBandwidth" + delimiter;
			names += "MaxVideoBandwidth" + delimiter;
			names += "VoiceQuality" + delimiter;
			names += "VideoQuality" + delimiter;
			names += "MediaLimit";

			return names;
		}

		// Format for line values - MaxCalls|MaxVoiceBandwidth|MaxVideoBandwidth|VoiceQuality|VideoQuality|MediaLimit
		public unsafe string ToSingleBarString()
		{
			string singleBarstring;
			string separator = "|";
			singleBarstring = string.Empty;

			// This uses the same 99999-to-0 mapping as the MaxCalls getter. A native 99999 with
			// voice bandwidth 64 and video 0 therefore starts "0|64|0|", and the enum fields
			// follow as native enum names.
			uint value = (uint)_restriction->maxCalls;
			if ( value == 99999 )
			{
				value = 0;
			}
			singleBarstring += ((int)value).ToString() + separator;
			value = (uint)_restriction->maxVoiceBandwidth;
			singleBarstring += value.ToString() + separator;
			value = (uint)_restriction->maxVideoBandwidth;
			singleBarstring += value.ToString() + separator;
			singleBarstring += VoiceQuality.Native.ToString() + separator;
			singleBarstring += VideoQuality.Native.ToString() + separator;
			singleBarstring += MediaLimit.Native.ToString();

			return singleBarstring;
		}

		// write out xml element and attribute object nodes in <iLocationRestriction> 
		public unsafe void ToXml( ManagedXMLWriter writer )
		{
			// The writer's current object is swapped for this one and put back after the last
			// element is written.
			object objectHold = writer.GetObject();
			writer.SetObject( this );

			uint value = (uint)_restriction->maxCalls;
			if ( value == 99999 )
			{
				value = 0;
			}
			writer.WriteElement( "MaxCalls", ((int)value).ToString() );
			value = (uint)_restriction->maxVoiceBandwidth;
			writer.WriteElement( "MaxVoiceBandwidth", value.ToString() );
			value = (uint)_restriction->maxVideoBandwidth;
			writer.WriteElement( "MaxVideoBandwidth", value.ToString() );
			writer.WriteElement( "VoiceQuality", VoiceQuality.Native.ToString() );
			writer.WriteElement( "VideoQuality", VideoQuality.Native.ToString() );
			writer.WriteElement( "MediaLimit", MediaLimit.Native.ToString() );

			writer.SetObject( objectHold );
		}

		// carve xml element and attribute object nodes in <iLocationRestriction>
		public unsafe void FromXml( XmlNode node, [MarshalAs(UnmanagedType.U1)] bool bMerge )
		{
			if ( node != null )
			{
				XmlNodeConfigReader reader = new XmlNodeConfigReader( node );
				string elementValue;

				// MaxCalls
				uint value = (uint)_restriction->maxCalls;
				if ( value == 99999 )
				{
					value = 0;
				}
				// Convert.ToUInt32 throws on text that is not a non-negative integer. A parsed 0
				// is stored as 99999, which matches the MaxCalls setter.
				value = Convert.ToUInt32( reader.SelectXmlElementValue( ((int)value).ToString(), "MaxCalls" ) );
				if ( value == 0 )
				{
					_restriction->maxCalls = 99999;
				}
				else
				{
					_restriction->maxCalls = (int)value; 
				}
				// MaxVoiceBandwidth
				value = (uint)_restriction->maxVoiceBandwidth;
				// Values above int.MaxValue become negative ints in the default unchecked context,
				// the same as the bandwidth setters.
				value = Convert.ToUInt32( reader.SelectXmlElementValue( value.ToString(), "MaxVoiceBandwidth" ) );
				_restriction->maxVoiceBandwidth = (int)value;
				// MaxVideoBandwidth
				value = (uint)_restriction->maxVideoBandwidth;
				value = Convert.ToUInt32( reader.SelectXmlElementValue( value.ToString(), "MaxVideoBandwidth" ) );
				_restriction->maxVideoBandwidth = (int)value;
				// VoiceQuality
				ManagedCACCallQuality voiceQuality = new ManagedCACCallQuality();
				elementValue = reader.SelectXmlElementValue( VoiceQuality.Native.ToString(), "VoiceQuality" );
				// Enum text is parsed through GenericEnumClass, mirroring the Native.ToString()
				// names that ToXml writes.
				voiceQuality.SetValue( GenericEnumClass<CACCallQuality>.FromEnumString( elementValue ) );
				_restriction->voiceQuality = (CACCallQuality)voiceQuality.Value;
				// VideoQuality
				ManagedCACCallQuality videoQuality = new ManagedCACCallQuality();
				elementValue = reader.SelectXmlElementValue( VideoQuality.Native.ToString(), "VideoQuality" );
				videoQuality.SetValue( GenericEnumClass<CACCallQuality>.FromEnumString( elementValue ) );
				_restriction->videoQuality = (CACCallQuality)videoQuality.Value;
				// MediaLimit
				ManagedCACMediaLimit mediaLimit = new ManagedCACMediaLimit();
				elementValue = reader.SelectXmlElementValue( MediaLimit.Native.ToString(), "MediaLimit" );
				mediaLimit.SetValue( GenericEnumClass<CACMediaLimit>.FromEnumString( elementValue ) );
				_restriction->mediaLimit = (CACMediaLimit)mediaLimit.Value;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool SkipFieldValidation( string prop ) 
		{
			return false; 
		}

		public override ArrayList Validate( string propertyName )
		{
			ArrayList aList = new ArrayList();
			//If we are suppose to skip validation then return empty list...
			if ( SkipFieldValidation( propertyName ) )
			{
				return aList;
			}

			//Else do normal validation...
			aList.AddRange( base.Validate( propertyName ) );

			return aList;
		}

		/// <summary>
		/// The constructor enables SuppressNullProtection and creates the two validators. It leaves
		/// the restriction pointer unset, so LocationRestriction must still be assigned.
		/// </summary>
		public unsafe ManagedCfgLocationRestriction() : base()
		{
			SuppressNullProtection = true;

			errInt21_NoAnswerTime = new NoAnswerTimeErrIntValidator2v1( 1000, 60 );
			null_SingleBusyToneFrequency = new SingleBusyToneFrequencyValidator2v1();
		}

		private readonly NoAnswerTimeErrIntValidator2v1 errInt21_NoAnswerTime;
		private readonly SingleBusyToneFrequencyValidator2v1 null_SingleBusyToneFrequency;
		private unsafe CfgLocationRestriction* _restriction;
	}
}
