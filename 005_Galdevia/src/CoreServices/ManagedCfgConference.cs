/*
 * Wraps a native conference record reached through a pointer and exposes its fixed-size character
 * fields, flags and recording settings as managed properties, which it also moves to and from XML
 * and delimited text. The constructor hands the pointer to the base record and keeps a typed copy.
 * Every property, FromXml and WriteDelimitedText read and write through that copy, so they all
 * share the same native memory. Strings are read by building a string from the character buffer
 * and written through ManagedAssistant.CopyManagedString with a length for each field. The
 * recording destination has no field of its own: it is derived from a recording flag and a device
 * type. A small Moderator class carries the name and telephone pairs that are read and written
 * with the conference.
 */
using System;
using System.Collections.Generic;

namespace CoreServices
{
	/// <summary>
	/// Managed Class for PIM Template MANAGED_INFO_CONFERENCE
	/// </summary>
    [TemplateConfigItem(TemplateType.PIMGeneral | TemplateType.ABGSystem)]
	[RecordType(RecordTypes.Dx_INFO_CONFERENCE)]
	public unsafe partial class ManagedCfgConference : ManagedRecord
	{
		/// <summary>
		/// Typed view of the same native record given to the base constructor; every member
		/// dereferences it, so it has to point to live memory for as long as this object is used.
		/// </summary>
		private CfgConference* _cfgConference = null;
		public ManagedCfgConference(ManagedCfgSystem pimSystem, CfgConference* cfgConference) : 
			base(pimSystem, ManagedRecordType.mRecordConference, (ConfigObj*)cfgConference) 
		{
			// If storing the pointer throws, Dispose runs before the exception is rethrown, so the
			// base part is released and the caller gets no object.
			try
			{
				_cfgConference = cfgConference;
			}
			catch (Exception ex)
			{
				Dispose();

				throw ex;
			}
		}
	
		#region Managed Properties
		/// <summary>
		/// Conference id property
		/// </summary>
		public string ConferenceID
		{
			get
			{
				// Builds a string from the whole character buffer and trims it, so padding around
				// the identifier is dropped on read; the setter also trims, so both sides agree.
				return new string(_cfgConference->cfgConferenceID).Trim();
			}
			set
			{
				// Trimming before the copy stores a value like " 100 " as "100"; a null value
				// throws here before anything is written.
				value = value.Trim();

				// 16 is the length handed to the copy helper for this buffer; Name uses the same
				// size, both PINs 32, hold music 180 and the TTS prompt 251.
				ManagedAssistant.CopyManagedString(_cfgConference->cfgConferenceID, value, 16);
			}
		}
		/// <summary>
		/// Conference Name property
		/// </summary>
		public string Name
		{
			get
			{
				return new string(_cfgConference->name).Trim();
			}
			set
			{
				value = value.Trim();

				ManagedAssistant.CopyManagedString(_cfgConference->name, value, 16);
			}
		}
		/// <summary>
		/// Delegate pin property
		/// </summary>
		public string DelegatePin
		{
			get
			{
				return new string(_cfgConference->szDelegatePin).Trim();
			}
			set
			{
				value = value.Trim();

				ManagedAssistant.CopyManagedString(_cfgConference->szDelegatePin, value, 32);
			}
		}
		/// <summary>
		/// Moderator pin property
		/// </summary>
		public string ModeratorPin
		{
			get
			{
				return new string(_cfgConference->szModeratorPin).Trim();
			}
			set
			{
				value = value.Trim();

				ManagedAssistant.CopyManagedString(_cfgConference->szModeratorPin, value, 32);
			}
		}
		/// <summary>
		/// Hold music filename property
		/// </summary>
		public string HoldMusic
		{
			get
			{
				return new string(_cfgConference->onHoldFileDefault).Trim();
			}
			set
			{
				value = value.Trim();

				ManagedAssistant.CopyManagedString(_cfgConference->onHoldFileDefault, value, 180);
			}
		}
		/// <summary>
		/// Speech language property
		/// </summary>
		public string SpeechLangauge
		{
			get
			{
				// Unlike the fields above, language and voice are trimmed neither on read nor on
				// write, so any padding in the buffer comes back as is.
				return new string(_cfgConference->szSpeechLanguage);
			}
			set
			{
				// 9 is the length passed for the language buffer, 21 for the voice.
				ManagedAssistant.CopyManagedString(_cfgConference->szSpeechLanguage, value, 9);
			}
		}
		/// <summary>
		/// Speech voice property
		/// </summary>
		public string SpeechVoice
		{
			get
			{
				return new string(_cfgConference->szSpeechVoice);
			}
			set
			{
				ManagedAssistant.CopyManagedString(_cfgConference->szSpeechVoice, value, 21);
			}
		}

