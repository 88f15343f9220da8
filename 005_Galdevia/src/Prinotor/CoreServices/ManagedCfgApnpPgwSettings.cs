/*
 * Wraps two native configuration records, each reached through a raw pointer, as managed
 * properties. The first covers a persistent gateway: an on/off state, a URL and a polling time.
 * The second covers an APNP setup: an on/off state, an address, payload encryption and an
 * application type. Every accessor reads or writes straight through the pointer, so the pointer
 * must be assigned through PersistGwObjSync or APNPObjSync before any other member is used. The
 * APNP class can also render its four values as a bar-delimited row, in the column order
 * ParameterNames gives, or as XML elements.
 */
using System;
using System.Runtime.InteropServices;

namespace Prinotor.CoreServices
{

    public class ManagedCfgACOPersistGWSettings : ContainedValidatedRecord
    {
        unsafe private CfgApplicationACOPersistGW* _acoPersistantGw;

        /// <summary>
        /// Returns true for every property name, so no field of this record is validated.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool SkipFieldValidation(string propertyName)
        {
            return true;
        }

        unsafe public bool EnablePersitantGw
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Any nonzero native state reads as true; only 0 reads as false.
                byte result = _acoPersistantGw->GetAcoPersistantGwState() != 0 ? (byte)1 : (byte)0;
                return result != 0 ? true : false;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set { _acoPersistantGw->SetAcoPersistantGwState(value ? (byte)1 : (byte)0); }
        }

        unsafe public string AcoPersistantGwURL
        {
            get
            {
                // Copies the native text up to its terminating null into a new managed string;
                // there is no setter, so the URL cannot be changed through this class.
                return new string(_acoPersistantGw->GetAcoPersistantGwURL());
            }
        }

        unsafe public int AcoPollingTime
        {
            // The native value is unsigned and the casts are unchecked, so a stored 3000000000
            // reads back as -1294967296, and setting -1 stores 4294967295.
            get { return (int)_acoPersistantGw->GetAcoPollingTime(); }
            set { _acoPersistantGw->SetAcoPollingTime((uint)value); }
        }

        unsafe public CfgApplicationACOPersistGW* PersistGwObjSync
        {
            get { return _acoPersistantGw; }
            set { _acoPersistantGw = value; }
        }


    }

    public class ManagedCfgAPNPSettings : ContainedValidatedRecord
    {
        unsafe private CfgApplicationAPNP* _apnp;

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool SkipFieldValidation(string propertyName)
        {
            return true;
        }

        unsafe public bool EnableAPN
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                byte result = _apnp->GetAPNPState() != 0 ? (byte)1 : (byte)0;
                return result != 0 ? true : false;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set { _apnp->SetAPNPState(value ? (byte)1 : (byte)0); }
        }

        unsafe public string APNPAddress
        {
            get
            {
                return new string(_apnp->GetApnpAddress());
            }
        }

        unsafe public bool PayloadEncryption
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                byte result = _apnp->GetPayloadEncryption() != 0 ? (byte)1 : (byte)0;
                return result != 0 ? true : false;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set { _apnp->SetPayloadEncryption(value ? (byte)1 : (byte)0); }
        }

        unsafe public string PNApplicationType
        {
            get
            {
                return new string(_apnp->GetApplicationType());
            }
        }

        unsafe public CfgApplicationAPNP* APNPObjSync
        {
            get { return _apnp; }
            set { _apnp = value; }
        }


        /// <summary>
        /// Gives the column names in the order ToSingleBarString writes the values, with no
        /// trailing delimiter; with "|" the result is
        /// EnableAPN|APNPAddress|PayloadEncryption|PNApplicationType.
        /// </summary>
        public static string ParameterNames(string delimiter)
        {
            string result = string.Empty;

            result = result + "EnableAPN" + delimiter;
            result = result + "APNPAddress" + delimiter;
            result = result + "PayloadEncryption" + delimiter;
            result = result + "PNApplicationType";

            return result;
        }

        unsafe public string ToSingleBarString()
        {
            string result = string.Empty;
            string delimiter = "|";

            // Convert.ToString on a bool yields "True" or "False", so a row with APNP on and
            // encryption off starts with True and has False in its third column.
            result += Convert.ToString(_apnp->GetAPNPState() != 0) + delimiter;
            result += Convert.ToString(new string(_apnp->GetApnpAddress())) + delimiter;
            result += Convert.ToString(_apnp->GetPayloadEncryption() != 0) + delimiter;
            result += Convert.ToString(new string(_apnp->GetApplicationType()));

            return result;
        }
        unsafe public void ToXml(ManagedXMLWriter writer)
        {

            // Saves the writer's current object and sets this one while the elements are written,
            // then restores the saved object so the caller's context is unchanged afterwards.
            Object previousObject = writer.GetObject();
            writer.SetObject(this);

            // Booleans are lowercased here to true or false, unlike the capitalized form
            // ToSingleBarString emits.
            writer.WriteElement("EnableAPN", Convert.ToString(_apnp->GetAPNPState() != 0).ToLower());

            writer.WriteElement("APNPAddress", Convert.ToString(new string(_apnp->GetApnpAddress())));

            writer.WriteElement("PayloadEncryption", Convert.ToString(_apnp->GetPayloadEncryption() != 0).ToLower());

            writer.WriteElement("PNApplicationType", Convert.ToString(new string(_apnp->GetApplicationType())));

            writer.SetObject(previousObject);
        }
    }
}
