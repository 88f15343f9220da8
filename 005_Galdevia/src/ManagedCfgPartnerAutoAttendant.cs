/*
 * Exposes one native auto-attendant configuration block, reached through a raw pointer, as managed
 * properties, and converts it to and from XML and bar-delimited text. Each accessor computes its
 * address as the block's start plus a fixed byte offset. Strings are read as null-terminated
 * UTF-16 and written through ManagedAssistant.CopyManagedString with a capacity in chars, while
 * flags are single bytes. KeyActions builds wrappers over the twelve digit-key action slots, and
 * adds a fax slot when the system's Version40AndHigher flag is set; the XML and text paths reuse
 * it. The pointer must be set before any instance member is used, because the accessors
 * dereference it without checking.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

public partial class ManagedCfgPartnerAutoAttendant: ContainedValidatedRecord
{
    /// <summary>
    /// Byte offsets into the native block; byte 0 holds the Valid flag. String fields hold UTF-16
    /// chars, so each string offset is the previous one plus twice its char length: 2 + 2 × 34 = 70
    /// for EmergencyWavFile, and 70 + 2 × 32 = 134 for NightMenuShortcode.
    /// </summary>
    private const int EmergencyShortcodeOffset = 2;
    private const int EmergencyWavFileOffset = 70;
    private const int NightMenuShortcodeOffset = 134;
    private const int NightMenuWavFileOffset = 202;
    private const int AMMenuShortcodeOffset = 266;
    private const int AMMenuWavFileOffset = 334;
    private const int PMMenuShortcodeOffset = 398;
    private const int PMMenuWavFileOffset = 466;
    private const int EVMenuShortcodeOffset = 530;
    private const int EVMenuWavFileOffset = 598;
    /// <summary>
    /// The int read by MenuPromptType sits at 664, two bytes past where EVMenuWavFile ends (598 +
    /// 64 = 662).
    /// </summary>
    private const int NightServiceMenuPromptsOffset = 664;
    private const int FollowNightServiceOffset = 668;
    private const int EmergencyActiveOffset = 669;
    private const int AlarmExtensionNumberOffset = 670;
    private const int AAPrimaryLangOffset = 738;
    /// <summary>
    /// Start of twelve consecutive action records of AutoAttActionSize bytes each; 748 + 12 × 384 =
    /// 5356, which is where the fax action begins.
    /// </summary>
    private const int DigitActionOffset = 748;
    private const int FaxActionOffset = 5356;
    /// <summary>
    /// An int 64 bytes into the fax action record that the KeyActions getter keeps within
    /// AutoAttActionNone..AutoAttActionFax.
    /// </summary>
    private const int FaxActionTargetOffset = 5420;
    private const int AutoAttActionSize = 384;
    /// <summary>
    /// Ten digits plus '*' and '#'.
    /// </summary>
    private const int MaxKeys = 12;
    /// <summary>
    /// Capacities in chars, passed to CopyManagedString; each field's size in bytes is twice its
    /// capacity.
    /// </summary>
    private const int ShortcodeLength = 34;
    private const int WavFileLength = 32;
    private const int AlarmExtensionLength = 34;
    private const int LanguageLength = 4;
    private const int AutoAttActionNone = 0;
    private const int AutoAttActionFax = 7;

    /// <summary>
    /// Native block that this wrapper reads and writes in place; every accessor dereferences it
    /// directly, so it must point to a live block.
    /// </summary>
    protected unsafe CfgPartnerAutoAttendant* _cfgPartnerAutoAttendant;
    public unsafe CfgPartnerAutoAttendant* PartnerAutoAttendantProp
    {
        get {
            return _cfgPartnerAutoAttendant;
        }
        set {
            _cfgPartnerAutoAttendant = value;
        }
    }

    /// <summary>
    /// Treats the bytes at the offset as a null-terminated UTF-16 string, because new string(char*)
    /// stops at the first zero char.
    /// </summary>
    private unsafe char* CharField(int offset)
    {
        return (char*)((byte*)_cfgPartnerAutoAttendant + offset);
    }

    private unsafe byte* ByteField(int offset)
    {
        return (byte*)_cfgPartnerAutoAttendant + offset;
    }

    public unsafe bool Valid
    {
        get {
            // Only the byte value 1 counts as true, so any other nonzero byte reads as false; the
            // setter stores a C# bool.
            return *(byte*)_cfgPartnerAutoAttendant == 1;
        }
        set {
            *(bool*)_cfgPartnerAutoAttendant = value;
        }
    }

    /// <summary>
    /// All string properties follow this pattern: the getter copies the chars up to the terminator
    /// into a new managed string, and the setter hands the value and the field's char capacity to
    /// CopyManagedString, which targets the native block directly.
    /// </summary>
    public unsafe string EmergencyShortcode
    {
        get {
            return new string(CharField(EmergencyShortcodeOffset));
        }
        set {
            ManagedAssistant.CopyManagedString(CharField(EmergencyShortcodeOffset), value, ShortcodeLength);
        }
    }

    public unsafe string EmergencyWavFile
    {
        get {
            return new string(CharField(EmergencyWavFileOffset));
        }
        set {
            ManagedAssistant.CopyManagedString(CharField(EmergencyWavFileOffset), value, WavFileLength);
        }
    }

    public unsafe string NightMenuShortcode
    {
        get {
            return new string(CharField(NightMenuShortcodeOffset));
        }
        set {
            ManagedAssistant.CopyManagedString(CharField(NightMenuShortcodeOffset), value, ShortcodeLength);
        }
    }

    public unsafe string NightMenuWavFile
    {
        get {
            return new string(CharField(NightMenuWavFileOffset));
        }
        set {
            ManagedAssistant.CopyManagedString(CharField(NightMenuWavFileOffset), value, WavFileLength);
        }
    }

    public unsafe string AMMenuShortcode
    {
        get {
            return new string(CharField(AMMenuShortcodeOffset));
        }
        set {
            ManagedAssistant.CopyManagedString(CharField(AMMenuShortcodeOffset), value, ShortcodeLength);
        }
    }

    public unsafe string AMMenuWavFile
    {
        get {
            return new string(CharField(AMMenuWavFileOffset));
        }
        set {
            ManagedAssistant.CopyManagedString(CharField(AMMenuWavFileOffset), value, WavFileLength);
        }
    }

    public unsafe string PMMenuShortcode
    {
        get {
            return new string(CharField(PMMenuShortcodeOffset));
        }
        set {
            ManagedAssistant.CopyManagedString(CharField(PMMenuShortcodeOffset), value, ShortcodeLength);
        }
    }

    public unsafe string PMMenuWavFile
    {
        get {
            return new string(CharField(PMMenuWavFileOffset));
        }
        set {
            ManagedAssistant.CopyManagedString(CharField(PMMenuWavFileOffset), value, WavFileLength);
        }
    }

    public unsafe string EVMenuShortcode
    {
        get {
            return new string(CharField(EVMenuShortcodeOffset));
        }
        set {
            ManagedAssistant.CopyManagedString(CharField(EVMenuShortcodeOffset), value, ShortcodeLength);
        }
    }

    public unsafe string EVMenuWavFile
    {
        get {
            return new string(CharField(EVMenuWavFileOffset));
        }
        set {
            ManagedAssistant.CopyManagedString(CharField(EVMenuWavFileOffset), value, WavFileLength);
        }
    }

    /// <summary>
    /// The flags at bytes 668 and 669 follow the same rule as Valid: the getter tests for exactly
    /// 1, and the setter stores a C# bool.
    /// </summary>
    public unsafe bool FollowNightService
    {
        get {
            return *ByteField(FollowNightServiceOffset) == 1;
        }
        set {
            *(bool*)ByteField(FollowNightServiceOffset) = value;
        }
    }

    public unsafe bool EmergencyActive
    {
        get {
            return *ByteField(EmergencyActiveOffset) == 1;
        }
        set {
            *(bool*)ByteField(EmergencyActiveOffset) = value;
        }
    }

    public unsafe string AlarmExtensionNumber
    {
        get {
            return new string(CharField(AlarmExtensionNumberOffset));
        }
        set {
            ManagedAssistant.CopyManagedString(CharField(AlarmExtensionNumberOffset), value, AlarmExtensionLength);
        }
    }

    /// <summary>
    /// Holds at most LanguageLength (4) chars, the smallest string field here.
    /// </summary>
    public unsafe string AAPrimaryLanguage
    {
        get {
            return new string(CharField(AAPrimaryLangOffset));
        }
        set {
            ManagedAssistant.CopyManagedString(CharField(AAPrimaryLangOffset), value, LanguageLength);
        }
    }

    /// <summary>
    /// Each call builds a fresh list of new wrappers that point into this block rather than at
    /// copies of it.
    /// </summary>
    public unsafe ArrayList KeyActions
    {
        get {
            ArrayList keyActionsArray = new ArrayList();
            for (int i = 0; i < MaxKeys; i++)
            {
                String keyValue;
                // Index 10 maps to '*' and 11 to '#'. Indexes 0..9 become their digit; for
                // example, i = 3 gives char code 48 + 3 = 51, which is '3'.
                switch (i)
                {
                case 10:
                    keyValue = "*";
                    break;
                case 11:
                    keyValue = "#";
                    break;
                default:
                    keyValue = Convert.ToChar(i + '0').ToString();
                    break;
                }
                // Slot i starts at 748 + i × 384; for example, key '#' (i = 11) starts at byte
                // 4972.
                ManagedCfgAutoAttAction cfgAutoAttAction = new ManagedCfgAutoAttAction(_parent.ObjectsManagedSystem(), (CfgAutoAttAction*)(ByteField(DigitActionOffset) + i * AutoAttActionSize), keyValue);
                keyActionsArray.Add(cfgAutoAttAction);
            }
            // A 13th entry, keyed "Fax", exists only on version 4.0+ systems, so the list length
            // is 12 or 13 and callers cannot assume either.
            if (_parent.ObjectsManagedSystem().Version40AndHigher)
            {
                string faxKeyValue = "Fax";
                int* faxTarget = (int*)ByteField(FaxActionTargetOffset);
                // This check has a side effect in the getter: a value below 0 or above 7 at the
                // fax target is overwritten in native memory with AutoAttActionNone before the
                // wrapper is built.
                if (*faxTarget < AutoAttActionNone ||
                    *faxTarget > AutoAttActionFax)
                {
                    *faxTarget = AutoAttActionNone;
                }
                ManagedCfgAutoAttAction cfgAutoAttAction = new ManagedCfgAutoAttAction(_parent.ObjectsManagedSystem(), (CfgAutoAttAction*)ByteField(FaxActionOffset), faxKeyValue);
                keyActionsArray.Add(cfgAutoAttAction);
            }
            return keyActionsArray;
        }
        set {
            // s walks the slot offsets 0, 384 … 4224 while i indexes value, giving exactly MaxKeys
            // copies. value must hold ManagedCfgAutoAttAction items at indexes 0..11, or the index
            // or the cast throws partway through, after the earlier slots have already been
            // overwritten.
            for (int i = 0, s = 0; s < MaxKeys * AutoAttActionSize; i++, s += AutoAttActionSize)
            {
                _cfgAutoAttAction_copy(((ManagedCfgAutoAttAction)(value[i])).ConfigObject, (CfgAutoAttAction*)(ByteField(DigitActionOffset) + s), 0);
            }
            if (_parent.ObjectsManagedSystem().Version40AndHigher)
            {
                // The fax slot is copied from value[12] only on version 4.0+ systems; there, a
                // 12-item list throws at this point, after all digit slots have been written.
                _cfgAutoAttAction_copy(((ManagedCfgAutoAttAction)(value[MaxKeys])).ConfigObject, (CfgAutoAttAction*)ByteField(FaxActionOffset), 0);
            }
        }
    }

    /// <summary>
    /// The getter wraps a copy of the int at offset 664 in a new ManagedMenuPromptType, and the
    /// setter stores the Native value of the given wrapper, cast to int.
    /// </summary>
    public unsafe ManagedMenuPromptType MenuPromptType
    {
        get {
            ManagedMenuPromptType wrappee = new ManagedMenuPromptType();
            wrappee.SetValue(*(int*)ByteField(NightServiceMenuPromptsOffset));
            return wrappee;
        }
        set {
            *(int*)ByteField(NightServiceMenuPromptsOffset) = (int)value.Native;
        }
    }

    /// <summary>
    /// Serialises each action as its WriteDelimitedText("|") output followed by "~", so the result
    /// always ends in "~". For example, two actions rendering "a|b" and "c" give "a|b~c~", and an
    /// empty list gives an empty string.
    /// </summary>
    public string WriteAAActions(ArrayList value)
    {
        String returnValue = String.Empty;
        String attribDelimiter = "|";
        String elementDelimiter = "~";
        if (value.Count > 0)
        {
            for (Int32 i = 0; i < value.Count; i++)
            {
                ManagedCfgAutoAttAction t = (ManagedCfgAutoAttAction)value[i];
                returnValue += t.WriteDelimitedText(attribDelimiter);
                returnValue += elementDelimiter;
            }
        }
        return returnValue;
    }

    /// <summary>
    /// Inverse of WriteAAActions: it splits on "~" and hands segment i to the current action at
    /// position i, so the segment order must match KeyActions.
    /// </summary>
    public ArrayList ReadAAActions(String value)
    {
        ArrayList keyActionsArray = KeyActions;
        String attribDelimiter = "|";
        String elementDelimiter = "~";
        if (value != null)
        {
            // The trailing "~" written by WriteAAActions yields an empty last segment, which the
            // length check below skips.
            String[] values = value.Split(Convert.ToChar(elementDelimiter));

            // Segments beyond the action count are ignored, and an action whose segment is missing
            // or empty is left as it is; a null input returns the current actions untouched.
            for (Int32 i = 0; i < keyActionsArray.Count; i++)
            {
                if (i < values.Length)
                {
                    if (values[i] != null)
                    {
                        if (values[i].Length > 0)
                        {
                            ((ManagedCfgAutoAttAction)(keyActionsArray[i])).ReadDelimitedText(values[i], attribDelimiter);
                        }
                    }
                }
            }
        }
        return keyActionsArray;
    }

    /// <summary>
    /// Deep copy into a freshly allocated native block: DLL_NEW allocates it and the init call
    /// constructs it. If init throws, the finally block frees the allocation before the exception
    /// propagates.
    /// </summary>
    public virtual unsafe object Clone()
    {
        CfgPartnerAutoAttendant* newConfigObject = (CfgPartnerAutoAttendant*)DLL_NEW(sizeof(CfgPartnerAutoAttendant));
        CfgPartnerAutoAttendant* retValue;
        bool constructed = false;
        try
        {
            retValue = (newConfigObject != null) ? _cfgPartnerAutoAttendant_init(newConfigObject) : (CfgPartnerAutoAttendant*)0;
            constructed = true;
        }
        finally
        {
            if (!constructed) {
                DLL_DELETE(newConfigObject);
            }
        }
        // Copies the current block into the new one; the result is wrapped with the same parent as
        // this record.
        _cfgPartnerAutoAttendant_assign(retValue, _cfgPartnerAutoAttendant);
        return new ManagedCfgPartnerAutoAttendant(retValue, _parent);
    }

    public virtual unsafe void ToXml(ManagedXMLWriter writer)
    {   
        // Writes the elements in a fixed order, with booleans as lowercase "true"/"false" and key
        // actions as children of Actions; FromXml reads back the same element names.
        writer.WriteStartElement("PartnerAutoAttendant");
        {
            writer.WriteElement("Valid", Valid.ToString().ToLower());
            {
                String itemVal = new string(CharField(EmergencyShortcodeOffset));
                writer.WriteElement("EmergencyShortcode", itemVal);
            }
            {
                String itemVal = new string(CharField(EmergencyWavFileOffset));
                writer.WriteElement("EmergencyWavFile", itemVal);
            }
            {
                String itemVal = new string(CharField(NightMenuShortcodeOffset));
                writer.WriteElement("NightMenuShortcode", itemVal);
            }
            {
                String itemVal = new string(CharField(NightMenuWavFileOffset));
                writer.WriteElement("NightMenuWavFile", itemVal);
            }
            {
                String itemVal = new string(CharField(AMMenuShortcodeOffset));
                writer.WriteElement("AMMenuShortcode", itemVal);
            }
            {
                String itemVal = new string(CharField(AMMenuWavFileOffset));
                writer.WriteElement("AMMenuWavFile", itemVal);
            }
            {
                String itemVal = new string(CharField(PMMenuShortcodeOffset));
                writer.WriteElement("PMMenuShortcode", itemVal);
            }
            {
                String itemVal = new string(CharField(PMMenuWavFileOffset));
                writer.WriteElement("PMMenuWavFile", itemVal);
            }
            {
                String itemVal = new string(CharField(EVMenuShortcodeOffset));
                writer.WriteElement("EVMenuShortcode", itemVal);
            }
            {
                String itemVal = new string(CharField(EVMenuWavFileOffset));
                writer.WriteElement("EVMenuWavFile", itemVal);
            }
            writer.WriteElement("FollowNightService", (*ByteField(FollowNightServiceOffset) == 1).ToString().ToLower());
            writer.WriteElement("EmergencyActive", (*ByteField(EmergencyActiveOffset) == 1).ToString().ToLower());
            {
                String itemVal = new string(CharField(AlarmExtensionNumberOffset));
                writer.WriteElement("AlarmExtensionNumber", itemVal);
            }
            {
                String itemVal = new string(CharField(AAPrimaryLangOffset));
                writer.WriteElement("AAPrimaryLanguage", itemVal);
            }
            writer.WriteStartElement("Actions");
            {
                // KeyActions is rebuilt on every access in this loop, including the one in the
                // condition, so each pass allocates a new list and repeats the fax-target range
                // check.
                for (int i = 0; i < KeyActions.Count; i++)
                {
                    (KeyActions[i] as ManagedCfgAutoAttAction).ToXml(writer);
                }
            }
            writer.WriteEndElement(); // End Actions
        }
        writer.WriteEndElement(); // End PartnerAutoAttendant
    }

    /// <summary>
    /// Expects node to be the parent of the PartnerAutoAttendant element, since every path starts
    /// with that name; a null node leaves the block unchanged.
    /// </summary>
    public virtual unsafe void FromXml(XmlNode node, bool bMerge)
    {
        if (node != null)
        {
            XmlNodeConfigReader reader = new XmlNodeConfigReader(node);
            {
                // Each scalar field is looked up by path, with its current value passed as the
                // first argument, and the result is written back into the native block.
                // Convert.ToBoolean accepts "true" and "True" alike, so both the lowercase XML
                // text and the output of bool.ToString parse.
                Boolean tempValue = Convert.ToBoolean(reader.SelectXmlElementValue((*(byte*)_cfgPartnerAutoAttendant == 1).ToString(), "PartnerAutoAttendant/Valid"));
                *(bool*)_cfgPartnerAutoAttendant = tempValue;
            }
            {
                String tempValue = reader.SelectXmlElementValue(new string(CharField(EmergencyShortcodeOffset)), "PartnerAutoAttendant/EmergencyShortcode");
                ManagedAssistant.CopyManagedString(CharField(EmergencyShortcodeOffset), tempValue, ShortcodeLength);
            }
            {
                String tempValue = reader.SelectXmlElementValue(new string(CharField(EmergencyWavFileOffset)), "PartnerAutoAttendant/EmergencyWavFile");
                ManagedAssistant.CopyManagedString(CharField(EmergencyWavFileOffset), tempValue, WavFileLength);
            }
            {
                String tempValue = reader.SelectXmlElementValue(new string(CharField(NightMenuShortcodeOffset)), "PartnerAutoAttendant/NightMenuShortcode");
                ManagedAssistant.CopyManagedString(CharField(NightMenuShortcodeOffset), tempValue, ShortcodeLength);
            }
            {
                String tempValue = reader.SelectXmlElementValue(new string(CharField(NightMenuWavFileOffset)), "PartnerAutoAttendant/NightMenuWavFile");
                ManagedAssistant.CopyManagedString(CharField(NightMenuWavFileOffset), tempValue, WavFileLength);
            }
            {
                String tempValue = reader.SelectXmlElementValue(new string(CharField(AMMenuShortcodeOffset)), "PartnerAutoAttendant/AMMenuShortcode");
                ManagedAssistant.CopyManagedString(CharField(AMMenuShortcodeOffset), tempValue, ShortcodeLength);
            }
            {
                String tempValue = reader.SelectXmlElementValue(new string(CharField(AMMenuWavFileOffset)), "PartnerAutoAttendant/AMMenuWavFile");
                ManagedAssistant.CopyManagedString(CharField(AMMenuWavFileOffset), tempValue, WavFileLength);
            }
            {
                String tempValue = reader.SelectXmlElementValue(new string(CharField(PMMenuShortcodeOffset)), "PartnerAutoAttendant/PMMenuShortcode");
                ManagedAssistant.CopyManagedString(CharField(PMMenuShortcodeOffset), tempValue, ShortcodeLength);
            }
            {
                String tempValue = reader.SelectXmlElementValue(new string(CharField(PMMenuWavFileOffset)), "PartnerAutoAttendant/PMMenuWavFile");
                ManagedAssistant.CopyManagedString(CharField(PMMenuWavFileOffset), tempValue, WavFileLength);
            }
            {
                String tempValue = reader.SelectXmlElementValue(new string(CharField(EVMenuShortcodeOffset)), "PartnerAutoAttendant/EVMenuShortcode");
                ManagedAssistant.CopyManagedString(CharField(EVMenuShortcodeOffset), tempValue, ShortcodeLength);
            }
            {
                String tempValue = reader.SelectXmlElementValue(new string(CharField(EVMenuWavFileOffset)), "PartnerAutoAttendant/EVMenuWavFile");
                ManagedAssistant.CopyManagedString(CharField(EVMenuWavFileOffset), tempValue, WavFileLength);
            }
            {
                Boolean tempValue = Convert.ToBoolean(reader.SelectXmlElementValue((*ByteField(FollowNightServiceOffset) == 1).ToString(), "PartnerAutoAttendant/FollowNightService"));
                *(bool*)ByteField(FollowNightServiceOffset) = tempValue;
            }
            {
                Boolean tempValue = Convert.ToBoolean(reader.SelectXmlElementValue((*ByteField(EmergencyActiveOffset) == 1).ToString(), "PartnerAutoAttendant/EmergencyActive"));
                *(bool*)ByteField(EmergencyActiveOffset) = tempValue;
            }
            {
                String tempValue = reader.SelectXmlElementValue(new string(CharField(AlarmExtensionNumberOffset)), "PartnerAutoAttendant/AlarmExtensionNumber");
                ManagedAssistant.CopyManagedString(CharField(AlarmExtensionNumberOffset), tempValue, AlarmExtensionLength);
            }
            {
                String tempValue = reader.SelectXmlElementValue(new string(CharField(AAPrimaryLangOffset)), "PartnerAutoAttendant/AAPrimaryLanguage");
                ManagedAssistant.CopyManagedString(CharField(AAPrimaryLangOffset), tempValue, LanguageLength);
            }
            {
                // Actions are matched by their Key attribute rather than by position, so child
                // elements may appear in any order. A key not present in KeyActions, such as "Fax"
                // on a pre-4.0 system, is skipped, and a key that appears twice is applied twice,
                // in document order.
                ArrayList cfgAutoAttActionsArray = KeyActions;
                int count = cfgAutoAttActionsArray.Count;
                XmlNode actionsNode = node.SelectSingleNode("PartnerAutoAttendant/Actions");
                if (actionsNode != null)
                {
                    IEnumerator digitActionsEnumerator = actionsNode.ChildNodes.GetEnumerator();
                    if (digitActionsEnumerator.MoveNext())
                    {
                        // count is not decremented inside the loop, so it only keeps the loop from
                        // starting when there are no actions; the loop ends when the child
                        // enumerator has no more nodes.
                        while (count > 0)
                        {
                            XmlElement node2 = (digitActionsEnumerator.Current as XmlElement);
                            String tempKey = new XmlNodeConfigReader(node2).SelectXmlAttributeValue("", "Key");
                            int foundIndex = cfgAutoAttActionsArray.Count;
                            // Linear search; foundIndex stays at Count when no action has this
                            // key.
                            for (int index = 0; index < foundIndex; index++)
                            {
                                ManagedCfgAutoAttAction managedCfgAutoAttAction = (cfgAutoAttActionsArray[index] as ManagedCfgAutoAttAction);
                                if (managedCfgAutoAttAction.Key == tempKey)
                                {
                                    foundIndex = index;
                                    break;
                                }
                            }
                            if (foundIndex != cfgAutoAttActionsArray.Count)
                            {
                                (cfgAutoAttActionsArray[foundIndex] as ManagedCfgAutoAttAction).FromXml(node2, bMerge);
                            }
                            if (digitActionsEnumerator.MoveNext() == false)
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }    
    }

    /// <summary>
    /// Column header for ToSingleBarString: sixteen names in the same order as its fields, with
    /// KeyActions last and no trailing delimiter.
    /// </summary>
    public static string ParameterNames(string delimiter)
    {
        String returnValue = String.Empty;
        returnValue += "Valid" + delimiter;
        returnValue += "EmergencyShortcode" + delimiter;
        returnValue += "EmergencyWavFile" + delimiter;
        returnValue += "NightMenuShortcode" + delimiter;
        returnValue += "NightMenuWavFile" + delimiter;
        returnValue += "AMMenuShortcode" + delimiter;
        returnValue += "AMMenuWavFile" + delimiter;
        returnValue += "PMMenuShortcode" + delimiter;
        returnValue += "PMMenuWavFile" + delimiter;
        returnValue += "EVMenuShortcode" + delimiter;
        returnValue += "EVMenuWavFile" + delimiter;
        returnValue += "FollowNightService" + delimiter;
        returnValue += "EmergencyActive" + delimiter;
        returnValue += "AlarmExtensionNumber" + delimiter;
        returnValue += "AAPrimaryLanguage" + delimiter;
        returnValue += "KeyActions";
        return returnValue;
    }

    /// <summary>
    /// Writes the fifteen scalar fields, each followed by "|", then appends the WriteAAActions
    /// output, so the action part uses "|" within an action and "~" between actions.
    /// </summary>
    public unsafe string ToSingleBarString()
    {
        String theString;
        const String attribDelimiter = "|";
        theString = String.Empty;
        theString += (*(byte*)_cfgPartnerAutoAttendant == 1).ToString().ToLower()+attribDelimiter;
        {
            String itemVal = new string(CharField(EmergencyShortcodeOffset));
            theString += itemVal + attribDelimiter;
        }
        {
            String itemVal = new string(CharField(EmergencyWavFileOffset));
            theString += itemVal + attribDelimiter;
        }
        {
            String itemVal = new string(CharField(NightMenuShortcodeOffset));
            theString += itemVal + attribDelimiter;
        }
        {
            String itemVal = new string(CharField(NightMenuWavFileOffset));
            theString += itemVal + attribDelimiter;
        }
        {
            String itemVal = new string(CharField(AMMenuShortcodeOffset));
            theString += itemVal + attribDelimiter;
        }
        {
            String itemVal = new string(CharField(AMMenuWavFileOffset));
            theString += itemVal + attribDelimiter;
        }
        {
            String itemVal = new string(CharField(PMMenuShortcodeOffset));
            theString += itemVal + attribDelimiter;
        }
        {
            String itemVal = new string(CharField(PMMenuWavFileOffset));
            theString += itemVal + attribDelimiter;
        }
        {
            String itemVal = new string(CharField(EVMenuShortcodeOffset));
            theString += itemVal + attribDelimiter;
        }
        {
            String itemVal = new string(CharField(EVMenuWavFileOffset));
            theString += itemVal + attribDelimiter;
        }
        theString += (*ByteField(FollowNightServiceOffset) == 1).ToString().ToLower() + attribDelimiter;
        theString += (*ByteField(EmergencyActiveOffset) == 1).ToString().ToLower() + attribDelimiter;
        {
            String itemVal= new string(CharField(AlarmExtensionNumberOffset));
            theString += itemVal + attribDelimiter;
        }
        {
            String itemVal = new string(CharField(AAPrimaryLangOffset));
            theString += itemVal + attribDelimiter;
        }
          theString += WriteAAActions(KeyActions);
        return theString;
    }
}
