/*
 * Wraps a native remote-user configuration record and exposes its fields as managed properties by
 * reading and writing fixed byte offsets from _user: name at 128, extension at 160, a 32-bit
 * address at 124 and a flag byte at 193. The same offsets back the delimited-text export, whose
 * column order matches ParameterNames, and the XML export, which writes only the extension and
 * address. Equality depends on the exact runtime type and the base record's GUID comparison.
 */
using System;
using System.Xml;

public class ManagedRemoteUser : ManagedRecord
{
    /// <summary>
    /// Same pointer that is handed to the base as a ConfigObj; every property dereferences it, so
    /// it must stay valid for the wrapper's lifetime.
    /// </summary>
    unsafe protected CfgRemUser* _user;

    unsafe public ManagedRemoteUser(ManagedCfgSystem mSystem, CfgRemUser *user) :
        base(mSystem, ManagedRecordType.mRecordRemUser, (ConfigObj *)user)
    {
        try
        {
            _user = user;
        }
        catch
        {
            // Any failure while storing the pointer disposes the partly built wrapper before the
            // exception is rethrown.
            Dispose(true);
            throw;
        }

    }

    /// <summary>
    /// Column headers for WriteDelimitedText in the same order; the last name has no trailing
    /// delimiter, so "," yields four comma-separated names.
    /// </summary>
    public static string ParameterNames(string delimiter)
    {
        string str = string.Empty;
        str += "RU_Name" + delimiter;
        str += "RU_Extension" + delimiter;
        str += "RU_CustomerServiceRep" + delimiter;
        str += "RU_PBX_IPaddress";
        return str;
    }

    /// <summary>
    /// header is not used; the row ends with PBXAddress, which is empty when the stored address is
    /// zero.
    /// </summary>
    unsafe public override string WriteDelimitedText(string header, string delimiter)
    {
        string str = string.Empty;

        str += new string((sbyte*)((byte*)_user + 128)) + delimiter; // RU_Name
        str += new string((sbyte*)((byte*)_user + 160)) + delimiter; // RU_Extension
        // The flag column reports True only when the byte is exactly 1; any other nonzero value
        // prints False.
        str += Convert.ToString(*((byte*)_user + 193) == 1) + delimiter; // RU_CustomerServiceRep
        str += PBXAddress.ToString(); // RU_PBX_IPaddress

        return str;
    }

    unsafe public override void ToXml(ManagedXMLWriter writer)
    {
        writer.WriteStartElement("ManagedRemoteUser");
        writer.WriteAttribute("GUID", GetGuidValueAsHexStr());

        string extn = new string((sbyte*)((byte*)_user + 160)); // RU_Extension
        writer.WriteElement("Extn", "Extension", extn.ToString());
        
        writer.WriteElement("PBXAddress", PBXAddress.ToString());
        
        writer.WriteEndElement();
    }

    public override void FromXml(XmlNode node, bool bMerge)
    {
        
    }

    unsafe public string Name
    {
        get { return new string((sbyte*)((byte*)_user + 128)); }  
        // Writes straight into the native record at the offset the getter reads, with 16 passed to
        // CopyManagedString as the limit.
        set { ManagedAssistant.CopyManagedString((sbyte*)((byte*)_user + 128), value, 16); } 
    }

    unsafe public string Extn
    {
        get { return new string((sbyte*)((byte*)_user + 160)); }
        set { ManagedAssistant.CopyManagedString((sbyte*)((byte*)_user + 160), value, 16); }
    }

    unsafe public string PBXAddress
    {
        get 
        {
            uint adr = (uint)(*(int *)((byte*)_user + 124));
            // A stored zero means no address and yields an empty string instead of a converted
            // zero address.
            if (adr == 0) return string.Empty;
            return ManagedAssistant.IPOfficeIPAddressToString(adr); 
        }
        set { *(int*)((byte*)_user + 124) = (int)ManagedAssistant.StringToIPOfficeIPAddress(value); }
    }


    unsafe public bool CustomerServiceRep
    {
        get { return (*((byte*)_user + 193) == 1); }
        set
        {
            var sys = ObjectsManagedSystem(); // pseudo-control to enforce that 
            // only regular IP500 has this configured
            if (value == true && sys != null && !sys.IsIP1000Server && !sys.IsIP1000Expansion && !sys.IsBranchEdition())
            {
                *(bool*)((byte*)_user + 193) = value;
            }
            else
            {
                *((byte*)_user + 193) = 0;
            }
        }
    }

    public override string ToString()
    {
        return Extn + " " + Name;
    }

    public override bool Equals(object obj)
    {
        // Exact type check, so an instance of a subclass never equals a ManagedRemoteUser, even
        // with the same GUID.
        if (obj != null && obj.GetType() == typeof(ManagedRemoteUser))
        {
            ManagedRemoteUser rhs = obj as ManagedRemoteUser;
            if (this.GuidEquals(rhs)) return true; 
        }
        return false;
    }
}
