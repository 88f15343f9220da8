/*
 * Wraps a native SIP trunk parameter block, reached through a raw pointer, mapping four 80-char
 * UTF-16 strings, an int and a byte flag to properties at fixed byte offsets. A wrapper either
 * adopts an existing block or allocates and initialises its own. ToXml, FromXml and Clone move the
 * same six fields between the block, XML and a new block. Writes through AuthName follow a rule
 * that blanks the field on partner systems.
 */
using System;
using System.Xml;

public partial class ManagedCfgSIPTrunkParams: ICloneable
{
    /// <summary>
    /// Each string takes 80 chars × 2 bytes = 160 bytes, so the offsets step 64, 224, 384, 544, and
    /// Expires follows at 544 + 160 = 704; DoRegister is the single byte after the 4-byte Expires.
    /// </summary>
    private const int UsernameOffset = 64;
    private const int AuthNameOffset = 224;
    private const int PasswordOffset = 384;
    private const int ContactOffset = 544;
    private const int ExpiresOffset = 704;
    private const int DoRegisterOffset = 708;
    private const int StringFieldLength = 80;

    private unsafe CfgSIPTrunkParams* _trunk;
    /// <summary>
    /// Adopts a block allocated elsewhere without copying it, so reads and writes go straight to
    /// that memory.
    /// </summary>
    public unsafe ManagedCfgSIPTrunkParams(CfgSIPTrunkParams *trunk)
    {
        _trunk = trunk;
    }

    /// <summary>
    /// Allocates and initialises a new block; if the init call throws, the finally block frees the
    /// allocation before the exception propagates.
    /// </summary>
    public unsafe ManagedCfgSIPTrunkParams()
    {
        CfgSIPTrunkParams* newConfigObject = (CfgSIPTrunkParams*)DLL_NEW(sizeof(CfgSIPTrunkParams));
        CfgSIPTrunkParams* retValue;
        bool constructed = false;
        try
        {
            retValue = (newConfigObject != null) ? _cfgSIPTrunkParams_init(newConfigObject) : (CfgSIPTrunkParams*)0;
            constructed = true;
        }
        finally
        {
            if (!constructed) {
                DLL_DELETE(newConfigObject);
            }
        }
        _trunk = retValue;
    }

    /// <summary>
    /// Reinterprets the bytes at the offset as a null-terminated UTF-16 string; new string(char*)
    /// reads up to the first zero char.
    /// </summary>
    private static unsafe char* CharField(CfgSIPTrunkParams* trunk, int offset)
    {
        return (char*)((byte*)trunk + offset);
    }

    public unsafe String Username
    {
        get {
            return new string(CharField(_trunk, UsernameOffset));
        }
        set {
            ManagedAssistant.CopyManagedString(CharField(_trunk, UsernameOffset), value, StringFieldLength);
        }
    }

    public unsafe String Password
    {
        get {
            return new string(CharField(_trunk, PasswordOffset));
        }
        set {
            ManagedAssistant.CopyManagedString(CharField(_trunk, PasswordOffset), value, StringFieldLength);
        }
    }

    public unsafe String AuthName
    {
        get {
            return new string(CharField(_trunk, AuthNameOffset));
        }
        set {
            // On a partner system the assigned value is discarded and the field is cleared to an
            // empty string.
            if (ManagedCfgSystem._partnerSystem)
            {
                ManagedAssistant.CopyManagedString(CharField(_trunk, AuthNameOffset), String.Empty, StringFieldLength);
            }
            else
            {
                ManagedAssistant.CopyManagedString(CharField(_trunk, AuthNameOffset), value, StringFieldLength);
            }
        }
    }

    public unsafe String Contact
    {
        get {
            return new string(CharField(_trunk, ContactOffset));
        }
        set {
            ManagedAssistant.CopyManagedString(CharField(_trunk, ContactOffset), value, StringFieldLength);
        }
    }

    /// <summary>
    /// Stored as a native int and exposed as uint. The casts keep all 32 bits, so 3000000000 is
    /// stored as -1294967296 and reads back as 3000000000.
    /// </summary>
    public unsafe uint Expires
    {
        get {
            return (uint)*(int*)((byte*)_trunk + ExpiresOffset);
        }
        set {
            *(int*)((byte*)_trunk + ExpiresOffset) = (int)value;
        }
    }

    public unsafe bool DoRegister
    {
        get {
            // Only the byte value 1 reads as true.
            return *((byte*)_trunk + DoRegisterOffset) == 1;
        }
        set {
            *(bool*)((byte*)_trunk + DoRegisterOffset) = value;
        }
    }

