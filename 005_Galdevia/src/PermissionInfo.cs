/*
 * Wraps an OperatorStatus flag set and exposes four of its bits, edit, view, delete and new, as
 * Boolean properties. Each getter tests its bit with a mask-and-compare. Each setter sets the bit
 * with OR, or clears it by ANDing with a fixed mask of the other named flags. ToXml writes the
 * four bits as lowercase true/false elements, FromXml reads them back through the same setters,
 * and ToString joins the set ones into a localized, comma-separated list. All state lives in the
 * one _status field, which these calls change in place.
 */
using System;

public class PermissionInfo
{
    /// <summary>
    /// Single source of truth for every property, both XML methods and ToString; its starting value
    /// comes from the constructor.
    /// </summary>
    private OperatorStatus _status;

    #region public members

    public PermissionInfo(OperatorStatus status)
    {
        _status = status;
    }
    /// <summary>
    /// Writes a PermissionInformation element whose children come in the order CanEdit, CanView,
    /// CanDelete, CanNew; only these four bits are written, so no other flag in _status appears in
    /// this XML.
    /// </summary>
    public virtual void ToXml(ManagedXMLWriter writer)
    {
        bool bCanNew, bCanDelete, bCanView, bCanEdit;

        writer.WriteStartElement("PermissionInformation");

        // Mask-and-compare: with _status = osview|osedit, ANDing with osedit leaves osedit, so
        // bCanEdit is true; ANDing with osnew leaves zero, so bCanNew would be false.
        bCanEdit = ((_status & OperatorStatus.osedit) == OperatorStatus.osedit);
        // ToLower turns Boolean.ToString's "True"/"False" into "true"/"false".
        writer.WriteElement("CanEdit", bCanEdit.ToString().ToLower());
        bCanView = ((_status & OperatorStatus.osview) == OperatorStatus.osview);
        writer.WriteElement("CanView", bCanView.ToString().ToLower());
        bCanDelete = ((_status & OperatorStatus.osdelete) == OperatorStatus.osdelete);
        writer.WriteElement("CanDelete", bCanDelete.ToString().ToLower());
        bCanNew = ((_status & OperatorStatus.osnew) == OperatorStatus.osnew);
        writer.WriteElement("CanNew", bCanNew.ToString().ToLower());
        writer.WriteEndElement();
    }
    /// <summary>
    /// Reads each element by name and assigns it through the matching property setter, so _status
    /// changes after each line rather than all at once. The first argument to SelectXmlElementValue
    /// is that bit's current state as "True" or "False", taken just before the element is applied.
    /// </summary>
    public virtual void FromXml(System.Xml.XmlNode node, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bMerge)
    {
        XmlNodeConfigReader reader = new XmlNodeConfigReader(node);

        // Convert.ToBoolean parses "true" and "false" in any letter case, so the lowercase text
        // from ToXml is accepted; any other non-null text makes it throw a FormatException.
        CanEdit = Convert.ToBoolean(reader.SelectXmlElementValue(((_status & OperatorStatus.osedit) == OperatorStatus.osedit).ToString(), "CanEdit"));
        CanView = Convert.ToBoolean(reader.SelectXmlElementValue(((_status & OperatorStatus.osview) == OperatorStatus.osview).ToString(), "CanView"));
        CanDelete = Convert.ToBoolean(reader.SelectXmlElementValue(((_status & OperatorStatus.osdelete) == OperatorStatus.osdelete).ToString(), "CanDelete"));
        CanNew = Convert.ToBoolean(reader.SelectXmlElementValue(((_status & OperatorStatus.osnew) == OperatorStatus.osnew).ToString(), "CanNew"));
    }

    #endregion
    #region properties