        /// <summary>
        /// RecordingType property
        /// </summary>
        public RecordingTriggerInfo RecordingType
        {
            get
            {
                // Builds a fresh info object on each read, so changing the returned object does
                // not touch the record; assign it back to store a change.
                RecordingTriggerInfo recording = new RecordingTriggerInfo();
                recording.SetValue((RecordingTrigger)_cfgConference->eRecordingType);
                return recording;
            }
            set
            {
                // The cast goes through RecordingTrigger to the native type, which keeps the
                // number unchanged: RecordingAutomatic (2) is stored as native 2.
                _cfgConference->eRecordingType = (EvlevioType.CfgRecType)((RecordingTrigger)value.Value);
            }
        }

		#region RecordingDestination

        /// <summary>
        /// RecordingDestination property
        /// </summary>
        public RecordingDestinationInfo RecordingDestination
        {
            get
            {
                RecordingDestinationInfo recordingDestinationInfo = new RecordingDestinationInfo();
                // The destination is derived in this order: a nonzero recording flag means VRL
                // whatever the device type; otherwise device type 2 means email; anything else
                // falls back to mailbox. For example, flag 0 with device type 2 gives
                // ConferenceEmail.
                if (_cfgConference->bRecordingEnabled != 0)
                {
                    recordingDestinationInfo.SetValue((int)RecordingDestinationEnum.ConferenceVRL);
                }
                else if (_cfgConference->eDevType == 2)
                {
                    recordingDestinationInfo.SetValue((int)RecordingDestinationEnum.ConferenceEmail);
                }
                else
                {
                    recordingDestinationInfo.SetValue((int)RecordingDestinationEnum.ConferenceMailbox);			
                }
                return recordingDestinationInfo;
            }
            set
            {
                // Each branch sets the fields so that the getter reads back the same choice; a
                // value outside the three known destinations leaves the record unchanged.
                if((RecordingDestinationEnum)value.Value == RecordingDestinationEnum.ConferenceMailbox)
                {
                    // The mailbox id is copied from the trimmed conference name at this moment,
                    // which is why FromXml assigns the destination only after importing the name.
                    string strMailboxID = new string(_cfgConference->name).Trim();
		            ManagedAssistant.CopyManagedString(_cfgConference->szMailboxID, strMailboxID, 180);
                    // Clearing both the recording flag and the device type makes the getter fall
                    // through to ConferenceMailbox.
                    _cfgConference->bRecordingEnabled = 0;
                    _cfgConference->eDevType = 0;
                }
                else if((RecordingDestinationEnum)value.Value == RecordingDestinationEnum.ConferenceEmail)
                {
                    // The report address is filled from GetSysAdminEMailAddress only when the
                    // system record is found; otherwise the previous address stays in place.
                    CfgGodSystem* godsys = CfgGodSystem.GetGodSystem(ObjectsManagedSystem().GodSystem);
                    if(godsys != null)
                    {
                        ManagedAssistant.CopyManagedString(_cfgConference->szReportEMailAddress, new string(godsys->GetSysAdminEMailAddress()), 
                                                    128);
                    }

                    // Device type 2, together with the recording flag cleared below, is what makes
                    // the getter report ConferenceEmail.
                    _cfgConference->eDevType = 2;
                    string strMailboxID = new string(_cfgConference->name).Trim();
                    ManagedAssistant.CopyManagedString(_cfgConference->szMailboxID, strMailboxID, 180);
                    _cfgConference->bRecordingEnabled = 0;
                }
                else if((RecordingDestinationEnum)value.Value == RecordingDestinationEnum.ConferenceVRL)
                {
                    // Only the flag is set; device type and mailbox id keep their values, and the
                    // flag alone makes the getter report ConferenceVRL. Choosing email or mailbox
                    // later clears it again.
                    _cfgConference->bRecordingEnabled = 1;
                }
            }
        }

