/*
 * Presents one native CfgSOGSettings struct, reached through a raw pointer, as managed properties,
 * and copies a subset of its fields to and from XML. The SOGSettings pointer must point at a live
 * struct before any other member is used, because every property, ToXml and FromXml dereference it
 * directly and keep no copy. Flags are held as 1 or 0 ints, host addresses change byte order on
 * each access, and text fields are null-terminated char buffers written through ManagedAssistant.
 */
namespace com.galdevia.sme.services
{


    using System;
    using System.Collections;
    using System.Net;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Xml;


    public unsafe class ManagedCfgSOGSettings : ContainedValidatedRecord
    {

        /// <summary>
        /// This class neither allocates nor frees this memory. It is set only through SOGSettings,
        /// and every read and write goes straight through it, so changes land in the native struct
        /// at once.
        /// </summary>
        private CfgSOGSettings* _sogSettings;

        //===================ValidatedRecord==================


        [return: MarshalAs(UnmanagedType.U1)]
        public override bool SkipFieldValidation(string prop)
        {
            return false; //Always apply defined validation       
        }

        /// <summary>
        /// With the override above returning false, the result is whatever base.Validate reports
        /// for prop. The empty list comes back only when SkipFieldValidation(prop) returns true.
        /// </summary>
        public override ArrayList Validate(String prop)
        {

            bool isValid = true;
            ArrayList errorMessages = new ArrayList();

            // isValid is true here, so this compares the skip flag to true rather than testing
            // validity.
            if (SkipFieldValidation(prop) == isValid)
            {
                return errorMessages;
            }

            //Record level validation
            errorMessages.AddRange(base.Validate(prop));

            return errorMessages;
        }