    public unsafe void ToXml(ManagedXMLWriter writer)
    {
        writer.WriteStartElement("SIPTrunkParams");
        {
            String itemVal = new string(CharField(_trunk, UsernameOffset));
            writer.WriteElement("Username", itemVal);
        }
        {
            String itemVal = new string(CharField(_trunk, AuthNameOffset));
            // The element name is "Authname" with a lowercase n, which is the name FromXml reads
            // back.
            writer.WriteElement("Authname", itemVal);
        }
        {
            String itemVal = new string(CharField(_trunk, PasswordOffset));
            writer.WriteElement("Password", itemVal);
        }
        {
            uint itemVal = (uint)*(int*)((byte*)_trunk + ExpiresOffset);
            writer.WriteElement("Expires", itemVal.ToString());
        }
        {
            String itemVal = new string(CharField(_trunk, ContactOffset));
            writer.WriteElement("Contact", itemVal);
        }
        {
            bool itemVal = *((byte*)_trunk + DoRegisterOffset) == 1;
            writer.WriteElement("DoRegister", itemVal.ToString().ToLower());
        }
        writer.WriteEndElement(); // End SIPTrunkParams
    }

    /// <summary>
    /// Expects node to be the SIPTrunkParams element itself. Every child element must exist,
    /// because SelectSingleNode returns null for a missing one and reading InnerText then throws.
    /// Expires must parse as a uint, and DoRegister must be a bool, which bool.Parse accepts in any
    /// letter case.
    /// </summary>
    public unsafe void FromXml(XmlNode node, bool bMerge)
    {
        {
            String tempValue = node.SelectSingleNode("Username").InnerText;
            ManagedAssistant.CopyManagedString(CharField(_trunk, UsernameOffset), tempValue, StringFieldLength);
        }
        {
            // Assigns through the AuthName setter, so the partner-system rule also applies on
            // import.
            AuthName = node.SelectSingleNode("Authname").InnerText;
        }
        {
            String tempValue = node.SelectSingleNode("Password").InnerText;
            ManagedAssistant.CopyManagedString(CharField(_trunk, PasswordOffset), tempValue, StringFieldLength);
        }
        {
            uint tempValue = Convert.ToUInt32(node.SelectSingleNode("Expires").InnerText);
            *(int*)((byte*)_trunk + ExpiresOffset) = (int)tempValue;
        }
        {
            String tempValue = node.SelectSingleNode("Contact").InnerText;
            ManagedAssistant.CopyManagedString(CharField(_trunk, ContactOffset), tempValue, StringFieldLength);
        }
        {
            bool tempValue = bool.Parse(node.SelectSingleNode("DoRegister").InnerText);
            *(bool*)((byte*)_trunk + DoRegisterOffset) = tempValue;
        }
    }
    /// <summary>
    /// Copies the six fields one by one into a newly allocated and initialised block. AuthName is
    /// copied directly rather than through its setter, so the clone keeps the source text even on a
    /// partner system.
    /// </summary>
    public virtual unsafe Object Clone()
    {
        CfgSIPTrunkParams* newConfigObject = (CfgSIPTrunkParams*)DLL_NEW(sizeof(CfgSIPTrunkParams));
        CfgSIPTrunkParams* retValue;
        bool constructed = false;
        try
        {
            retValue = (newConfigObject != null) ? _cfgSIPTrunkParams_init(newConfigObject) : (CfgSIPTrunkParams*)0;
            constructed = true;
        }
        finally
        {
            if (!constructed) {
                DLL_DELETE(newConfigObject);
            }
        }
        {
            String tempValue = new string(CharField(_trunk, UsernameOffset));
            ManagedAssistant.CopyManagedString(CharField(retValue, UsernameOffset), tempValue, StringFieldLength);
        }
        {
            String tempValue = new string(CharField(_trunk, AuthNameOffset));
            ManagedAssistant.CopyManagedString(CharField(retValue, AuthNameOffset), tempValue, StringFieldLength);
        }
        {
            String tempValue = new string(CharField(_trunk, PasswordOffset));
            ManagedAssistant.CopyManagedString(CharField(retValue, PasswordOffset), tempValue, StringFieldLength);
        }
        *(int*)((byte*)retValue + ExpiresOffset) = *(int*)((byte*)_trunk + ExpiresOffset);
        {
            String tempValue = new string(CharField(_trunk, ContactOffset));
            ManagedAssistant.CopyManagedString(CharField(retValue, ContactOffset), tempValue, StringFieldLength);
        }
        *((byte*)retValue + DoRegisterOffset) = *((byte*)_trunk + DoRegisterOffset);
        return new ManagedCfgSIPTrunkParams(retValue);
    }
}