    /// <summary>
    /// True only when the osedit bit is set; the getter ignores every other bit.
    /// </summary>
    public Boolean CanEdit
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        get { return ((_status & OperatorStatus.osedit) == OperatorStatus.osedit); }
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        set
        {
            // OR sets osedit and leaves every other bit as it was.
            if (true == value)
                _status |= OperatorStatus.osedit;
            else
            {
                // Clearing keeps only the flags listed in this mask. osedit is left out of it, so
                // it is removed, and any bit that is not one of these named flags is removed with
                // it. A flag added to OperatorStatus has to be listed here and in the three masks
                // like it, or clearing this property clears that flag too.
                _status &= (OperatorStatus.osview | OperatorStatus.osnew | OperatorStatus.osdelete |
                            OperatorStatus.oslan1 | OperatorStatus.oslan2 | OperatorStatus.osdns |
                            OperatorStatus.osvoicemail | OperatorStatus.ostelephony | OperatorStatus.osgatekeeper |
                            OperatorStatus.osldap | OperatorStatus.ossnmp | OperatorStatus.osshortcodes |
                            OperatorStatus.osvoip | OperatorStatus.osdcp | OperatorStatus.ostimers |
                            OperatorStatus.ossourcenumbers | OperatorStatus.osforwarding | OperatorStatus.osdialin |
                            OperatorStatus.osvoicerecording | OperatorStatus.osfallback | OperatorStatus.osqueuing |
                            OperatorStatus.osbandwidth | OperatorStatus.osip | OperatorStatus.osautoconnect |
                            OperatorStatus.osquota | OperatorStatus.osppp | OperatorStatus.osframerelay |
                            OperatorStatus.osdlci | OperatorStatus.osadvanced | OperatorStatus.oscustom | 
                            OperatorStatus.oscdr);
            }
        }
    }
    /// <summary>
    /// Same pattern as CanEdit, applied to the osview bit.
    /// </summary>
    public Boolean CanView
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        get { return ((_status & OperatorStatus.osview) == OperatorStatus.osview); }
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        set
        {
            if (true == value)
                _status |= OperatorStatus.osview;
            else
            {
                // This mask lists osedit in place of osview, so osview is the named flag removed.
                _status &= (OperatorStatus.osedit | OperatorStatus.osnew | OperatorStatus.osdelete |
                            OperatorStatus.oslan1 | OperatorStatus.oslan2 | OperatorStatus.osdns |
                            OperatorStatus.osvoicemail | OperatorStatus.ostelephony | OperatorStatus.osgatekeeper |
                            OperatorStatus.osldap | OperatorStatus.ossnmp | OperatorStatus.osshortcodes |
                            OperatorStatus.osvoip | OperatorStatus.osdcp | OperatorStatus.ostimers |
                            OperatorStatus.ossourcenumbers | OperatorStatus.osforwarding | OperatorStatus.osdialin |
                            OperatorStatus.osvoicerecording | OperatorStatus.osfallback | OperatorStatus.osqueuing |
                            OperatorStatus.osbandwidth | OperatorStatus.osip | OperatorStatus.osautoconnect |
                            OperatorStatus.osquota | OperatorStatus.osppp | OperatorStatus.osframerelay |
                            OperatorStatus.osdlci | OperatorStatus.osadvanced | OperatorStatus.oscustom | 
                            OperatorStatus.oscdr);
            }
        }
    }
    /// <summary>
    /// Same pattern as CanEdit, applied to the osdelete bit.
    /// </summary>
    public Boolean CanDelete
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        get { return ((_status & OperatorStatus.osdelete) == OperatorStatus.osdelete); }
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        set
        {
            if (true == value)
                _status |= OperatorStatus.osdelete;
            else
            {
                // This mask omits osdelete, so that is the named flag removed.
                _status &= (OperatorStatus.osview | OperatorStatus.osedit | OperatorStatus.osnew |
                            OperatorStatus.oslan1 | OperatorStatus.oslan2 | OperatorStatus.osdns |
                            OperatorStatus.osvoicemail | OperatorStatus.ostelephony | OperatorStatus.osgatekeeper |
                            OperatorStatus.osldap | OperatorStatus.ossnmp | OperatorStatus.osshortcodes |
                            OperatorStatus.osvoip | OperatorStatus.osdcp | OperatorStatus.ostimers |
                            OperatorStatus.ossourcenumbers | OperatorStatus.osforwarding | OperatorStatus.osdialin |
                            OperatorStatus.osvoicerecording | OperatorStatus.osfallback | OperatorStatus.osqueuing |
                            OperatorStatus.osbandwidth | OperatorStatus.osip | OperatorStatus.osautoconnect |
                            OperatorStatus.osquota | OperatorStatus.osppp | OperatorStatus.osframerelay |
                            OperatorStatus.osdlci | OperatorStatus.osadvanced | OperatorStatus.oscustom | 
                            OperatorStatus.oscdr);
            }
        }
    }
    /// <summary>
    /// Same pattern as CanEdit, applied to the osnew bit.
    /// </summary>
    public Boolean CanNew
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        get { return ((_status & OperatorStatus.osnew) == OperatorStatus.osnew); }
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        set
        {
            if (true == value)
                _status |= OperatorStatus.osnew;
            else
            {
                // This mask omits osnew, so that is the named flag removed.
                _status &= (OperatorStatus.osview | OperatorStatus.osedit | OperatorStatus.osdelete |
                            OperatorStatus.oslan1 | OperatorStatus.oslan2 | OperatorStatus.osdns |
                            OperatorStatus.osvoicemail | OperatorStatus.ostelephony | OperatorStatus.osgatekeeper |
                            OperatorStatus.osldap | OperatorStatus.ossnmp | OperatorStatus.osshortcodes |
                            OperatorStatus.osvoip | OperatorStatus.osdcp | OperatorStatus.ostimers |
                            OperatorStatus.ossourcenumbers | OperatorStatus.osforwarding | OperatorStatus.osdialin |
                            OperatorStatus.osvoicerecording | OperatorStatus.osfallback | OperatorStatus.osqueuing |
                            OperatorStatus.osbandwidth | OperatorStatus.osip | OperatorStatus.osautoconnect |
                            OperatorStatus.osquota | OperatorStatus.osppp | OperatorStatus.osframerelay |
                            OperatorStatus.osdlci | OperatorStatus.osadvanced | OperatorStatus.oscustom | 
                            OperatorStatus.oscdr);
            }
        }
    }

    #endregion

    /// <summary>
    /// Builds the text in the fixed order View, Edit, New, Delete from the localized name of each
    /// set bit, and returns an empty string when none of the four is set. For _status =
    /// osdelete|osview it gives the localized "View" and "Delete" joined as "View,Delete", with no
    /// space after the comma.
    /// </summary>
    public override String ToString()
    {
        String strValue = String.Empty;

        if ((_status & OperatorStatus.osview) == OperatorStatus.osview)
        {
            // The comma is added only once some text exists, so no separator comes before the
            // first name.
            if (!String.IsNullOrEmpty(strValue))
                strValue += ",";
            strValue += ValidationHelpers.GetLocalisedString("View");
        }
        if ((_status & OperatorStatus.osedit) == OperatorStatus.osedit)
        {
            if (!String.IsNullOrEmpty(strValue))
                strValue += ",";
            strValue += ValidationHelpers.GetLocalisedString("Edit");
        }
        if ((_status & OperatorStatus.osnew) == OperatorStatus.osnew)
        {
            if (!String.IsNullOrEmpty(strValue))
                strValue += ",";
            strValue += ValidationHelpers.GetLocalisedString("New");
        }
        if ((_status & OperatorStatus.osdelete) == OperatorStatus.osdelete)
        {
            if (!String.IsNullOrEmpty(strValue))
                strValue += ",";
            strValue += ValidationHelpers.GetLocalisedString("Delete");
        }
        
        return strValue;
  }
}
