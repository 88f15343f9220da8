/*
 * Wraps one native location record (a CfgLocation structure reached through a pointer) as a
 * managed configuration record, exposing its fields as properties that read and write the native
 * memory directly. The same pointer feeds the display, grouping, validation and delimited-text
 * export overrides, several of which scan the owning system's Locations, AlternateRoutes or
 * IPOfficeLines collections to turn stored ids into readable text or to detect clashes. Locations
 * whose parent_location is 0 become list-view groups, and child locations are labelled with their
 * parent's name so they fall under that group. The civic address list is written to and read from
 * a single delimited string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Net;
namespace CoreServices
{
  //*****************************************************************************
  [RecordType(142)] // ! ***
  [TemplateConfigItem(TemplateType.PIMGeneral | TemplateType.ABGSystem)] // ! ***
  // MANAGED_SOURCE_SOLUTION _location.cs
  public partial class ManagedCfgLocation : ManagedRecord
  {
    #region constructor + managed properties

    private readonly NameValidator9v0 null_Name = new NameValidator9v0();
    private readonly SubnetAddressValidator9v0 null_SubnetAddress = new SubnetAddressValidator9v0();
    private readonly SubnetMaskValidator9v0  null_SubnetMask = new SubnetMaskValidator9v0();



    //*************************************************************************
    unsafe
    private CfgLocation* _cfgLocation;

    //*************************************************************************
    public unsafe ManagedCfgLocation(ManagedCfgSystem mSystem,
                                     CfgLocation* cfgLocation)
      : base(mSystem,
             ManagedRecordType.mRecordLocation,
             (ConfigObj*)cfgLocation)
    {
      // If anything in the try block throws, failed stays true and the finally calls
      // base.Dispose(true) before the exception propagates, so no half-built wrapper is left
      // registered with the base record.
      bool failed = true;
      try
      {
        this._cfgLocation = cfgLocation;
        failed = false;
      }

      finally 
      {
        if (failed)
          base.Dispose(true);
      }
    }


    #endregion constructor + managed properties
    #region public properties/methods

    public unsafe string ManagedGUID
    {
      get { return ManagedAssistant.GuidAsString(&_cfgLocation->system.guid[0]); }
      set { ManagedAssistant.CopyGuidFromString(&_cfgLocation->system.guid[0], value); }
    }

    public unsafe string Name
    {
      // The native name is read up to its terminating null character; the setter passes 20 as the
      // bound to CopyManagedString, while GetFieldSize reports 19 for Name.
      get { return new string(&this._cfgLocation->name[0]); }
      set { ManagedAssistant.CopyManagedString(&this._cfgLocation->name[0], value, 20); }
    }

    public unsafe uint Id { get { return this._cfgLocation->system.id; } 
      set {this._cfgLocation->system.id = value;} }

    public unsafe IPAddress SubnetAddress { get { return new IPAddress((long)(uint)IPAddress.NetworkToHostOrder((int)this._cfgLocation->subnetFields[0])); }
      set {this._cfgLocation->subnetFields[0] = (uint)IPAddress.HostToNetworkOrder((int)value.Address); } }

    /// <summary>
    /// Uses the same byte-order handling as SubnetAddress, on the second element of subnetFields.
    /// </summary>
    public unsafe IPAddress SubnetMask { get { return new IPAddress((long)(uint)IPAddress.NetworkToHostOrder((int)this._cfgLocation->subnetFields[1])); }
      set { this._cfgLocation->subnetFields[1] = (uint)IPAddress.HostToNetworkOrder((int)value.Address); } }

    public unsafe uint EmergencyARS { get { return this._cfgLocation->emerg_ars; } 
      set {this._cfgLocation->emerg_ars = value; } }

    public unsafe uint ParentLocation { get { return this._cfgLocation->parent_location; } 
    set { this._cfgLocation->parent_location = value; } }

    public unsafe ManagedCfgLocationRestriction TotalRestriction { 
      // Each get builds a new wrapper pointing into this record's native totalRestriction, so
      // changes made through the returned object write straight into this location; set copies the
      // given restriction's contents into the field instead of keeping a reference.
      get { return new ManagedCfgLocationRestriction(&_cfgLocation->totalRestriction, this); }
      set { Module1.CopyLocationRestriction(&_cfgLocation->totalRestriction, value.LocationRestriction); }
    }

    public unsafe ManagedCfgLocationRestriction OffNetRestriction {
      get { return new ManagedCfgLocationRestriction(&_cfgLocation->offnetRestriction, this); }
      set { Module1.CopyLocationRestriction(&_cfgLocation->offnetRestriction, value.LocationRestriction); }
    }

    public unsafe ManagedCfgLocationRestriction OnNetRestriction {
      get { return new ManagedCfgLocationRestriction(&_cfgLocation->onnetRestriction, this); }
      set { Module1.CopyLocationRestriction(&_cfgLocation->onnetRestriction, value.LocationRestriction); }
    }

    /// <summary>
    /// Read-only shortcut into totalRestriction; GetFieldValue shows it only for top-level
    /// locations.
    /// </summary>
    public unsafe uint MaxCalls { get { return (uint)(this._cfgLocation->totalRestriction.maxCalls); } }

    /// <summary>
    /// "Cloud" id when sent to IP500 gives a Location id of negative 1. When received from PDML 
    /// a Location id of negative 1 represents no Location selected. Hence, the difference of the 
    /// Cloud Id.
    /// </summary>
    public static uint CloudId
    {
      // GetFieldValue and GetGroupLabel compare parent_location against this value to show the
      // localised cloud text.
      get { return 999; }
    }

    /// <summary>
    /// "Cloud Text"
    /// </summary>
    public static string CloudText
    {
      get { return ((CloudId.ToString() + ValidationHelpers.GetLocalisedString(@"COLON")) + ValidationHelpers.GetLocalisedString(@"Cloud")); }
    }

    public static int LOCATION_SYSTEMFALLBACK_NONE
    {
      // Sentinel stored in sysFallbk when no fallback system is chosen; GetFieldValue displays it
      // as the localised NONE.
      get { return -1; }
    }

    public unsafe int FallbackSystem
    {
      get { return this._cfgLocation->sysFallbk; }
      set { this._cfgLocation->sysFallbk = value; }
    }

    /// <summary>
    /// Returns a fresh wrapper over the embedded time-handling block each time; there is no setter,
    /// so edits go through the returned object.
    /// </summary>
    public unsafe ManagedCfgBasicTimeHandling BasicTimeHandling { get { return new ManagedCfgBasicTimeHandling(&_cfgLocation->locBasicTimeHandling, this); } }

    public unsafe bool AllowInternalDirectMedia
    {
      // Stored as a signed byte: exactly 15 reads as true and any other value as false; the setter
      // writes 15 or 0.
      [return: MarshalAs(UnmanagedType.U1)]
      get { return this._cfgLocation->swEM == 15; }
      [param: MarshalAs(UnmanagedType.U1)]
      set { this._cfgLocation->swEM = (sbyte)(value ? 15 : 0); }
    }

    #endregion public properties/methods

    #region overrides

    [return: MarshalAs(UnmanagedType.U1)]
    public override unsafe bool MergeRemove()
    {
      // The id is passed as a string with an empty replacement value and UpdateType.Removal to the
      // system, VoIP line, extension and location update helpers in that order, and the method
      // returns true whatever they do.
      uint idToRemove = this._cfgLocation->system.id;
      this.UpdateSystem(idToRemove.ToString(), @"", Type, UpdateType.Removal);
      this.UpdateVoIPLines(this._cfgLocation->system.id.ToString(), @"", Type, UpdateType.Removal);
      this.UpdateExtns(this._cfgLocation->system.id.ToString(), @"", Type, UpdateType.Removal);
      this.UpdateLocations(this._cfgLocation->system.id.ToString(), @"", Type, UpdateType.Removal);

      return true;
    }

    //for easier debugging...
    public override unsafe string ToString()
    {
      string str;

      // Produces "id: name", for example "3: Branch"; GetFieldValue returns this form when it
      // resolves a parent location.
      return this._cfgLocation->system.id.ToString() + ": " + ((str = new string(&this._cfgLocation->name[0]))!=null?str:"");
    }

    public override unsafe string GetKeyFieldValue()
    {
      return new string(&this._cfgLocation->name[0]);
    }

    /// <summary>
    /// Must match the length of the array built by GetDefaultDisplayFields.
    /// </summary>
    public override int GetDefaultDisplayFieldCount()
    {
      return 2;
    }

    public override ManagedFieldInfo[] GetDefaultDisplayFields()
    {
      // Default columns are Name then SubnetAddress.
      ManagedFieldInfo[] fields = new ManagedFieldInfo[2];
      fields[0] = new ManagedFieldInfo(@"Name", GetDisplayName(@"Name"));
      fields[1] = new ManagedFieldInfo(@"SubnetAddress", GetDisplayName(@"SubnetAddress"));
      return fields;
    }

    public override ManagedFieldInfo[] GetKeyFields()
    {
      // Name is the only key field, consistent with IsKeyField and GetKeyFieldValue.
      ManagedFieldInfo[] fields = new ManagedFieldInfo[1];
      fields[0] = new ManagedFieldInfo(@"Name", GetDisplayName(@"Name"));
      return fields;
    }

    public override unsafe string GetFieldValue(string fieldname)
    {
      // Field names that are not public properties of this type give an empty string before any
      // special case is tried.
      if (this.GetType().GetProperty(fieldname) == null)
        return string.Empty;

      // Resolves the parent id to text: 0 gives NONE, CloudId (999) gives CLOUD, a matching
      // location gives its "id: name" form, and an id with no match falls back to the bare number.
      if (fieldname == @"ParentLocation")
      {
        uint val = this._cfgLocation->parent_location;
        if (val == 0)
          return ValidationHelpers.GetLocalisedString(@"NONE");
        else if (val == ManagedCfgLocation.CloudId)
          return ValidationHelpers.GetLocalisedString(@"CLOUD");

        // Enumerators are disposed by hand in the finally block, matching what a foreach loop
        // would do, because the loop returns early on a match.
        IEnumerator enumerator = ObjectsManagedSystem().Locations().GetEnumerator();
        try
        {
          while (enumerator.MoveNext())
          {
            ManagedCfgLocation l = (ManagedCfgLocation)enumerator.Current;
            if (l._cfgLocation->system.id == this._cfgLocation->parent_location)
              return l.ToString();
          }
        }
        finally 
        {
          if (enumerator is IDisposable)
            (enumerator as IDisposable).Dispose();
        }
        return this._cfgLocation->parent_location.ToString();
      }
      else if (fieldname == @"EmergencyARS")
      {
        // An emergency ARS of 0 means none is set; otherwise the first alternate route whose Id
        // matches supplies its ToString text, else the raw id is shown.
        if (this._cfgLocation->emerg_ars == 0)
          return ValidationHelpers.GetLocalisedString(@"NONE");

        IEnumerator enumerator0 = ObjectsManagedSystem().AlternateRoutes().GetEnumerator();
        try
        {
          while (enumerator0.MoveNext())
          {
            ManagedCfgARS ars1 = (ManagedCfgARS)enumerator0.Current;

            if (ars1.Id == this._cfgLocation->emerg_ars)
              return ars1.ToString();
          }
        }
        finally 
        {
          if (enumerator0 is IDisposable)
            (enumerator0 as IDisposable).Dispose();
        }

        return this._cfgLocation->emerg_ars.ToString();
      }

      else if (fieldname == @"FallbackSystem")
      {
        // Only IP Office lines that report SupportsFallback are compared with sysFallbk; a match
        // returns the line number as text, and no match returns the stored number.
        if (this._cfgLocation->sysFallbk == LOCATION_SYSTEMFALLBACK_NONE)
          return ValidationHelpers.GetLocalisedString(@"NONE");

        IEnumerator enumerator1 = ObjectsManagedSystem().IPOfficeLines().GetEnumerator();
        try
        {
          while (enumerator1.MoveNext())
          {
            ManagedCfgIPOLine line = (ManagedCfgIPOLine)enumerator1.Current;
            if (line.SupportsFallback)
            {
              if(line.LineNumber == this._cfgLocation->sysFallbk)
              {  return line.LineNumber.ToString();}
            }
          }
        }
        finally
        {
          if (enumerator1 is IDisposable)
            (enumerator1 as IDisposable).Dispose();
        }

        return this._cfgLocation->sysFallbk.ToString();
      }

      else if (fieldname == @"MaxCalls")
      {

        // Child locations (non-zero parent) show an empty MaxCalls; for a top-level location,
        // 99999 is shown as the localised Unlimited display name and any other value as its
        // number.
        if (this._cfgLocation->parent_location != 0)
          return string.Empty;

        uint val = (uint)this._cfgLocation->totalRestriction.maxCalls;
        return (val == (uint)99999) ? this.GetDisplayName(@"Unlimited") : val.ToString();
      }


      else
        return base.GetFieldValue(fieldname);
    }

    public override int GetFieldSize(string fieldname)
    {
      if (this.GetType().GetProperty(fieldname) == null)
        return 0;

      // The reported size only applies to Name; other existing properties defer to the base, and
      // unknown names give 0.
      if (fieldname == @"Name")
        return 19;
      else
        return base.GetFieldSize(fieldname);
    }

    public override ListViewGroup[] GetListViewGroups()
    {
      // The cloud group always comes first, keyed and titled with the localised CLOUD text, so
      // children of the cloud have a group even though no location record represents it.
      ArrayList groups = new ArrayList();
      string cloudName = ValidationHelpers.GetLocalisedString(@"CLOUD");
      groups.Add(new ListViewGroup(cloudName, cloudName));

      IEnumerator enumerator = ObjectsManagedSystem().Locations().GetEnumerator();
      try
      {
        while (enumerator.MoveNext())
        {
          ManagedCfgLocation l = (ManagedCfgLocation)enumerator.Current;
          // Only top-level locations (parent_location 0) create groups, using the name as both key
          // and header; GetGroupLabel returns the same strings so children land in their parent's
          // group.
          unsafe { if (l._cfgLocation->parent_location == 0) groups.Add(new ListViewGroup(l.Name, l.Name)); }
        }
      }
      finally { if (enumerator is IDisposable) ((IDisposable)enumerator).Dispose(); }

      return (ListViewGroup[])groups.ToArray(typeof(ListViewGroup));
    }

    //As we are using Ids for the groups(int) and ids for the locations where the Id is 0, 1, 2, 3...
    //we need to return strings that will not interfere with the Ids.
    public override unsafe string GetGroupLabel()
    {
      // A top-level location labels itself with its own name. For a child, a parent of CloudId
      // gives CLOUD and a matching location gives that location's name, for example a child of
      // "HQ" returns "HQ"; if no parent matches, control falls through to the child's own name.
      if (this._cfgLocation->parent_location != 0)
      {
        if (this._cfgLocation->parent_location == ManagedCfgLocation.CloudId)
          return ValidationHelpers.GetLocalisedString(@"CLOUD");

        IEnumerator enumerator = ObjectsManagedSystem().Locations().GetEnumerator();
        try
        {
          while (enumerator.MoveNext())
          {
            ManagedCfgLocation ml = (ManagedCfgLocation)enumerator.Current;
            if (ml._cfgLocation->system.id == this._cfgLocation->parent_location)
              return ml.Name;
          }
        }
        finally 
        {
          if (enumerator is IDisposable)
            (enumerator as IDisposable).Dispose();
        }
      }

      return new string(&this._cfgLocation->name[0]);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool IsKeyField(string fieldname)
    {
      return fieldname == @"Name";
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool IsForDisplay(string name)
    {
      // These composite or id-valued properties are hidden from display; any other name still has
      // to pass the base check.
      return name != @"ManagedGUID" &&
             name != @"EmergencyARS" &&
             name != @"FallbackSystem" &&
             name != @"TotalRestriction" &&
             name != @"OffNetRestriction" &&
             name != @"OnNetRestriction" &&
             name != @"BasicTimeHandling" &&
             name != @"CivicAddressList" && // MANAGED_SOURCE_BASE _location.cs
             base.IsForDisplay(name);
    }

    /// <summary>
    /// Column order here must match WriteDelimitedText field by field: fifteen columns, with nested
    /// records listing their own sub-field names joined by listItemDelimiter, and no delimiter
    /// after the last column.
    /// </summary>
    public static string ParameterNames(string delimiter)
    {
      string str = string.Empty;
      str += @"Location_ManagedGUID" + delimiter;
      str += @"Location_Name" + delimiter;
      str += @"Location_Id" + delimiter;
      str += @"Location_SubnetAddress" + delimiter;
      str += @"Location_SubnetMask" + delimiter;
      str += @"Location_EmergencyARS" + delimiter;
      str += @"Location_ParentLocation" + delimiter;
      str += @"Location_TotalRestriction: " + ManagedCfgLocationRestriction.ParameterNames(ManagedRecord.listItemDelimiter) + delimiter;
      str += @"Location_OffNetRestriction: " + ManagedCfgLocationRestriction.ParameterNames(ManagedRecord.listItemDelimiter) + delimiter;
      str += @"Location_OnNetRestriction: " + ManagedCfgLocationRestriction.ParameterNames(ManagedRecord.listItemDelimiter) + delimiter;
      str += @"Location_FallbackSystem" + delimiter;
      str += @"Location_BasicTimeHandling: " + ManagedCfgBasicTimeHandling.ParameterNames(ManagedRecord.listItemDelimiter) + delimiter;
      str += @"Location_ADSTDatePairList: " + ManagedCfgBasicTimeHandling.TimeADSTDatePairListParamNames(ManagedRecord.listItemDelimiter) + delimiter;
      str += @"Location_AllowInternalDirectMedia" + delimiter;
      str += @"Location_CivicAddressList: " + ManagedCivicAddressElement.ParameterNames(ManagedRecord.listItemDelimiter, ManagedRecord.listItemSeparator); // MANAGED_SOURCE_SOLUTION _location.cs

      return str;
    }

    public override unsafe string WriteDelimitedText(string header, string delimiter)
    {
      StringBuilder sb = new StringBuilder();

      // Columns are appended in the order given by ParameterNames; the header argument is not used
      // in building the row.
      sb.Append(ManagedAssistant.GuidAsString(&this._cfgLocation->system.guid[0]) + delimiter);
      string name_;
      sb.Append((((name_ = new string(&this._cfgLocation->name[0]))!=null?name_:"") + delimiter));
      sb.Append(Convert.ToString(this._cfgLocation->system.id) + delimiter);
      sb.Append(this.SubnetAddress.ToString() + delimiter);
      sb.Append(this.SubnetMask.ToString() + delimiter);
      sb.Append(Convert.ToString(this._cfgLocation->emerg_ars) + delimiter);
      sb.Append(Convert.ToString(this._cfgLocation->parent_location) + delimiter);

      // Each restriction is flattened through a temporary wrapper over the native field into one
      // cell.
      sb.Append(new ManagedCfgLocationRestriction(&this._cfgLocation->totalRestriction, this).ToSingleBarString() + delimiter);
      sb.Append(new ManagedCfgLocationRestriction(&this._cfgLocation->offnetRestriction, this).ToSingleBarString() + delimiter);
      sb.Append(new ManagedCfgLocationRestriction(&this._cfgLocation->onnetRestriction, this).ToSingleBarString() + delimiter);

      sb.Append(Convert.ToString(this._cfgLocation->sysFallbk) + delimiter);
      // The time-handling block produces two cells: its own fields and its daylight-saving date
      // pair list.
      sb.Append(new ManagedCfgBasicTimeHandling(&this._cfgLocation->locBasicTimeHandling, this).ToSingleBarString() + delimiter);
      sb.Append(new ManagedCfgBasicTimeHandling(&this._cfgLocation->locBasicTimeHandling, this).ToSingleBarStringTimeADSTDatePairList() + delimiter);

      // Written as the bool text "True" or "False", using the same 15 test as
      // AllowInternalDirectMedia.
      sb.Append(Convert.ToString(this._cfgLocation->swEM == 15) + delimiter);
      sb.Append(WriteCivicAddressList()); // MANAGED_SOURCE_BASE _location.cs

      return sb.ToString();
    }

    public override ArrayList ValidateAllFields()
    {
      return base.ValidateAllFields();
    }

    public override unsafe ArrayList Validate(string propertyName)
    {
      ArrayList returnFields = new ArrayList();

      // Skipped fields return an empty list; otherwise base validation results come before the
      // location-specific ones.
      if (SkipFieldValidation(propertyName))
        return returnFields;

      returnFields.AddRange(base.Validate(propertyName));

      // A duplicate-id error is logged once for each other location (different key) sharing this
      // id; an empty name is also reported under Name when the id is checked.
      if (propertyName == @"Id")
      {
        IEnumerator enumerator = ObjectsManagedSystem().Locations().GetEnumerator();
        try
        {
          while (enumerator.MoveNext())
          {
            ManagedCfgLocation l = (ManagedCfgLocation)enumerator.Current;
            if ((l._cfgLocation->system.id == this._cfgLocation->system.id) && (l.GetKey() != this.GetKey()))
              this.LogValidationMessage(returnFields, @"Id", ValidationErrorType.Error, ValidationException.ErrorMessage(@"LocationDuplicateId"));
          }
        }
        finally 
        {
          if (enumerator is IDisposable)
            (enumerator as IDisposable).Dispose();
        }

        if (new string(&this._cfgLocation->name[0]) == string.Empty)
          this.LogValidationMessage(returnFields, @"Name", ValidationErrorType.Error, ValidationException.ErrorMessage(@"LocationEmptyName"));
      }
      else if (propertyName == @"Name")
      {
        // Name clashes are detected by comparing with every other location's Name, logging one
        // error per clash, followed by the same empty-name check as the Id branch.
        IEnumerator enumerator0 = ObjectsManagedSystem().Locations().GetEnumerator();
        try
        {
          while (enumerator0.MoveNext())
          {
            ManagedCfgLocation l0 = (ManagedCfgLocation)enumerator0.Current;
            if ((l0.Name == this.Name) && (l0.GetKey() != this.GetKey()))
              this.LogValidationMessage(returnFields, @"Name", ValidationErrorType.Error, ValidationException.ErrorMessage(@"LocationDuplicateName"));
          }
        }
        finally 
        {
          if (enumerator0 is IDisposable)
            (enumerator0 as IDisposable).Dispose();
        }

        if (new string(&this._cfgLocation->name[0]) == string.Empty)
          this.LogValidationMessage(returnFields, @"Name", ValidationErrorType.Error, ValidationException.ErrorMessage(@"LocationEmptyName"));
      }
      else if (propertyName == @"SubnetAddress")
      {
        returnFields.AddRange(ValidationHelpers.ValidateIPAddress(this, propertyName, this.SubnetAddress.ToString(), false));

        IEnumerator enumerator1 = ObjectsManagedSystem().Locations().GetEnumerator();
        try
        {
          while (enumerator1.MoveNext())
          {
            ManagedCfgLocation l1 = (ManagedCfgLocation)enumerator1.Current;
            if ((l1.GetKey() != this.GetKey()) && (l1.SubnetAddress.ToString() != @"0.0.0.0"))
            {
              if ((l1.SubnetAddress.ToString() == this.SubnetAddress.ToString()) && (l1.SubnetMask.ToString() == this.SubnetMask.ToString()))
                this.LogValidationMessage(returnFields, @"SubnetMask", ValidationErrorType.Error, string.Format(ValidationException.ErrorMessage(@"LocationDuplicateSubnet"), l1.SubnetAddress.ToString(), l1.SubnetMask.ToString()));
              else if (ValidationHelpers.ValidateIsIPAddressOverlap(l1.SubnetAddress.ToString(), l1.SubnetMask.ToString(), this.SubnetAddress.ToString(), this.SubnetMask.ToString()))
                this.LogValidationMessage(returnFields, @"SubnetAddress", ValidationErrorType.Error, string.Format(ValidationException.ErrorMessage(@"LocationOverlappingSubnet"), l1.Name.ToString()));
            }
          }
        }
        finally 
        {
          if (enumerator1 is IDisposable)
            (enumerator1 as IDisposable).Dispose();
        }
      }
      else if (propertyName == @"SubnetMask")
      {
        // The mask is checked against the current subnet address, then only exact address-and-mask
        // duplicates are reported here; overlaps are reported by the SubnetAddress branch.
        returnFields.AddRange(ValidationHelpers.ValidateNetmaskAddress(this, propertyName, this.SubnetMask.ToString(), this.SubnetAddress));

        IEnumerator enumerator2 = ObjectsManagedSystem().Locations().GetEnumerator();
        try
        {
          while (enumerator2.MoveNext())
          {
            ManagedCfgLocation l2 = (ManagedCfgLocation)enumerator2.Current;
            if ((l2.SubnetAddress.ToString() != @"0.0.0.0") && (l2.SubnetAddress.ToString() == this.SubnetAddress.ToString()) && (l2.SubnetMask.ToString() == this.SubnetMask.ToString()) && (l2.GetKey() != this.GetKey()))
              this.LogValidationMessage(returnFields, @"SubnetMask", ValidationErrorType.Error, string.Format(ValidationException.ErrorMessage(@"LocationDuplicateSubnet"), l2.SubnetAddress.ToString(), l2.SubnetMask.ToString()));
          }
        }
        finally 
        {
          if (enumerator2 is IDisposable)
            (enumerator2 as IDisposable).Dispose();
        }
      }

      return returnFields;
    }

    public override object Clone()
    {
      // The as cast yields null if the base clone is not a ManagedCfgLocation.
      return base.Clone() as ManagedCfgLocation;
    }
    #endregion overrides
    #region civic address list // MANAGED_SOURCE_BASE _location.cs

    // MANAGED_SOURCE_BLOCK _location.cs
    public string WriteCivicAddressList()
    {
      // An empty list yields an empty string; otherwise each element is written with
      // listItemDelimiter between its fields and followed by listItemSeparator, so two elements
      // give "A<sep>B<sep>" with a trailing separator.
      string str = string.Empty;

      ArrayList list = CivicAddressList;

      if (list.Count > 0)
      {
        for (int i = 0; i < list.Count; ++i)
        {
          str += ((ManagedCivicAddressElement)list[i]).WriteDelimitedText(ManagedRecord.listItemDelimiter);
          str += ManagedRecord.listItemSeparator;
        }
      }
      return str;
    }

    // MANAGED_SOURCE_BLOCK _location.cs
    public void ReadCivicAddressList(string value)
    {
      // The parsed list always replaces CivicAddressList, so a null value clears it.
      ArrayList civicAddresslistValue = new ArrayList();

      if (value != null)
      { int i;
        // Convert.ToChar on a string needs exactly one character, so listItemSeparator must be a
        // single character for this split to work.
        string[] itemList = value.Split(Convert.ToChar(ManagedRecord.listItemSeparator));

        for (i = 0; i < itemList.Length; ++i)
          if ((i < itemList.Length) && (itemList[i] != null) && (itemList[i].Length > 0))
          {
            // Each element starts as a blank instance and is then filled from its delimited text.
            ManagedCivicAddressElement item = new ManagedCivicAddressElement(0, "");
            item.ReadDelimitedText(itemList[i], ManagedRecord.listItemDelimiter);
            civicAddresslistValue.Add(item);
          }
      }
      CivicAddressList = civicAddresslistValue; // MANAGED_SOURCE_BASE _location.cs
    }
    #endregion civic address list
  }
}