		#endregion

		/// <summary>
		/// Meeting arrival announcement enabled property
		/// </summary>
		public bool MeetingArrivalAnnouncement
		{
			get
			{
                // Only the byte value 1 reads as true, so any other nonzero byte reads as false;
                // the setter writes just 0 or 1.
                return (_cfgConference->bMeetingArrivalAnnouncement == 1 ? true : false);
			}
			set
			{
                _cfgConference->bMeetingArrivalAnnouncement = (byte)(value ? 1 : 0);
			}
		}

		/// <summary>
		/// Flag prompt is a text to speech string
		/// </summary>
		public bool UseTTS
		{
			get
			{
				// Uses the same 0 or 1 encoding as the arrival announcement flag.
				return (_cfgConference->bUse_TTS == 1 ? true : false);
			}
			set
			{
				_cfgConference->bUse_TTS = (byte)(value ? 1 : 0);
			}
		}

		/// <summary>
		/// Te string used with the Text to Speech engine
		/// </summary>
		public string TTSContent
		{
			get
			{
				return new string(_cfgConference->szPrompt).Trim();
			}
			set
			{
				value = value.Trim();

				ManagedAssistant.CopyManagedString(_cfgConference->szPrompt, value, 251);
			}

		}
		#endregion
	
		#region Overrides
		/// <summary>
		/// ToString override - returns name
		/// </summary>
		/// <returns>conference name</returns>
		public override string ToString()
		{
			// Returns the trimmed conference name, the same value GetKeyFieldValue returns,
			// because Name is the only key field.
			return new string (_cfgConference->name).Trim();
		}
		/// <summary>
		/// returns the key field value
		/// </summary>
		/// <returns>conference name</returns>
		public override string GetKeyFieldValue()
		{
			return new string (_cfgConference->name).Trim();
		}
		/// <summary>
		/// returns the number of fields that should be displayed for default display type
		/// </summary>
		/// <returns></returns>
		public override int GetDefaultDisplayFieldCount()
		{
			// Matches the two entries returned by GetDefaultDisplayFields.
			return 2;
		}
		/// <summary>
		/// returns fields that should be displayed for default display type
		/// </summary>
		/// <returns></returns>
		public override ManagedFieldInfo[] GetDefaultDisplayFields()
		{
            // Name comes first, then ConferenceID, and each label is looked up through
            // GetDisplayName with the property name.
            return new ManagedFieldInfo[]
                                            {
                                                new ManagedFieldInfo("Name", GetDisplayName("Name")),
                                                new ManagedFieldInfo("ConferenceID", GetDisplayName("ConferenceID"))
                                            };
		}

		/// <summary>
		/// Gets the key fields (all key fields) default display
		/// </summary>
		/// <returns></returns>
		public override ManagedFieldInfo[] GetKeyFields()
		{
			return new ManagedFieldInfo[]
												{
													new ManagedFieldInfo("Name", GetDisplayName("Name")),
												};
		}
		
		/// <summary>
		/// checks if the field is a key field
		/// </summary>
		/// <param name="fieldName"> field to check</param>
		/// <returns></returns>
		public override bool IsKeyField(string fieldName)
		{
			// The comparison is case-sensitive, so only the exact text "Name" counts as a key
			// field.
			return fieldName == "Name" ? true : false;
		}
		/// <summary>
		/// Override to present fields in a List view groups
		/// </summary>
		/// <returns></returns>
		public override System.Windows.Forms.ListViewGroup[] GetListViewGroups()
		{
			// No list view groups are offered for conferences, and GetGroupLabel returns an empty
			// label to match.
			return null;
		}

		/// <summary>
		/// Display label for grouping used when fields are display in the list view using groups
		/// </summary>
		/// <returns></returns>
		public override string GetGroupLabel()
		{
			return "";
		}
		#endregion
	
