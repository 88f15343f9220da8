/*
 * Holds one category entry: a display name, the OperatorStatus flags for its items and a selected
 * flag. All three are set by the constructor, and only Selected can change afterwards. ToXml
 * writes the three values as child elements of a Category element. The MarshalAs U1 attributes
 * make each Boolean marshal as a single byte.
 */
using System;


///This holds a the display name, the OperatorStatus of its items and whether or not it is selected.
public class Category
{
    #region class members
    private string _displayName;
    private OperatorStatus _os;
    private Boolean _selected;
    #endregion

    #region public members
    public Category(String displayName, OperatorStatus os, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] Boolean selected)
    {
        _displayName = displayName;
        _os = os;
        _selected = selected;
    }

    public virtual void ToXml(ManagedXMLWriter writer)
    {
        writer.WriteStartElement("Category");

        // ToString on the name throws a NullReferenceException if the constructor was given null,
        // so a null name fails here rather than at construction.
        writer.WriteElement("DisplayName", _displayName.ToString());

        writer.WriteElement("OprStatus", "OperatorStatus", _os.ToString());

        // Boolean.ToString gives capitalised "True" or "False" here, not the lowercase text
        // PermissionInfo writes.
        writer.WriteElement("Selected", _selected.ToString());

        writer.WriteEndElement();
    }

    public virtual void FromXml(System.Xml.XmlNode node, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] Boolean bMerge)
    {

    }
    #endregion

    #region Properties
    public string DisplayName
    {
        get{ return _displayName; }
    }

    public OperatorStatus OprStatus
    {
        get { return _os; }
    }

    public Boolean Selected
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        get { return _selected; }
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        set { _selected = value; }
    }
    #endregion
}
