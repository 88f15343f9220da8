/*
 * Exposes two unmanaged structs through managed properties: ManagedPartnerICR reads and writes
 * fields of a PartnerICR held by raw pointer, and ManagedICRTarget does the same for an ICRTarget.
 * Getters read straight through the pointer and setters write back into native memory, so the
 * wrapper and the struct always agree. ManagedPartnerICR also clones itself into newly allocated
 * native memory. It writes its five fields to XML and reads them back, and renders them as a
 * bar-delimited line whose column order matches ParameterNames. ManagedICRTarget either adopts a
 * caller's pointer or allocates its own, and calls Free when disposed.
 */
using System;
using System.Xml;

namespace CoreServices
{
    /// <summary>
    ///		ManagedICR
    ///	</summary>
    public partial class ManagedPartnerICR : ContainedValidatedRecord
    {
        #region init

        /// <summary>
        /// Every ManagedPartnerICR accessor dereferences this pointer without a null check, so it
        /// must be assigned before any property, Clone or serialization call.
        /// </summary>
        protected unsafe PartnerICR* _partnerICR = null;
        /// <summary>
        ///		Specifies attributes of the partner ICR.
        /// </summary>
        public unsafe PartnerICR* PartnerICRProp
        {
            get { return _partnerICR; }
            // Replaces only the pointer; the struct it previously pointed to is neither copied nor
            // released here.
            set { _partnerICR = value; }
        }




        #endregion //init


        #region Accessors

        /// <summary>
        ///  Ring Pattern - used when an ICR is partnered to multiple users
        /// </summary>
        public unsafe uint RingPattern
        {
            get { return _partnerICR->RingPattern; }
            // The unchecked cast keeps only the low 8 bits, so the stored range is 0–255. For
            // example, setting 300 stores 44 (300 − 256), and the getter then returns 44.
            set { _partnerICR->RingPattern = unchecked((byte)value); }
        }

        /// <summary>
        ///  Delay time for VMS script execution during day mode.
        /// </summary>
        public unsafe uint VmsDelayDay
        {
            get { return _partnerICR->VMSDelayDay; }
            // Truncates to a byte in the same way as RingPattern; VmsDelayNight below does the
            // same.
            set { _partnerICR->VMSDelayDay = unchecked((byte)value); }
        }

        /// <summary>
        ///  Delay time for VMS script execution during night mode.
        /// </summary>
        public unsafe uint VmsDelayNight
        {
            get { return _partnerICR->VMSDelayNight; }
            set { _partnerICR->VMSDelayNight = unchecked((byte)value); }
        }

        /// <summary>
        ///  Indicates whether this PartnerICR is valid or not.
        /// </summary>
        public unsafe bool Valid
        {
            // Only a stored byte equal to MBool.MTRUE reads as true; any other value reads as
            // false.
            get { return _partnerICR->CommonObj.Valid == (byte)MBool.MTRUE; }
            // Convert.ToByte on a bool stores 1 for true and 0 for false.
            set { _partnerICR->CommonObj.Valid = Convert.ToByte(value); }
        }

        public unsafe string AADestination
        {
            get
            {
                // new string(char*) reads up to the first null character, so the native buffer
                // must be null-terminated.
                return new string(_partnerICR->AADestination);
            }
            set
            {
                // Passes 34 as the limit for the native AADestination buffer.
                ManagedAssistant.CopyManagedString(_partnerICR->AADestination, value, 34);
            }
        }

        #region VMS Schedule
        /// <summary>
        ///  VMS SCHEDULE mode.
        /// </summary>
        public unsafe ManagedVMSSchedule VMSSchedule
        {
            get
            {
                // Each get builds a fresh wrapper holding a copy of the value, so changing the
                // returned object does not reach the struct; assign through the setter instead.
                ManagedVMSSchedule mAccessProfile = new ManagedVMSSchedule();
                mAccessProfile.SetValue((int)_partnerICR->VMSSchedule);

                return mAccessProfile;
            }
            set { _partnerICR->VMSSchedule = value.Native; }
        }

        #endregion  //VMS Schedule
        #endregion //Accessors


        #region IClone Members

        public virtual unsafe System.Object Clone()
        {
            // The clone gets its own native struct, constructed and then filled from the current
            // one via Assistant.Copy, while sharing the same _parent.
            PartnerICR* pICR = (PartnerICR*)ALLOC(sizeof(PartnerICR));

            pICR->Construct();
            Assistant.Copy(pICR, _partnerICR);
            return new ManagedPartnerICR((void*)pICR, _parent);
        }


        #endregion


        #region XML Processing

        /// <summary>
        ///		Output this object to XML
        /// </summary>
        public virtual unsafe void ToXml(ManagedXMLWriter writer)
        {

            writer.WriteStartElement("PartnerICR");

            writer.WriteElement("RingPattern", _partnerICR->RingPattern.ToString());
            writer.WriteElement("VmsDelayDay", _partnerICR->VMSDelayDay.ToString());
            writer.WriteElement("VmsDelayNight", _partnerICR->VMSDelayNight.ToString());
            // Written as lowercase "true"/"false", which Convert.ToBoolean accepts when FromXml
            // reads it back.
            writer.WriteElement("Valid", (_partnerICR->CommonObj.Valid == (byte)MBool.MTRUE).ToString().ToLower());
            writer.WriteElement("VMSSchedule", VMSSchedule.Native.ToString());

            writer.WriteEndElement();
        }


