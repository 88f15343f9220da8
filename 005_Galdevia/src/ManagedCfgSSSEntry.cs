/*
 * Wraps a native SSS entry block as a managed record. The block is either passed in by the caller
 * or allocated and constructed by the record itself at 0xD0 bytes. Two 34-element wide-character
 * buffers sit at offsets 64 (ShortCode) and 132 (Number), and two ints at 0xC8 (Special) and 0xCC
 * (Plan). The properties, Clone, op_Assign and the XML methods all read and write these same four
 * fields. Clone builds a new native block from the current values and wraps it in a new record
 * marked Cloned.
 */
using System.Runtime.CompilerServices;
using System.Xml;


public class ManagedCfgSSSEntry : ManagedRecord
{
  // Specialised access
  protected unsafe CfgSSSEntry *_SSSEntry;

  // The constructor.
  public unsafe ManagedCfgSSSEntry(ManagedCfgSystem mSystem) : base(mSystem, ManagedRecordType.mRecordSSSEntry, null)
  {
    // flag guards the base record and flag1 guards the raw allocation; each failure path releases
    // only what it owns.
    bool flag = false;
    try
    {
      // Allocate & register the local configuration object
      CfgSSSEntry *SSSEntry_1;
      // 0xD0 bytes ends exactly after the Plan int at 0xCC.
      CfgSSSEntry *ptr1 = (CfgSSSEntry *) Module1.@new(0xD0);
      bool flag1 = false;
      try
      {
        if (ptr1 != null)
        {
          // A new entry starts with no strings, Special 0 and Plan 1.
          SSSEntry_1 = Module1.ConstructCfgSSSEntry(ptr1, null, null, (Special)0, (CfgSSSEntry.Plan)1);
          flag1 = true;
        }
        else
        {
          SSSEntry_1 = (CfgSSSEntry *) 0;
          flag1 = true;
        }
      }
      finally
      {
        // The raw block is freed only if ConstructCfgSSSEntry throws. After a successful init, the entry owns the
        // block.
        if (!flag1)
        {
          Module1.delete((void *) ptr1);
        }
      }
      // ObjectsData is set here because the base constructor was given null. If the allocation
      // returned null, both pointers stay null.
      this._SSSEntry = SSSEntry_1;
      this.ObjectsData = (ConfigObj *) SSSEntry_1;
      flag = true;
    }
    finally
    {
      if (!flag)
      {
        base.Dispose(true);
      }
    }
  }
  
  // The constructor.
  public unsafe ManagedCfgSSSEntry(ManagedCfgSystem mSystem, CfgSSSEntry *SSSEntry) : base(mSystem, ManagedRecordType.mRecordSSSEntry, (ConfigObj *)SSSEntry)
  {
    // Same dispose-on-failure pattern as the allocating constructor, without any allocation.
    bool flag = false;
    try
    {
      // Save the entry pointer
      this._SSSEntry = SSSEntry;
      flag = true;
    }
    finally
    {
      if (!flag)
      {
        base.Dispose(true);
      }
    }
  }

  // See overridden method in ManagedRecord.cs
  public override unsafe object Clone()
  {
    CfgSSSEntry *clone;
    // The copy is constructed from this entry's two strings and two ints, and the new wrapper
    // shares this record's system data.
    CfgSSSEntry *ptr = (CfgSSSEntry *) Module1.@new(0xD0);
    bool flag = false;
    ManagedCfgSSSEntry result;
    try
    {
      if (ptr != null)
      {
        // The int pointer steps 4 bytes at a time, so indexes 0xC8/4 and 0xCC/4 reach byte offsets
        // 0xC8 and 0xCC.
        clone = Module1.ConstructCfgSSSEntry(ptr, (char *) ((byte *)_SSSEntry + 64), (char *) ((byte *)_SSSEntry + 132), (Special)(*((int *)_SSSEntry + (0xC8/4))), (CfgSSSEntry.Plan)(*((int *)_SSSEntry + (0xCC/4))));
        flag = true;
      }
      else
      {
        clone = (CfgSSSEntry *)0;
        flag = true;
      }
    }
    finally
    {
      if (!flag)
      {
        Module1.delete((void *) ptr);
      }
    }
    result = new ManagedCfgSSSEntry(this._systemdata, clone);
    result.Cloned = true;
    return result;
  }
      
