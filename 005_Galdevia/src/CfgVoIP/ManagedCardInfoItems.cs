/*
 * Wraps the VoiceComp and FaxMethod enums in GenericEnumClass subclasses. Translate casts a raw
 * int back to the enum value. Translate2 builds a new wrapper holding that value, from either an
 * int or the enum itself.
 */
using System;
using System.Xml.Serialization;

namespace CfgVoIP
{
    // ---------------------------------------------------------------------
    //  ManagedVoiceCompId
    // ---------------------------------------------------------------------
    public class ManagedVoiceCompId : GenericEnumClass<VoiceComp>
    {
        public override object Translate(int value)
        {
            return ((VoiceComp)value);
        }
        public override object Translate2(int value)
        {
            ManagedVoiceCompId tmp = new ManagedVoiceCompId();
            tmp.SetValue(value);
            return tmp;
        }
        /// <summary>
        /// This overload takes the enum directly, casts it to int and then follows the same path as
        /// Translate2(int).
        /// </summary>
        public virtual object Translate2(VoiceComp value)
        {
            ManagedVoiceCompId tmp = new ManagedVoiceCompId();
            tmp.SetValue((int)value);
            return tmp;
        }
    }

    // ---------------------------------------------------------------------
    //  ManagedFaxMethodId
    // ---------------------------------------------------------------------
    public class ManagedFaxMethodId : GenericEnumClass<FaxMethod>
    {
        public ManagedFaxMethodId(FaxMethod value)
        {
            this.SetValue((int)value);
        }

        public ManagedFaxMethodId()
        {
            // A new fax method wrapper starts as FaxMethod.DEF_FOIP, set through the object
            // overload of SetValue rather than the int one used elsewhere.
            this.SetValue((Object)FaxMethod.DEF_FOIP);
        }

        public override object Translate(int value)
        {
            return ((FaxMethod)value);
        }
        public override object Translate2(int value)
        {
            // The int is cast to FaxMethod first so the enum constructor can be reused.
            return (new ManagedFaxMethodId((FaxMethod)value));
        }
        public virtual object Translate2(FaxMethod value)
        {
            return (new ManagedFaxMethodId(value));
        }
    }

}
