/* This Module defines Class(s) used for managing the SIP DECT line types */

namespace Prinotor.CoreServices
{
    /* This class can be used to manage and translate between Sip Line Types */
    public class ManagedSIPDectLineTypeInfo : GenericEnumClass<SIPDectLineTypeInfo>
    {
        /// <summary>
        /// Casts the raw native integer to the enum without a range check, so an undefined number
        /// comes back as an unnamed enum value.
        /// </summary>
        override public object Translate(int value)
        {
            return (SIPDectLineTypeInfo)(value);
        }
        /// <summary>
        /// Returns a new wrapper holding the value, so the caller's instance is never changed.
        /// </summary>
        override public object Translate2(int value)
        {
            ManagedSIPDectLineTypeInfo aGenericEnumClass = new ManagedSIPDectLineTypeInfo();
            aGenericEnumClass.SetValue(value);
            return aGenericEnumClass;
        }
        public virtual object Translate2(SIPDectLineTypeInfo value)
        {
            ManagedSIPDectLineTypeInfo aGenericEnumClass = new ManagedSIPDectLineTypeInfo();
            aGenericEnumClass.SetValue((object)value);
            return aGenericEnumClass;
        }
    }
}