  // Assignment operator 
  [SpecialName]
  public unsafe ManagedCfgSSSEntry op_Assign(object rhs)
  {
    // Requires the exact type, so an instance of a subclass returns null and nothing is copied.
    if (rhs.GetType() == typeof(ManagedCfgSSSEntry))
    {
      ManagedCfgSSSEntry that = rhs as ManagedCfgSSSEntry;
      // Both string copies are bounded to 34 wide characters, the buffer size the setters also
      // use.
      Module1.wcscpy_s((char *) ((byte *)this._SSSEntry + 64), 34, (char *) ((byte *)that._SSSEntry + 64));
      Module1.wcscpy_s((char *) ((byte *)this._SSSEntry + 132), 34, (char *) ((byte *)that._SSSEntry + 132));
      *((int *)this._SSSEntry + (0xC8/4)) = *((int *)that._SSSEntry + (0xC8/4));
      *((int *)this._SSSEntry + (0xCC/4)) = *((int *)that._SSSEntry + (0xCC/4));
      // Returns the argument, not this.
      return that;
    }
    return null;
  }

  
  public override unsafe void ToXml(ManagedXMLWriter writer)
  {
    writer.WriteStartElement("SSSEntry");
    writer.WriteAttribute("GUID", this.GetGuidValueAsHexStr());

    // Special and Plan are written as native enum names, which FromXml parses back with
    // FromEnumString.
    writer.WriteElement("Special", this.Special.Native.ToString());
    string shortCode = new string((char *) ((byte *)this._SSSEntry + 64));
    writer.WriteElement("ShortCode", shortCode);

    writer.WriteElement("Number", new string((char *) ((byte *)this._SSSEntry + 132)));
    writer.WriteElement("Plan", this.Plan.Native.ToString());

    writer.WriteEndElement();
  }

  
  public override unsafe void FromXml(XmlNode node, bool bMerge)
  {
    // A null node leaves the entry unchanged; bMerge has no effect in this method.
    if (node != null)
    {
      XmlNodeConfigReader xmlNodeConfigReader = new XmlNodeConfigReader(node);
      string val = xmlNodeConfigReader.SelectXmlElementValue(this.Special.Native.ToString(), "Special");

      ManagedSpecialId specialId = new ManagedSpecialId();
      specialId.SetValue(GenericEnumClass<Special>.FromEnumString(val));
      *((int *)this._SSSEntry + (0xC8/4)) = specialId.Value;

      string shortCode = xmlNodeConfigReader.SelectXmlElementValue(new string((char *) ((byte *)this._SSSEntry + 64)), "ShortCode");
      // CopyManagedString writes at most 34 elements into the ShortCode buffer, the same bound as
      // the setter.
      ManagedAssistant.CopyManagedString((char *) ((byte *)this._SSSEntry + 64), shortCode, 34);

      string val2 = xmlNodeConfigReader.SelectXmlElementValue(new string((char *) ((byte *)this._SSSEntry + 132)), "Number");
      ManagedAssistant.CopyManagedString((char *) ((byte *)this._SSSEntry + 132), val2, 34);

      string val3 = xmlNodeConfigReader.SelectXmlElementValue(this.Plan.Native.ToString(), "Plan");
      ManagedSpecialPlanId specialPlanId = new ManagedSpecialPlanId();
      specialPlanId.SetValue(GenericEnumClass<SpecialPlan>.FromEnumString(val3));
      *((int *)this._SSSEntry + (0xCC/4)) = specialPlanId.Value;
    }
  }
  
  // Specialist properties
  public unsafe ManagedSpecialId Special
  {
    // Special is wrapped into a new object on each get, so changes to the returned object reach
    // the block only when it is assigned back through the setter.
    get
    {
      ManagedSpecialId ManagedSpecialId = new ManagedSpecialId();
      ManagedSpecialId.SetValue(*((int *) this._SSSEntry + (0xC8/4)));
      return ManagedSpecialId;
    }
    set
    {
      *((int *) this._SSSEntry + (0xC8/4)) = value.Value;
    }
  }
  
  public unsafe string ShortCode
  {
    get
    {
      return new string((char *) ((byte *)this._SSSEntry + 64));
    }
    set
    {
      ManagedAssistant.CopyManagedString((char *) ((byte *)this._SSSEntry + 64), value, 34);
    }
  }

  public unsafe string Number
  {
    get
    {
      return new string((char *) ((byte *)this._SSSEntry + 132));
    }
    set
    {
      ManagedAssistant.CopyManagedString((char *) ((byte *)this._SSSEntry + 132), value, 34);
    }
  }

  public unsafe ManagedSpecialPlanId Plan
  {
    get
    {
      ManagedSpecialPlanId ManagedSpecialPlanId = new ManagedSpecialPlanId();
      ManagedSpecialPlanId.SetValue(*((int *) this._SSSEntry + (0xCC/4)));
      return ManagedSpecialPlanId;
    }
    set
    {
      *((int *) this._SSSEntry + (0xCC/4)) = value.Value;
    }
  }
  
  /// <summary>
  /// The raw entry pointer, which is also stored as ObjectsData.
  /// </summary>
  public unsafe CfgSSSEntry *ConfigObject
  {
    get
    {
      return this._SSSEntry;
    }
  }
}