		#region Custom Display overrides

		/// <summary>
		/// Overriden to tell PIM display whether or not fields should be shown
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public override bool IsForDisplay(string name)
		{
			// Hides the PIN, hold music, speech, recording, announcement, TTS and Moderators
			// fields from the PIM display; any other name goes on to the base class. Names are
			// matched exactly, including the SpeechLangauge spelling.
			if ((name == "Moderators") || (name == "DelegatePin") || (name == "ModeratorPin") || (name == "HoldMusic")
				|| (name == "SpeechLangauge") || (name == "SpeechVoice") || (name == "RecordingType") || (name == "RecordingDestination")
				|| (name == "MeetingArrivalAnnouncement") || (name == "UseTTS") || (name == "TTSContent"))
			{
				return false;
			}

			return base.IsForDisplay (name);
		}

		#endregion

		#region CSV

		public static string ParameterNames(string delimiter)
		{
			// Builds the header row for delimited export. Its thirteen names follow the same order
			// as the columns written by WriteDelimitedText, and every name, the last included, is
			// followed by the delimiter.
			string objParameterNames="";

			objParameterNames = objParameterNames + "Conf_ConferenceID"	+ delimiter;
			objParameterNames = objParameterNames + "Conf_Name" 		+ delimiter;
			objParameterNames = objParameterNames + "Conf_Moderators"   + delimiter;
			objParameterNames = objParameterNames + "Conf_DelegatePin"  + delimiter;
			objParameterNames = objParameterNames + "Conf_ModeratorPin" + delimiter;
			objParameterNames = objParameterNames + "Conf_HoldMusic" + delimiter;
			objParameterNames = objParameterNames + "Conf_SpeechLangauge"  + delimiter;
			objParameterNames = objParameterNames + "Conf_SpeechVoice" + delimiter;

            objParameterNames = objParameterNames + "Conf_RecordingType" + delimiter;
            objParameterNames = objParameterNames + "Conf_RecordingDestination" + delimiter;

            objParameterNames = objParameterNames + "Conf_MeetingArrivalAnnouncement" + delimiter;

            objParameterNames = objParameterNames + "Conf_UseTTS" + delimiter;
			objParameterNames = objParameterNames + "Conf_TTSContent" + delimiter;
	
			return objParameterNames;
		}
		#endregion
		/// <summary>
           ///  Gets the conference's parameters as a delimited text string.  
           /// </summary>
           /// <param name="header">The header/fields that need to be written</param>
           /// <param name="delimiter">The delimiter character to separate fields</param>
           /// <returns></returns>
           public override string WriteDelimitedText(string header, string delimiter)
           {
               // Writes thirteen columns in the order of ParameterNames, with a delimiter between
               // each pair and none after the last; every string field is trimmed except speech
               // language and voice.
               string text = String.Empty;

               text += new string(_cfgConference->cfgConferenceID).Trim();
               text += delimiter;
               text += new string(_cfgConference->name).Trim();
               text += delimiter;
		
               // Moderators
               for(int i=0;i<Moderators.Count;i++) 
               {
                   // Each moderator becomes Name!Telephone and entries are joined with ~, so
                   // moderators A/100 and B/200 give A!100~B!200; with no moderators the column is
                   // empty. Because the items are cast, every entry must be a Moderator.
                   Moderator moderator = (Moderator)Moderators[i];
                   text += moderator.Name + "!";
                   text += moderator.Telephone;
                   if(i!= Moderators.Count-1)
                   {
                       text += "~";
                   }		            
               }
               text += delimiter;

               text += new string(_cfgConference->szDelegatePin).Trim();
               text += delimiter;
               text += new string(_cfgConference->szModeratorPin).Trim();
               text += delimiter;               
               text += new string(_cfgConference->onHoldFileDefault).Trim();
               text += delimiter;
               text += new string(_cfgConference->szSpeechLanguage);
               text += delimiter;
               text += new string(_cfgConference->szSpeechVoice);
               text += delimiter;

               // Recording values go out as their info objects' Native value, the same form
               // FromXml hands in as the present value when reading them back.
               text += RecordingType.Native.ToString();
               text += delimiter;

               text += RecordingDestination.Native.ToString();
               text += delimiter;

               bool onTest;
               // Flags are written as lower-case true or false, and only a stored 1 counts as
               // true.
               onTest = _cfgConference->bMeetingArrivalAnnouncement == 1;
               System.Boolean onTrue = onTest;
               text += onTrue.ToString().ToLower();
               text += delimiter;

               onTest = _cfgConference->bUse_TTS == 1;
               onTrue = onTest;
               text += onTrue.ToString().ToLower();
               text += delimiter;
               text += new string(_cfgConference->szPrompt).Trim();

               return text;
           }