        /// <summary>
        ///		Reload this object from the specified XML.
        /// </summary>
        public virtual unsafe void FromXml(XmlNode node, bool bMerge)
        {
            // With a null node nothing is read and every field keeps its value.
            if (node != null)
            {
                XmlNodeConfigReader nodeReader = new XmlNodeConfigReader(node);

                // Each lookup is given the field's current value as text together with the element
                // name. Convert.ToByte throws on text that is not numeric or lies outside 0–255.
                _partnerICR->RingPattern = Convert.ToByte(nodeReader.SelectXmlElementValue(_partnerICR->RingPattern.ToString(), "RingPattern"));
                _partnerICR->VMSDelayDay = Convert.ToByte(nodeReader.SelectXmlElementValue(_partnerICR->VMSDelayDay.ToString(), "VmsDelayDay"));
                _partnerICR->VMSDelayNight = Convert.ToByte(nodeReader.SelectXmlElementValue(_partnerICR->VMSDelayNight.ToString(), "VmsDelayNight"));
                // The text is parsed as a bool and then stored as 1 or 0.
                _partnerICR->CommonObj.Valid = Convert.ToByte(Convert.ToBoolean(nodeReader.SelectXmlElementValue((_partnerICR->CommonObj.Valid == (byte)MBool.MTRUE).ToString(), "Valid")));

                string str = nodeReader.SelectXmlElementValue(VMSSchedule.Native.ToString(), "VMSSchedule");
                ManagedVMSSchedule enm = new ManagedVMSSchedule();
                // The schedule text is parsed with FromEnumString and reaches the struct only
                // through the wrapper's Native value.
                enm.SetValue((Object)(GenericEnumClass<MVMSSchedule>.FromEnumString(str)));
                _partnerICR->VMSSchedule = enm.Native;                
            }

        }

        /// <summary>
        /// The names follow the column order of ToSingleBarString, with no trailing delimiter. The
        /// fourth header is "IsValid", not the XML element name "Valid".
        /// </summary>
        public static string ParameterNames(String delimiter)
        {
            String sConverted = String.Empty;
            sConverted += "RingPattern" + delimiter;
            sConverted += "VmsDelayDay" + delimiter;
            sConverted += "VmsDelayNight" + delimiter;
            sConverted += "IsValid" + delimiter;
            sConverted += "VMSSchedule";
            return sConverted;

        }


        /// <summary>
        /// Always uses "|", and Valid appears as "True" or "False" from bool.ToString. For example,
        /// RingPattern 2, day delay 5, night delay 10 and a valid record give "2|5|10|True|"
        /// followed by the schedule text.
        /// </summary>
        public unsafe String ToSingleBarString()
        {
            String sConverted = String.Empty;

            String sDelimiter = "|";
            sConverted += _partnerICR->RingPattern.ToString() + sDelimiter;
            sConverted += _partnerICR->VMSDelayDay.ToString() + sDelimiter;
            sConverted += _partnerICR->VMSDelayNight.ToString() + sDelimiter;
            sConverted += (_partnerICR->CommonObj.Valid == (byte)MBool.MTRUE).ToString() + sDelimiter;
            sConverted += VMSSchedule.ToString();
            return sConverted;
        }
        #endregion  //XML Processing
    }

    [TemplateConfigItem(TemplateType.PIMUser | TemplateType.PIMAutoAttendant | TemplateType.ABGSystem)]
    public partial class ManagedICRTarget : IDisposable
    {
        unsafe private ICRTarget* m_icrtarget;

        /// <summary>
        /// Stores the caller's pointer as is. Every property below treats a null pointer as an
        /// empty target: getters return "" and setters do nothing.
        /// </summary>
        public unsafe ManagedICRTarget(ICRTarget* icrtarget)
        {
            m_icrtarget = icrtarget;
        }

        public unsafe ManagedICRTarget()
        {
            // Allocates and constructs a new struct, then puts a null character at the start of
            // each string buffer so the getters return "" before anything is set.
            m_icrtarget = (ICRTarget*)ALLOC(sizeof(ICRTarget));
            icrtarget_ctor(m_icrtarget);

            m_icrtarget->TimeProfile.asCharPointer[0] = (char)0;
            m_icrtarget->Destination[0] = (char)0;
            m_icrtarget->Fallback.asCharPointer[0] = (char)0;
        }
        

        public unsafe string TimeProfile
        {
            get 
            {
                ICRTarget* target = m_icrtarget;
                if (target != null)
                {
                    return new string(target->TimeProfile.asCharPointer);
                }
                else
                {
                    return "";
                }
            }
            set
            {
                ICRTarget* target = m_icrtarget;
                if (target != null)
                {
                    // TimeProfile is limited to 16, while Destination and Fallback use 34.
                    ManagedAssistant.CopyManagedString(target->TimeProfile.asCharPointer, value, 16);
                }
            }
        }
        
        public unsafe string Destination
        {
            get 
            {
                ICRTarget* target = m_icrtarget;
                if (target != null)
                {
                    return new string(target->Destination);
                }
                else
                {
                    return "";
                }
            }
            set
            {
                ICRTarget* target = m_icrtarget;
                if (target != null)
                {
                    ManagedAssistant.CopyManagedString(target->Destination, value, 34);
                }
            }
        }
        
        public unsafe string Fallback
        {
            get 
            {
                ICRTarget* target = m_icrtarget;
                if (target != null)
                {
                    return new string(target->Fallback.asCharPointer);
                }
                else
                {
                    return "";
                }
            }
            set
            {
                ICRTarget* target = m_icrtarget;
                if (target != null)
                {
                    ManagedAssistant.CopyManagedString(target->Fallback.asCharPointer, value, 34);
                }
            }
        }

        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
            // Only the disposing path calls Free; a false argument does nothing.
            if (disposing)
            {
                Free();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Called after cleanup so the object is not queued for finalization.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
