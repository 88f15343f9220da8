/*
 * Wraps a pointer to a native civic address element, exposing its integer type and text buffer as
 * properties and converting them to and from delimited text and XML. Every member reads or writes
 * through the one stored pointer, so that pointer must refer to a live element before any property
 * or conversion is used. Text writes go through ManagedAssistant.CopyManagedString with a limit of
 * 64, while reads build a managed string from the buffer up to its terminating null. Clone asks
 * ApiWrapper for a new native copy instead of sharing the pointer.
 */
using System;
using System.Xml;
using System.Runtime.InteropServices;

public class ManagedCivicAddressElement : ICloneable
{
    private unsafe cCivicAddressElement* _civicAddr;

    /// <summary>
    /// Stores the pointer as given without copying, so changes made through this wrapper show up in
    /// the caller's element.
    /// </summary>
    public unsafe ManagedCivicAddressElement(cCivicAddressElement* civicAddr)
    {
        _civicAddr = civicAddr;
    }

    public unsafe ManagedCivicAddressElement(int caType, string caString)
    {
        char* pstr = ManagedAssistant.CopyManagedString(caString);
        _civicAddr = ApiWrapper._new_cCivicAddressElement_int_LPWSTR(caType, pstr);
    }

    public unsafe int CAType
    {
        get
        {
            return _civicAddr->CAType;
        }
        set
        {
            _civicAddr->CAType = value;
        }
    }

    public unsafe string CAString
    {
        get
        {
            return new string(_civicAddr->CAString);
        }
        set
        {
            ManagedAssistant.CopyManagedString(_civicAddr->CAString, value, 64);
        }
    }

    public unsafe cCivicAddressElement* CivicAddrData
    {
        get
        {
            return _civicAddr;
        }
        set
        {
            _civicAddr = value;
        }
    }

    public static string ParameterNames(string delimiter, string seperator)
    {
        string header = string.Empty;

        // Appends the CAType and CAString pair 42 times, each followed by the separator, so the
        // header also ends with a separator.
        for (uint j = 42u; j > 0; j--)
        {
            header += "CAType" + delimiter;
            header += ("CAString");
            header += (seperator);

        }
        return header;
    }

    public unsafe string WriteDelimitedText(string delimiter)
    {
        string str = string.Empty;

        // Writes the type first and the text second, the same order ReadDelimitedText expects;
        // type 7 with text Main and delimiter | gives 7|Main.
        str += Convert.ToString(_civicAddr->CAType) + delimiter;

       return str + new string(_civicAddr->CAString);
    }

    public unsafe void ReadDelimitedText(string value, string delimiter)
    {
        if (string.IsNullOrEmpty(value) == false)
        {
            // Convert.ToChar throws unless the delimiter is exactly one character long.
            string[] items = value.Split(Convert.ToChar(delimiter));
            int j = 0;
            while (j < items.Length)
            {
                string item = items[j];
                // An empty field leaves the current value unchanged, so |Main keeps the old
                // CAType, and any fields after the second are ignored.
                if ((item != null) && (item.Length > 0))
                {
                    switch (j)
                    {
                        case 0:
                            _civicAddr->CAType = Convert.ToInt32(item);
                            break;
                        case 1:
                            ManagedAssistant.CopyManagedString(_civicAddr->CAString, item, 64);
                            break;
                    }
                }
                j++;
            }
        }
    }

    public unsafe void ToXml(ManagedXMLWriter writer)
    {
        writer.WriteStartElement("CivicAddress");
        writer.WriteElement("CAType", Convert.ToString(_civicAddr->CAType));
        writer.WriteElement("CAString", new string(_civicAddr->CAString));
        writer.WriteEndElement();
    }

    public unsafe void FromXml(XmlNode node, [MarshalAs(UnmanagedType.U1)] bool bMerge)
    {
        // SelectSingleNode returns null when the child element is missing, so a node without
        // CAType or CAString throws here.
        _civicAddr->CAType = Convert.ToInt32(node.SelectSingleNode("CAType").InnerText);
        ManagedAssistant.CopyManagedString(_civicAddr->CAString, Convert.ToString(node.SelectSingleNode("CAString").InnerText), 64);
    }

    public unsafe virtual object Clone()
    {
        return (new ManagedCivicAddressElement(ApiWrapper._new_cCivicAddressElement_cCivicAddressElement(_civicAddr)));
    }
}