        /// <summary>
        ///  Constructs the conference's from a given config template node  
        /// </summary>
        /// <param name="node">Configuration information from the ABG configuration file</param>
        /// <param name="bMerge"></param>
        public override void FromXml(System.Xml.XmlNode node, bool bMerge)
        {
            // A null node imports nothing and leaves the record unchanged.
            if (node != null)
            {
                XmlNodeConfigReader objTextNode = new XmlNodeConfigReader(node);

                // The GUID is taken from the GUID attribute, with the current GUID string handed
                // in alongside, and is applied whatever bMerge is.
                ManagedAssistant.CopyGuidFromString(_cfgConference->GUID,
                    objTextNode.SelectXmlAttributeValue(ManagedAssistant.GuidAsString(_cfgConference->GUID), "GUID"));

                string strId;
                string strName;
                string strModeratorPin;
                string strDelegatePin;
                string strHoldMusic;
                string strSpeechLanguage;
                string strSpeechVoice;
                string strRecType;
                string strRecDestination;
                string strPrompt;


                // Each element read hands in the field's present trimmed value together with the
                // element name; the result is trimmed again and copied back with the same length
                // the property setter uses.
                strId = objTextNode.SelectXmlElementValue(new string(_cfgConference->cfgConferenceID).Trim(), "Conf_ConferenceID");
                strId = strId.Trim();
                ManagedAssistant.CopyManagedString(_cfgConference->cfgConferenceID, strId, 16);

                strName = objTextNode.SelectXmlElementValue(new string(_cfgConference->name).Trim(), "Conf_Name");
                strName = strName.Trim();
                ManagedAssistant.CopyManagedString(_cfgConference->name, strName, 16);

                // Moderators
                System.Xml.XmlNode moderatorsNode = node.SelectSingleNode("Conf_Moderators");
                // Moderators are replaced only when a Conf_Moderators element exists. An element
                // with no Conf_Moderator children leaves an empty list, while a missing element
                // keeps the current moderators.
                if (moderatorsNode != null)
                {
                    System.Xml.XmlNodeList list = moderatorsNode.SelectNodes("Conf_Moderator");

                    System.Collections.ArrayList moderatorList = new System.Collections.ArrayList();
	
                    foreach (System.Xml.XmlNode moderatorNode in list)
                    {
                        // Each moderator starts with an empty name and telephone, which are handed
                        // to the reader as the present values for the Name and Telephone elements.
                        Moderator moderator = new Moderator("", "");
                        XmlNodeConfigReader modNodeReader = new XmlNodeConfigReader(moderatorNode);
                        moderator.Name = modNodeReader.SelectXmlElementValue(moderator.Name, "Name");
                        moderator.Telephone = modNodeReader.SelectXmlElementValue(moderator.Telephone, "Telephone");
                        moderatorList.Add (moderator);
                    }

                    Moderators = moderatorList;
                }

                strDelegatePin = objTextNode.SelectXmlElementValue(new string(_cfgConference->szDelegatePin).Trim(), "Conf_DelegatePin");
                strDelegatePin = strDelegatePin.Trim();
                ManagedAssistant.CopyManagedString(_cfgConference->szDelegatePin, strDelegatePin, 32);

                strModeratorPin = objTextNode.SelectXmlElementValue(new string(_cfgConference->szModeratorPin).Trim(), "Conf_ModeratorPin");
                strModeratorPin = strModeratorPin.Trim();
                ManagedAssistant.CopyManagedString(_cfgConference->szModeratorPin, strModeratorPin, 32);

                strHoldMusic = objTextNode.SelectXmlElementValue(new string(_cfgConference->onHoldFileDefault).Trim(), "Conf_HoldMusic");
                strHoldMusic = strHoldMusic.Trim();
                ManagedAssistant.CopyManagedString(_cfgConference->onHoldFileDefault, strHoldMusic, 180);

                // Language and voice are copied without trimming, matching their properties.
                strSpeechLanguage = objTextNode.SelectXmlElementValue(new string(_cfgConference->szSpeechLanguage), "Conf_SpeechLangauge");
                ManagedAssistant.CopyManagedString(_cfgConference->szSpeechLanguage, strSpeechLanguage, 9);

                strSpeechVoice = objTextNode.SelectXmlElementValue(new string(_cfgConference->szSpeechVoice), "Conf_SpeechVoice");
                ManagedAssistant.CopyManagedString(_cfgConference->szSpeechVoice, strSpeechVoice, 21);

                

                // Conf_RecordingType
                strRecType = objTextNode.SelectXmlElementValue(RecordingType.Native.ToString(), "Conf_RecordingType");
                RecordingTriggerInfo recordingType = new RecordingTriggerInfo();
                // The text is turned into a RecordingTrigger by enum name and stored with the same
                // casts as the RecordingType setter.
                recordingType.SetValue(GenericEnumClass<RecordingTrigger>.FromEnumString(strRecType));
                _cfgConference->eRecordingType = (EvlevioType.CfgRecType)((RecordingTrigger)recordingType.Value);				

                // Conf_RecordingDestination
                strRecDestination = objTextNode.SelectXmlElementValue(RecordingDestination.Native.ToString(), "Conf_RecordingDestination");
                // The destination text is parsed by enum name into a new info object instead of
                // being written to the record directly.
                RecordingDestinationInfo recordingDstType = new RecordingDestinationInfo();
                recordingDstType.SetValue(GenericEnumClass<RecordingDestinationEnum>.FromEnumString(strRecDestination));
                // Assigned through the property so that the setter's side effects apply; because
                // Name was imported above, a mailbox or email destination copies the new name into
                // the mailbox id.
                RecordingDestination = recordingDstType;
                
                //Conf_MeetingArrivalAnnouncement
                _cfgConference->bMeetingArrivalAnnouncement = 
                    (byte)(Convert.ToBoolean(objTextNode.SelectXmlElementValue((_cfgConference->bMeetingArrivalAnnouncement == 1).ToString(),
                                        "Conf_MeetingArrivalAnnouncement")) ? 1 : 0);


                // Conf_UseTTS
                _cfgConference->bUse_TTS = (byte)(Convert.ToBoolean(objTextNode.SelectXmlElementValue((_cfgConference->bUse_TTS == 1).ToString(), "Conf_UseTTS")) ? 1 : 0);

                // Conf_TTSContent
                strPrompt = objTextNode.SelectXmlElementValue(new string(_cfgConference->szPrompt).Trim(), "Conf_TTSContent");
                // The prompt is trimmed like the other string fields before being copied back with
                // its 251 length.
                strPrompt = strPrompt.Trim();
                ManagedAssistant.CopyManagedString(_cfgConference->szPrompt, strPrompt, 251);
            }
        }

        #region Cloning
        public override object Clone()
        {
            // The as cast yields null if the base clone is not a ManagedCfgConference.
            return base.Clone() as ManagedCfgConference;
        }
        #endregion
    }
	
	
	#region Class Moderator
	/// <summary>
	/// Holds one moderator's name and telephone. WriteDelimitedText joins the two with ! and
	/// FromXml fills them from the Name and Telephone elements.
	/// </summary>
	public class Moderator
	{
		private string _name;
		private string _telephone;

		public Moderator (string Name, string Telephone )
		{
			_name 		= Name;
			_telephone 	= Telephone;
		}

		public string Name
		{
			get
			{
				return _name;
			}
            
			set
			{
				_name = value;
			}
		}

		public string Telephone
		{
			get
			{
				return _telephone;
			}
            
			set
			{
				_telephone = value;
			}
		}
	}

	#endregion
}
