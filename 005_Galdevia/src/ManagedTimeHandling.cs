/*
 * Two classes wrap pointers to native time-handling structs: the full variant and a basic variant.
 * Each exposes the struct's fields as managed properties, writes them as a bar-delimited row whose
 * column order matches its ParameterNames header, and exports or imports them as XML. Every
 * property and serializer dereferences the stored pointer, so TimeHandling or BasicTimeHandling
 * must be assigned before any other member is used. The date-pair list is written both as one
 * '~'-joined string and as nested XML elements. On import, that list is rebuilt from the XML node.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Xml;
using System.Diagnostics.CodeAnalysis;

public partial class ManagedCfgTimeHandling
: ContainedValidatedRecord
{
    
    /// <summary>
    /// Native struct this wrapper reads and writes in place; the class neither allocates nor frees
    /// it, and a null pointer faults on the first property access.
    /// </summary>
    unsafe CfgTimeHandling* _cfgTimeHandling;
#region Properties
    /// <summary>
    /// The getter builds a new ManagedTimeSource on every call, so changing the returned object
    /// leaves the struct untouched; a change only reaches the struct when it is assigned back, and
    /// the setter stores value.Native.
    /// </summary>
    public unsafe ManagedTimeSource TimeSourceProp
    {
        get
        {
            ManagedTimeSource localManagedTimeSource = new ManagedTimeSource();
            localManagedTimeSource.SetValue(_cfgTimeHandling->timeSource);
            return (localManagedTimeSource);
        }
        set
        {
            // SET to property value.
          _cfgTimeHandling->timeSource = value.Native;
        }
    }
    /// <summary>
    /// The native flag is a byte: only the value 1 reads as true and any other byte, such as 2,
    /// reads as false; the setter always writes 0 or 1.
    /// </summary>
    public unsafe bool CurrentlyInDST
    {
        get
        {
            // GET property value.
            return (_cfgTimeHandling->currentlyInDST == 1 ? true : false);
        }
        set
        {
            // SET to property value.
          _cfgTimeHandling->currentlyInDST = (byte)(value ? 1 : 0);
        }
    }
    /// <summary>
    /// The int passes straight to and from the struct with no range check.
    /// </summary>
    public unsafe int NTPUTCOffset
    {
        get
        {
            // GET property value.
            return (_cfgTimeHandling->ntpUTCOffset);
        }
        set
        {
            // SET to property value.
          _cfgTimeHandling->ntpUTCOffset = value;
        }
    }
    /// <summary>
    /// The getter builds the string from the native char buffer, and the setter copies the value in
    /// through CopyManagedString with 80 as the buffer limit, the same limit FromXml uses.
    /// </summary>
    public unsafe string TimeZoneString
    {
        get
        {
            // GET property value.
            return (new string(_cfgTimeHandling->timezoneString));
        }
        set
        {
            // SET to property value.
            ManagedAssistant.CopyManagedString(_cfgTimeHandling->timezoneString, value, 80);
        }
    }
    /// <summary>
    /// Same byte-flag rule as CurrentlyInDST: only 1 is true, and the setter writes 0 or 1.
    /// </summary>
    public unsafe bool AutoDst
    {
        get
        {
            // GET property value.
            return (_cfgTimeHandling->autoDst == 1 ? true : false);
        }
        set
        {
            // SET to property value.
          _cfgTimeHandling->autoDst = (byte)(value ? 1 : 0);
        }
    }
    /// <summary>
    /// Read-only: it has no setter and is derived from adstOffset, which the arithmetic treats as
    /// seconds even though the local name says minutes. The result is a signed "HH:MM" string used
    /// by both ToSingleBarString and ToXml.
    /// </summary>
    public unsafe string AdstOffset
    {
        get
        {
            // GET property value.
            int timeInMinutes = _cfgTimeHandling->adstOffset;
            string minusSign;
            int minutes, hours;

            // Calculate the hours and minutes from the offset in seconds.
            hours = Math.Abs(timeInMinutes / 3600);
            // Continuing -5400: -5400 % 3600 is -1800, and -1800 / 60 is -30, so the minutes are
            // 30 and the result is "-01:30"; -1800 gives hours 0, minutes 30, "-00:30".
            minutes = Math.Abs((timeInMinutes % 3600) / 60);

            // The sign is tested on the whole offset rather than on hours, so offsets under one
            // hour still keep their minus sign.
            if (timeInMinutes < 0)
            {
                minusSign = "-";
            }
            else
            {
                minusSign = "";
            }
            // d2 pads each part to at least two digits, for example 0 and 5 become "00:05"; more
            // than 99 hours shows extra digits.
            return string.Format(CultureInfo.CurrentCulture, "{0}{1:d2}:{2:d2}", minusSign, hours, minutes);
        }
    }
    /// <summary>
    /// The uint value is cast to byte on store, so in an unchecked context only the low 8 bits are
    /// kept; for example, 300 is stored as 44. The same holds for the other three Adst hour and
    /// minute properties.
    /// </summary>
    public unsafe uint AdstForwardHour
    {
        get
        {
            // GET property value.
            return (_cfgTimeHandling->adstForwardHour);
        }
        set
        {
            // SET to property value.
          _cfgTimeHandling->adstForwardHour = (byte) value;
        }
    }
    public unsafe uint AdstForwardMinute
    {
        get
        {
            // GET property value.
            return (_cfgTimeHandling->adstForwardMinute);
        }
        set
        {
            // SET to property value.
          _cfgTimeHandling->adstForwardMinute = (byte) value;
        }
    }
    public unsafe uint AdstBackHour
    {
        get
        {
            // GET property value.
            return (_cfgTimeHandling->adstBackHour);
        }
        set
        {
            // SET to property value.
          _cfgTimeHandling->adstBackHour = (byte)value;
        }
    }
    public unsafe uint AdstBackMinute
    {
        get
        {
            // GET property value.
            return (_cfgTimeHandling->adstBackMinute);
        }
        set
        {
            // SET to property value.
          _cfgTimeHandling->adstBackMinute = (byte)value;
        }
    }
	/// <summary>
	/// Gives raw access to the native struct; assigning it rebinds every property and serializer of
	/// this object to the new struct.
	/// </summary>
	public unsafe CfgTimeHandling* TimeHandling
	{
	  get
	  {
	    return (_cfgTimeHandling);
	  }
	  set
	  {
	    _cfgTimeHandling = value;
	  }
	}
 #endregion
    /// <summary>
    /// Format the parameter names
    /// </summary>
    /// <param name="delimiter">String delimiter</param>
    /// <returns>Formatted parameter names string</returns>
    public static string ParameterNames(string delimiter)
    {
        // The column order must match ToSingleBarString field for field. Every name, the last
        // included, is followed by the delimiter, which mirrors the trailing "|" in each data row.
        string result = string.Empty;

        result += "TimeSource" + delimiter;
        result += "TimeZoneString" + delimiter;
        result += "NtpServers" + delimiter;
        result += "NTPUTCOffset" + delimiter;
        result += "AutoDst" + delimiter;
        result += "CurrentlyInDST" + delimiter;
        result += "AdstOffset" + delimiter;
        result += "AdstForwardHour" + delimiter;
        result += "AdstForwardMinute" + delimiter;
        result += "AdstBackHour" + delimiter;
        result += "AdstBackMinute" + delimiter;
        return (result);
    }

    /// <summary>
    /// Format the string with items separated by the delimiter.
    /// </summary>
    /// <returns>The formatted string</returns>
    public unsafe string ToSingleBarString()
    {
        // Builds one row of eleven fields, each followed by "|", in the same order as
        // ParameterNames.
        string delimiter = "|";
        string result = string.Empty;

        // Add the time source.
        result += (TimeSourceProp.Native.ToString() + delimiter);

        // Apply filters, reformat the string.
        // Commas in the time zone are replaced by '~', so this field never contains a comma.
        result += (new string(_cfgTimeHandling->timezoneString).Replace(',', '~') + delimiter);

        // Create a string list of the NTP Server IP addresses.
        result += (WriteSingleBarNtpServersList(NtpServers) + delimiter);
        // Add the NTP UTC Offset to the string.
        result += (Convert.ToString(_cfgTimeHandling->ntpUTCOffset) + delimiter);

        // Only a byte value of 1 counts as set; Convert.ToString(bool) yields "True" or "False"
        // with a capital letter, unlike the lowercase XML form.
        int tempAutoDst = _cfgTimeHandling->autoDst == 1 ? 1 : 0;
        result += (Convert.ToString(tempAutoDst > 0) + delimiter);

        result += (Convert.ToString(_cfgTimeHandling->currentlyInDST == 1 ? true : false) + delimiter);
        // The offset appears in its signed "HH:MM" form, not as raw seconds.
        result += (AdstOffset + delimiter);
        result += (((uint)_cfgTimeHandling->adstForwardHour).ToString() + delimiter);
        result += (((uint)_cfgTimeHandling->adstForwardMinute).ToString() + delimiter);
        result += (((uint)_cfgTimeHandling->adstBackHour).ToString() + delimiter);
        result += (((uint)_cfgTimeHandling->adstBackMinute).ToString() + delimiter);

        // Return.
        return (result);
    }

    /// <summary>
    /// Format the TimeADSTDatePair parameter names.
    /// </summary>
    /// <param name="delimiter">String delimiter</param>
    /// <returns>Formatted parameter names string</returns>
    public static string TimeADSTDatePairListParamNames(string delimiter)
    {
        // Unlike ParameterNames, the last name, AdstOffset, has no delimiter after it; this
        // matches each item in ToSingleBarStringTimeADSTDatePairList, which ends with the offset
        // and no bar.
        string result = string.Empty;
        result += "f_day" + delimiter;
        result += "f_month" + delimiter;
        result += "f_year" + delimiter;
        result += "f_hour" + delimiter;
        result += "f_minute" + delimiter;
        result += "b_day" + delimiter;
        result += "b_month" + delimiter;
        result += "b_year" + delimiter;
        result += "b_hour" + delimiter;
        result += "b_minute" + delimiter;
        result += "AdstOffset";
        return (result);
    }

    /// <summary>
    /// Return the managed class TimeADSTDatePair items separated by bars,
    /// each item itself separated by tildes.
    /// </summary>
    public string ToSingleBarStringTimeADSTDatePairList()
    {
        string delimiter = "|";
        string result = string.Empty;
        // Each pair becomes ten bar-terminated fields followed by its AdstOffset, and pairs are
        // joined with "~". For example, two pairs give "d|m|y|h|min|d|m|y|h|min|off~d|…|off", and
        // an empty list gives an empty string.
        ArrayList arrayList = TimeADSTDatePairList;

        for (int i = 0; i < arrayList.Count; i++)
        {
            // Entries are cast to ManagedTimeADSTDatePair, so any other element type in the
            // ArrayList throws InvalidCastException; null entries are skipped.
            ManagedTimeADSTDatePair tadp = (ManagedTimeADSTDatePair)arrayList[i];
            if (tadp != null)
            {
                result += (tadp.FDay + delimiter);
                result += (tadp.FMonth + delimiter);
                result += (tadp.FYear + delimiter);
                result += (tadp.FHour + delimiter);
                result += (tadp.FMinute + delimiter);
                result += (tadp.BDay + delimiter);
                result += (tadp.BMonth + delimiter);
                result += (tadp.BYear + delimiter);
                result += (tadp.BHour + delimiter);
                result += (tadp.BMinute + delimiter);
                // Add the readonly Adst offset.
                result += (tadp.AdstOffset);

                // Add a tilde for the next loop iteration.
                if (i + 1 < arrayList.Count)
                {
                    result += ("~");
                }
            }
        }

        return (result);
    }
    
    #region "XML Configuration Import/Export"
    /// <summary>
    /// Writes a TimeHandling element whose child order follows the properties. NtpServers go
    /// through ManagedRecord.WriteSingleBarStringList, not this class's ':' writer. The date pairs
    /// follow inside a nested TimeADSTDatePairList element.
    /// </summary>
    unsafe public void ToXml(ManagedXMLWriter writer)
    {
        writer.WriteStartElement("TimeHandling");

        writer.WriteElement("TimeSource", TimeSourceProp.Native.ToString());
        writer.WriteElement("TimeZoneString", new string(_cfgTimeHandling->timezoneString));
        writer.WriteElement("NtpServers", ManagedRecord.WriteSingleBarStringList(NtpServers));
        writer.WriteElement("NTPUTCOffset", _cfgTimeHandling->ntpUTCOffset.ToString());

        // ToLower turns "True" into "true"; Convert.ToBoolean in FromXml accepts either case, so
        // the value reads back.
        writer.WriteElement("AutoDst", (_cfgTimeHandling->autoDst == 1 ? true : false).ToString().ToLower());

        writer.WriteElement("CurrentlyInDST", (_cfgTimeHandling->currentlyInDST == 1 ? true : false).ToString().ToLower());

        // The derived "HH:MM" offset is exported for reference; FromXml reads this element but
        // never stores it.
        writer.WriteElement("AdstOffset", AdstOffset);
        // The byte fields are widened to uint so ToString yields the decimal number.
        uint intAdstForwardHour = _cfgTimeHandling->adstForwardHour;
        writer.WriteElement("AdstForwardHour", intAdstForwardHour.ToString());
        uint intAdstForwardMinute = _cfgTimeHandling->adstForwardMinute;
        writer.WriteElement("AdstForwardMinute", intAdstForwardMinute.ToString());
        uint intAdstBackHour = _cfgTimeHandling->adstBackHour;
        writer.WriteElement("AdstBackHour", intAdstBackHour.ToString());
        uint intAdstBackMinute = _cfgTimeHandling->adstBackMinute;
        writer.WriteElement("AdstBackMinute", intAdstBackMinute.ToString());

        // export ADST settings
        writer.WriteStartElement("TimeADSTDatePairList");
        // Each pair writes its own XML through its ToXml, nested inside the open list element.
        foreach (ManagedTimeADSTDatePair tadp in TimeADSTDatePairList)
            tadp.ToXml(writer);
        // The two end calls must mirror the two start calls: the first closes TimeADSTDatePairList
        // and the second closes TimeHandling.
        writer.WriteEndElement();

        writer.WriteEndElement();
    } // ToXml

    /// <summary>
    /// A null node leaves everything unchanged. Each scalar is read by passing the field's current
    /// string form together with the element name, then converted and written to the struct in
    /// sequence. A conversion failure throws partway, leaving the fields already assigned changed.
    /// </summary>
    unsafe public void FromXml(XmlNode node, bool bMerge)
    {
      if (node != null)
      {
        XmlNodeConfigReader nodeReader = new XmlNodeConfigReader(node);
        // The current time source, as an enum name, is passed alongside the element name; the
        // returned string is turned into an MTimeSource, wrapped, and stored through the
        // TimeSourceProp setter.
        string timeSource = nodeReader.SelectXmlElementValue(TimeSourceProp.Native.ToString(), "TimeSource");
        ManagedTimeSource localManagedTimeSource = new ManagedTimeSource();
        localManagedTimeSource.SetValue(GenericEnumClass<MTimeSource>.FromEnumString(timeSource));
        TimeSourceProp = localManagedTimeSource;

        string timeZone = nodeReader.SelectXmlElementValue(new string(_cfgTimeHandling->timezoneString), "TimeZoneString");
        // The same 80-character limit as the TimeZoneString setter.
        ManagedAssistant.CopyManagedString(_cfgTimeHandling->timezoneString, timeZone, 80);

        // Uses the ManagedRecord bar-list reader and writer, the same pair ToXml uses, so the list
        // round-trips.
        NtpServers = ManagedRecord.ReadSingleBarStringList(nodeReader.SelectXmlElementValue(ManagedRecord.WriteSingleBarStringList(NtpServers), "NtpServers"));

        // Convert.ToInt32 throws FormatException on non-numeric text.
        _cfgTimeHandling->ntpUTCOffset = Convert.ToInt32(nodeReader.SelectXmlElementValue(_cfgTimeHandling->ntpUTCOffset.ToString(), "NTPUTCOffset"));

        // The current flag is passed as "True" or "False", while ToXml writes lowercase;
        // Convert.ToBoolean accepts both.
        bool tempBool = Convert.ToBoolean(nodeReader.SelectXmlElementValue((_cfgTimeHandling->autoDst == 1 ? true : false).ToString(), "AutoDst"));
        _cfgTimeHandling->autoDst = (byte)(tempBool ? 1 : 0);

        tempBool = Convert.ToBoolean(nodeReader.SelectXmlElementValue((_cfgTimeHandling->currentlyInDST == 1 ? true : false).ToString(), "CurrentlyInDST"));
        _cfgTimeHandling->currentlyInDST = (byte)(tempBool ? 1 : 0);

        // Note that AdstOffset is a read-only settings and is not explicitly set, contrary to the above attributes.
        nodeReader.SelectXmlElementValue(AdstOffset, "AdstOffset");

        // Convert.ToByte throws OverflowException for values outside 0–255, rather than truncating
        // them as the property setters do.
        byte intValue = _cfgTimeHandling->adstForwardHour;
        byte tempByte = Convert.ToByte(nodeReader.SelectXmlElementValue(intValue.ToString(), "AdstForwardHour"));
        _cfgTimeHandling->adstForwardHour = tempByte;
        
        intValue = _cfgTimeHandling->adstForwardMinute;
        tempByte = Convert.ToByte(nodeReader.SelectXmlElementValue(intValue.ToString(), "AdstForwardMinute"));
        _cfgTimeHandling->adstForwardMinute = tempByte;

        intValue = _cfgTimeHandling->adstBackHour;
        tempByte = Convert.ToByte(nodeReader.SelectXmlElementValue(intValue.ToString(), "AdstBackHour"));
        _cfgTimeHandling->adstBackHour = tempByte;

        intValue = _cfgTimeHandling->adstBackMinute;
        tempByte = Convert.ToByte(nodeReader.SelectXmlElementValue(intValue.ToString(), "AdstBackMinute"));
        _cfgTimeHandling->adstBackMinute = tempByte;

                // import the list ADST settings
        XmlNodeList nodeList = node.SelectNodes("TimeADSTDatePairList");
        // The list is always rebuilt from scratch. All TimeADSTDatePair children under every
        // TimeADSTDatePairList node are collected in document order, and with no such node the
        // list becomes empty, whatever bMerge is.
        ArrayList arrayList = new ArrayList();
        foreach (XmlNode nodeItem in nodeList)
          foreach (XmlNode nodeItem2 in nodeItem.SelectNodes("TimeADSTDatePair"))
          {
            ManagedTimeADSTDatePair tadp = new ManagedTimeADSTDatePair();
            // bMerge is handed on to each pair's own FromXml.
            tadp.FromXml(nodeItem2, bMerge);
            arrayList.Add(tadp);
          }
        TimeADSTDatePairList = arrayList;
      }
    } // FromXml

    /// <summary>
   /// Write the string separated with delimiter
   /// </summary>
   /// <param name="strings">list of strings</param>
    public string WriteSingleBarNtpServersList(ArrayList strings)
    {
      // Each entry is followed by ':', the last one included; for example, ["a","b"] gives "a:b:",
      // and an empty list gives "".
      int i = 0;
      string output = string.Empty;
      string delimiter = ":";
      if (strings.Count > 0)
      {
        for (i = 0; i < strings.Count; i++)
          output += (strings[i] + delimiter);
      }
      return output;
    }
    /// <summary>
    /// Read the string with delimiter and populate it into array list
    /// </summary>
    /// <param name="value">showing the string with delimiter</param>
    public ArrayList ReadSingleBarNtpServersList(string value)
    {
      // Splits on ':' and drops empty pieces, so the trailing ':' from the writer adds no entry:
      // "a:b:" gives ["a","b"]. A null or empty input gives an empty list.
      int i = 0;
      string[] strings;
      ArrayList outputStrings = new ArrayList();
      string delimiter = ":";
      if (value != null && value.Length > 0)
      {
        strings = value.Split(new Char[] { Convert.ToChar(delimiter) });
        for (i = 0; i < strings.Length; i++)
        {
          if (strings[i] != null && strings[i].Length > 0)
            outputStrings.Add(strings[i]);
        }
      }
      return outputStrings;
    }
    #endregion
} // ManagedCfgTimeHandling

public partial class ManagedCfgBasicTimeHandling
: ContainedValidatedRecord
{
    
    /// <summary>
    /// Native struct read and written in place; it must be assigned through BasicTimeHandling
    /// before any other member is used.
    /// </summary>
    unsafe CfgBasicTimeHandling* _cfgBasicTimeHandling;
#region Properties
    /// <summary>
    /// The int passes straight through to the struct with no range check.
    /// </summary>
    public unsafe int NTPUTCOffset
    {
        get
        {
            // GET property value.
            return (_cfgBasicTimeHandling->ntpUTCOffset);
        }
        set
        {
            // SET to property value.
          _cfgBasicTimeHandling->ntpUTCOffset = value;
        }
    }
    /// <summary>
    /// Built from the native char buffer; the setter copies in with the same 80 limit as the full
    /// variant.
    /// </summary>
    public unsafe string TimeZoneString
    {
        get
        {
            // GET property value.
            return (new string(_cfgBasicTimeHandling->timezoneString));
        }
        set
        {
            // SET to property value.
            ManagedAssistant.CopyManagedString(_cfgBasicTimeHandling->timezoneString, value, 80);
        }
    }
    /// <summary>
    /// Only a byte value of 1 is true; the setter writes 0 or 1.
    /// </summary>
    public unsafe bool AutoDst
    {
        get
        {
            // GET property value.
            return (_cfgBasicTimeHandling->autoDst == 1 ? true : false);
        }
        set
        {
            // SET to property value.
          _cfgBasicTimeHandling->autoDst = (byte)(value ? 1 : 0);
        }
    }
	/// <summary>
	/// Raw access to the native struct; assigning it rebinds every member of this object.
	/// </summary>
	public unsafe CfgBasicTimeHandling* BasicTimeHandling
	{
	  get
	  {
	    return (_cfgBasicTimeHandling);
	  }
	  set
	  {
	    _cfgBasicTimeHandling = value;
	  }
	}
 #endregion
    /// <summary>
    /// Format the parameter names
    /// </summary>
    /// <param name="delimiter">String delimiter</param>
    /// <returns>Formatted parameter names string</returns>
    public static string ParameterNames(string delimiter)
    {
        // Four names, each followed by the delimiter, in the column order of ToSingleBarString.
        string result = string.Empty;

        result += "TimeZoneString" + delimiter;
        result += "NtpServers" + delimiter;
        result += "NTPUTCOffset" + delimiter;
        result += "AutoDst" + delimiter;
        return (result);
    }

    /// <summary>
    /// Format the string with items separated by the delimiter.
    /// </summary>
    /// <returns>The formatted string</returns>
    public unsafe string ToSingleBarString()
    {
        // Builds four bar-terminated fields; the second stays empty because NtpServers has no
        // value in this variant.
        string delimiter = "|";
        string result = string.Empty;

        // Apply filters, reformat the string.
        // Commas become '~', as in ManagedCfgTimeHandling.ToSingleBarString.
        result += (new string(_cfgBasicTimeHandling->timezoneString).Replace(',', '~') + delimiter);

        // The NtpServers column is kept empty so the fields line up with ParameterNames.
        result += (string.Empty + delimiter);

        // Add the NTP UTC Offset to the string.
        result += (Convert.ToString(_cfgBasicTimeHandling->ntpUTCOffset) + delimiter);

        // Yields "True" or "False", with the same byte-equals-1 rule as the AutoDst property.
        int tempAutoDst = _cfgBasicTimeHandling->autoDst == 1 ? 1 : 0;
        result += (Convert.ToString(tempAutoDst > 0) + delimiter);

        // Return.
        return (result);
    }

    /// <summary>
    /// Format the TimeADSTDatePair parameter names.
    /// </summary>
    /// <param name="delimiter">String delimiter</param>
    /// <returns>Formatted parameter names string</returns>
    public static string TimeADSTDatePairListParamNames(string delimiter)
    {
        // Produces the same header text as the full variant, with no delimiter after AdstOffset.
        string result = string.Empty;
        result += "f_day" + delimiter;
        result += "f_month" + delimiter;
        result += "f_year" + delimiter;
        result += "f_hour" + delimiter;
        result += "f_minute" + delimiter;
        result += "b_day" + delimiter;
        result += "b_month" + delimiter;
        result += "b_year" + delimiter;
        result += "b_hour" + delimiter;
        result += "b_minute" + delimiter;
        result += "AdstOffset";
        return (result);
    }

    /// <summary>
    /// Return the managed class TimeADSTDatePair items separated by bars,
    /// each item itself separated by tildes.
    /// </summary>
    public string ToSingleBarStringTimeADSTDatePairList()
    {
        string delimiter = "|";
        string result = string.Empty;
        // Same layout as the full variant: eleven fields per pair, with pairs joined by "~".
        ArrayList arrayList = TimeADSTDatePairList;

        for (int i = 0; i < arrayList.Count; i++)
        {
            // Null entries are skipped, and any non-pair element throws InvalidCastException.
            ManagedTimeADSTDatePair tadp = (ManagedTimeADSTDatePair)arrayList[i];
            if (tadp != null)
            {
                result += (tadp.FDay + delimiter);
                result += (tadp.FMonth + delimiter);
                result += (tadp.FYear + delimiter);
                result += (tadp.FHour + delimiter);
                result += (tadp.FMinute + delimiter);
                result += (tadp.BDay + delimiter);
                result += (tadp.BMonth + delimiter);
                result += (tadp.BYear + delimiter);
                result += (tadp.BHour + delimiter);
                result += (tadp.BMinute + delimiter);
                // Add the readonly Adst offset.
                result += (tadp.AdstOffset);

                // Add a tilde for the next loop iteration.
                if (i + 1 < arrayList.Count)
                {
                    result += ("~");
                }
            }
        }

        return (result);
    }
    
    #region "XML Configuration Import/Export"
    /// <summary>
    /// Writes a BasicTimeHandling element with three scalars and then the nested pair list; it has
    /// no NtpServers element, unlike the empty column in ToSingleBarString.
    /// </summary>
    unsafe public void ToXml(ManagedXMLWriter writer)
    {
        writer.WriteStartElement("BasicTimeHandling");

        writer.WriteElement("TimeZoneString", new string(_cfgBasicTimeHandling->timezoneString));

        writer.WriteElement("NTPUTCOffset", _cfgBasicTimeHandling->ntpUTCOffset.ToString());

        // Lowercase "true" or "false", which Convert.ToBoolean in FromXml reads back.
        writer.WriteElement("AutoDst", (_cfgBasicTimeHandling->autoDst == 1 ? true : false).ToString().ToLower());

        // export ADST settings
        writer.WriteStartElement("TimeADSTDatePairList");
        foreach (ManagedTimeADSTDatePair tadp in TimeADSTDatePairList)
            tadp.ToXml(writer);
        // Closes the pair list; the next call closes BasicTimeHandling.
        writer.WriteEndElement();

        writer.WriteEndElement();
    } // ToXml

    /// <summary>
    /// A null node leaves everything unchanged. The three scalars are read with their current
    /// values passed alongside the element names and written back in sequence, so a conversion
    /// exception leaves earlier fields already updated.
    /// </summary>
    unsafe public void FromXml(XmlNode node, bool bMerge)
    {
      if (node != null)
      {
        XmlNodeConfigReader nodeReader = new XmlNodeConfigReader(node);
        string timeZone = nodeReader.SelectXmlElementValue(new string(_cfgBasicTimeHandling->timezoneString), "TimeZoneString");
        ManagedAssistant.CopyManagedString(_cfgBasicTimeHandling->timezoneString, timeZone, 80);

        // Convert.ToInt32 throws FormatException on non-numeric text.
        _cfgBasicTimeHandling->ntpUTCOffset = Convert.ToInt32(nodeReader.SelectXmlElementValue(_cfgBasicTimeHandling->ntpUTCOffset.ToString(), "NTPUTCOffset"));

        bool tempBool = Convert.ToBoolean(nodeReader.SelectXmlElementValue((_cfgBasicTimeHandling->autoDst == 1 ? true : false).ToString(), "AutoDst"));
        _cfgBasicTimeHandling->autoDst = (byte)(tempBool ? 1 : 0);

                // import the list ADST settings
        XmlNodeList nodeList = node.SelectNodes("TimeADSTDatePairList");
        // Rebuilt from scratch as in the full variant; missing list elements leave an empty list.
        ArrayList arrayList = new ArrayList();
        foreach (XmlNode nodeItem in nodeList)
          foreach (XmlNode nodeItem2 in nodeItem.SelectNodes("TimeADSTDatePair"))
          {
            ManagedTimeADSTDatePair tadp = new ManagedTimeADSTDatePair();
            tadp.FromXml(nodeItem2, bMerge);
            arrayList.Add(tadp);
          }
        TimeADSTDatePairList = arrayList;
      }
    } // FromXml

    #endregion
} // ManagedCfgBasicTimeHandling