        public bool SOGActive
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Only an exact 1 reads as true; any other stored value, such as 2, reads as
                // false.
                return (_sogSettings->SOGActive == 1);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this._sogSettings->SOGActive = (value == true) ? 1 : 0;
            }
        }


        public ArrayList HostAddressList
        {
            get
            {
                const int arraysize = 12; //12 bytes per host entry
                uint nextAddrInList;
                ArrayList hostListCopy = new ArrayList();

                // i steps through byte offsets 0, 12, 24 … 108, ten entries in all, and i / 4
                // turns each into a uint index 0, 3, 6 … 27. Only the first uint of each
                // three-uint entry is read.
                for (int i = 0; i < arraysize * 10; i += arraysize)
                {
                    nextAddrInList = _sogSettings->HostAddress[i / 4];
                    // The first zero slot ends the list, so slots after it are not returned even
                    // if they hold addresses.
                    if (nextAddrInList == 0)
                    {
                        break;
                    }
                    // Stored values are in network byte order. The casts through int keep the
                    // bits, so on a little-endian host a stored 0x0100A8C0 comes back as
                    // 0xC0A80001.
                    hostListCopy.Add((uint)(IPAddress.NetworkToHostOrder((int)nextAddrInList)));
                }

                return hostListCopy;
            }
            set
            {
                const int arraysize = 12; //12 bytes per host entry
                int NumHosts = 0;

                // Walks the same ten slots as the getter; slots beyond the end of value are
                // cleared.
                for (int i = 0; i < arraysize * 10; i += arraysize)
                {
                    // A zero item clears the address in that slot.
                    uint hostAddress = 0;
                    // Items must be boxed uint values: unboxing an int or any other type throws
                    // InvalidCastException. A null list throws on value.Count, and items past the
                    // tenth are ignored.
                    if (NumHosts < value.Count && (uint)value[NumHosts] > 0)
                    {
                        // Converts to network byte order, the reverse of the getter.
                        hostAddress = (uint)(IPAddress.HostToNetworkOrder((int)(uint)value[NumHosts]));
                    }
                    // Only the first uint of each 12-byte entry is written; its other eight bytes
                    // keep their old contents.
                    _sogSettings->HostAddress[i / 4] = hostAddress;
                    NumHosts++;
                }
            }
        }



        public uint RASTime
        {
            get
            {
                return _sogSettings->RASTime;
            }
            set
            {
                _sogSettings->RASTime = value;
            }
        }


        public uint HostLossTime
        {
            get
            {
                return _sogSettings->HostLossTime;
            }
            set
            {
                _sogSettings->HostLossTime = value;
            }
        }

        public uint HostLookupTime
        {
            get
            {
                return _sogSettings->HostLookupTime;
            }
            set
            {
                _sogSettings->HostLookupTime = value;
            }
        }

        public uint RetryTime
        {
            get
            {
                return _sogSettings->RetryTime;
            }
            set
            {
                _sogSettings->RetryTime = value;
            }
        }


        public bool TrunkVCMQueue
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return (_sogSettings->TrunkVCMQueue == 1);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this._sogSettings->TrunkVCMQueue = (value == true) ? 1 : 0;
            }
        }

        public string SogName
        {
            get
            {
                // new string(char*) reads up to the first null char, so the buffer must hold one.
                return new string(_sogSettings->SogName);
            }
            set
            {
                // FromXml passes the same count, 20, for this buffer; change both together.
                ManagedAssistant.CopyManagedString(_sogSettings->SogName, value, 20);
            }

        }

        public string NoDDIDest
        {
            get
            {
                return new string(_sogSettings->NoDDIDest);
            }
            set
            {
                // Keep 16 in step with FromXml's call for this buffer.
                ManagedAssistant.CopyManagedString(_sogSettings->NoDDIDest, value, 16);
            }
        }

        public bool PhoneDisplayControl
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return (_sogSettings->PhoneDisplayControl == 1);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this._sogSettings->PhoneDisplayControl = (value == true) ? 1 : 0;
            }
        }


        public string PhoneDisplayString
        {
            get
            {
                return new string(_sogSettings->PhoneDisplayString);
            }
            set
            {
                // Keep 25 in step with FromXml's call for this buffer.
                ManagedAssistant.CopyManagedString(_sogSettings->PhoneDisplayString, value, 25);
            }

        }

        public uint RASPort
        {
            get
            {
                return _sogSettings->RASPort;
            }
            set
            {
                // The cast keeps the low 16 bits without a check: 70000 is stored as 4464.
                _sogSettings->RASPort = (ushort)value;
            }
        }

        public uint VMailType
        {
            get
            {
                return _sogSettings->VMailType;
            }
            set
            {
                _sogSettings->VMailType = value;
            }
        }


        public bool ReplaceCLI
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return (_sogSettings->ReplaceCLI == 1);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this._sogSettings->ReplaceCLI = value == true ? 1 : 0;
            }
        }


        public string ReplacementCLI
        {
            get
            {
                return new string(_sogSettings->ReplacementCLI);
            }
            set
            {
                // Keep 32 in step with FromXml's call for this buffer.
                ManagedAssistant.CopyManagedString(_sogSettings->ReplacementCLI, value, 32);
            }

        }

        public uint RTPPort
        {
            get
            {
                return _sogSettings->RTPPort;
            }
            set
            {
                // Truncates to 16 bits in the same way as RASPort.
                _sogSettings->RTPPort = (ushort)value;
            }
        }

        public uint RegPort
        {
            get
            {
                return _sogSettings->RegPort;
            }
            set
            {
                // Truncates to 16 bits in the same way as RASPort.
                _sogSettings->RegPort = (ushort)value;
            }
        }

        public uint SigPort
        {
            get
            {
                return _sogSettings->SigPort;
            }
            set
            {
                // Truncates to 16 bits in the same way as RASPort.
                _sogSettings->SigPort = (ushort)value;
            }
        }


        /// <summary>
        /// Assigning repoints the wrapper at another struct without copying from or freeing the old
        /// one.
        /// </summary>
        public CfgSOGSettings* SOGSettings
        {
            get
            {
                return _sogSettings;
            }

            set
            {
                _sogSettings = value;
            }
        }

        public void ToXml(ManagedXMLWriter writer)
        {
            // The writer's current object is restored at the end, so the caller's writer state is
            // unchanged. There is no finally, so an exception partway through leaves this object
            // set on the writer.
            object saveObtr = writer.GetObject();
            writer.SetObject(this);

            // Host addresses, SOGActive, VMailType, RegPort and SigPort are not written here, and
            // FromXml does not read them.
            writer.WriteElement("SogName", "GatewayName", new string(_sogSettings->SogName));

            writer.WriteElement("NoDDIDest", "DestinationWhenNoDDI", new String(_sogSettings->NoDDIDest));

            uint rasPort = _sogSettings->RASPort;
            uint rtpPort = _sogSettings->RTPPort;
            uint rasTime = _sogSettings->RASTime;
            uint hostLossTime = _sogSettings->HostLossTime;
            uint hostLookupTime = _sogSettings->HostLookupTime;
            uint retryTime = _sogSettings->RetryTime;
            bool isTrunkVCMQueue = _sogSettings->TrunkVCMQueue == 1;
            writer.WriteElement("RASPort", "RASUDPPort", rasPort.ToString());
            writer.WriteElement("RTPPort", "RTPUDPPort", rtpPort.ToString());
            writer.WriteElement("RASTime", "RASDiscoveryTimeout", rasTime.ToString());
            writer.WriteElement("HostLossTime", "HostLossTimeout", hostLossTime.ToString());
            writer.WriteElement("HostLookupTime", hostLookupTime.ToString());
            writer.WriteElement("RetryTime", "TerminalRetryTime", retryTime.ToString());
            // bool.ToString gives "True" or "False". ToLower writes "true" or "false", which
            // Convert.ToBoolean in FromXml accepts.
            writer.WriteElement("TrunkVCMQueue", "QueueTrunksWhenUnavailable", isTrunkVCMQueue.ToString().ToLower());

            // The two display fields are nested in this element. WriteEndElement must close it
            // before the caller ID fields so that they stay at the outer level.
            writer.WriteStartElement("SurvivableWarningMessage");
            writer.WriteElement("PhoneDisplayControl", "CustomMessageOn", (_sogSettings->PhoneDisplayControl == 1).ToString().ToLower());
            writer.WriteElement("PhoneDisplayString", "MessageText", new string(_sogSettings->PhoneDisplayString));
            writer.WriteEndElement();

            writer.WriteElement("ReplaceCLI", "ReplaceCallerId", (_sogSettings->ReplaceCLI == 1).ToString().ToLower());
            writer.WriteElement("ReplacementCLI", "ReplacementCallerId", new string(_sogSettings->ReplacementCLI));

            writer.SetObject(saveObtr);
        }

        public void FromXml(XmlNode node, [MarshalAs(UnmanagedType.U1)] bool bMerge)
        {
            // A null node leaves the struct unchanged.
            if (node != null)
            {
                XmlNodeConfigReader reader = new XmlNodeConfigReader(node);

                // Each field follows one pattern. Its current value, as text, is passed to
                // SelectXmlElementValue with the element path, and the returned text is converted
                // and stored back into the field.
                string sogNameCurrent = new string(_sogSettings->SogName);
                string sogName = reader.SelectXmlElementValue(sogNameCurrent, "GatewayName");
                ManagedAssistant.CopyManagedString(_sogSettings->SogName, sogName, 20);

                string noDDiDestCurrent = new String(_sogSettings->NoDDIDest);
                string noDDiDest = reader.SelectXmlElementValue(noDDiDestCurrent, "DestinationWhenNoDDI");
                ManagedAssistant.CopyManagedString(_sogSettings->NoDDIDest, noDDiDest, 16);

                // Fields are stored one at a time, so if a later conversion throws, the fields
                // before it have already changed.
                uint rasPortCurrent = _sogSettings->RASPort;
                // Convert.ToUInt32 throws FormatException on non-numeric text and
                // OverflowException on negatives or values above uint.MaxValue. A value that fits
                // a uint but not a ushort is cut to 16 bits by the cast below.
                uint rasPort = System.Convert.ToUInt32(reader.SelectXmlElementValue(rasPortCurrent.ToString(), "RASUDPPort"));
                _sogSettings->RASPort = (ushort)rasPort;
                uint rtpPortCurrent = _sogSettings->RTPPort;
                uint rtpPort = System.Convert.ToUInt32(reader.SelectXmlElementValue(rtpPortCurrent.ToString(), "RTPUDPPort"));
                _sogSettings->RTPPort = (ushort)rtpPort;
                uint rasTimeCurrent = _sogSettings->RASTime;
                uint rasTime = System.Convert.ToUInt32(reader.SelectXmlElementValue(rasTimeCurrent.ToString(), "RASDiscoveryTimeout"));
                _sogSettings->RASTime = rasTime;
                uint hostLossTimeCurrent = _sogSettings->HostLossTime;
                uint hostLossTime = System.Convert.ToUInt32(reader.SelectXmlElementValue(hostLossTimeCurrent.ToString(), "HostLossTimeout"));
                _sogSettings->HostLossTime = hostLossTime;
                uint hostLookpTimeCurrent = _sogSettings->HostLookupTime;
                uint hostLookpTime = System.Convert.ToUInt32(reader.SelectXmlElementValue(hostLookpTimeCurrent.ToString(), "HostLookupTime"));
                _sogSettings->HostLookupTime = hostLookpTime;
                uint retryTimeCurrent = _sogSettings->RetryTime;
                uint retryTime = System.Convert.ToUInt32(reader.SelectXmlElementValue(retryTimeCurrent.ToString(), "TerminalRetryTime"));
                _sogSettings->RetryTime = retryTime;
                bool trunkVCMQueueCurrent = _sogSettings->TrunkVCMQueue == 1;
                // Convert.ToBoolean accepts "true" or "false" in any letter case and throws
                // FormatException on other text.
                bool isTrunkVCMQueue = System.Convert.ToBoolean(reader.SelectXmlElementValue(trunkVCMQueueCurrent.ToString(), "QueueTrunksWhenUnavailable"));
                _sogSettings->TrunkVCMQueue = (isTrunkVCMQueue) ? 1 : 0;

                bool phoneDisplayControlCurrent = _sogSettings->PhoneDisplayControl == 1;
                // These paths reach into the SurvivableWarningMessage element that ToXml opens
                // with WriteStartElement.
                bool isPhoneDisplayControl = System.Convert.ToBoolean(reader.SelectXmlElementValue(phoneDisplayControlCurrent.ToString(), "SurvivableWarningMessage/CustomMessageOn"));
                _sogSettings->PhoneDisplayControl = (isPhoneDisplayControl) ? 1 : 0;
                string customInterceptMessageCurrent = new string(_sogSettings->PhoneDisplayString);
                string customInterceptMessage = reader.SelectXmlElementValue(customInterceptMessageCurrent, "SurvivableWarningMessage/MessageText");
                ManagedAssistant.CopyManagedString(_sogSettings->PhoneDisplayString, customInterceptMessage, 25);

                bool replaceCLICurrent = _sogSettings->ReplaceCLI == 1;
                // Applies the same text-to-flag conversion as the flags above, written in one
                // expression.
                int replaceCLI = System.Convert.ToBoolean(reader.SelectXmlElementValue(replaceCLICurrent.ToString(), "ReplaceCallerId")) == true ? 1 : 0;
                _sogSettings->ReplaceCLI = replaceCLI;
                string replacementCLICurrent = new string(_sogSettings->ReplacementCLI);
                string replacementCLI = reader.SelectXmlElementValue(replacementCLICurrent, "ReplacementCallerId");
                // Passes the same count, 32, as the ReplacementCLI setter.
                ManagedAssistant.CopyManagedString(_sogSettings->ReplacementCLI, replacementCLI, 32);
            }
        }
    }
}
