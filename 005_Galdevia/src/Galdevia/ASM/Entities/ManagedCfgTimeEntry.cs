/*
 * Wraps a natively allocated CfgTimeEntry so managed code can read and edit one time-profile
 * entry. The entry is either weekly, using a seven-slot day-of-week table, or calendar-based,
 * using a year byte plus a 48-byte day bitmap. Each constructor allocates its own 60-byte native
 * block and either initialises it with init_recurrenceBased(1) or copies another entry's native
 * struct into it. The format field decides what every accessor honours: day properties work only
 * in weekly format, and TestDate, YearAsString and RecurrenceAsString branch on it. Dates holds a
 * managed list of calendar dates and, when set, calls SetXXXDaysInYearSelected and then
 * SelectedDatesSetFromArray.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Galdevia.ASM.Entities {
	[TemplateConfigItem(TemplateType.PIMGeneral | TemplateType.PIMUser | TemplateType.PIMAutoAttendant | TemplateType.ABGSystem)]
	public partial class ManagedCfgTimeEntry {
		/// <summary>
		/// Ordered to match System.DayOfWeek, so Sunday is 0 and Saturday is 6. The day properties
		/// convert these members to ints to index the native dayOfWeek table, and
		/// RecurrenceAsString maps indexes back to names through it.
		/// </summary>
		public enum DayOfWeek {
			Sunday,
			Monday,
			Tuesday,
			Wednesday,
			Thursday,
			Friday,
			Saturday
		}
		
		/// <summary>
		/// Profile this entry belongs to, set by every constructor.
		/// </summary>
		public ManagedCfgTimeProfile _parent;

		/// <summary>
		/// Native entry owned by this wrapper; every constructor allocates a fresh 60-byte block
		/// for it rather than keeping a pointer it was given.
		/// </summary>
		unsafe CfgTimeEntry* _cfgTimeEntry;
		
		/// <summary>
		/// Calendar dates stored as boxed DateTime values; the Dates setter fills it and the Dates
		/// getter copies it out.
		/// </summary>
		private readonly System.Collections.ArrayList dates = new System.Collections.ArrayList();


		/// <summary>
		/// Allocates and initialises a new native block, then copies the source entry's native
		/// struct into it by value, so the copy replaces whatever object_init set.
		/// </summary>
		public unsafe ManagedCfgTimeEntry(ManagedCfgTimeProfile parent, ManagedCfgTimeEntry TimeEntry) {
			_parent = parent;
			_cfgTimeEntry = (CfgTimeEntry*)CU.new_(60);
			_cfgTimeEntry->object_init();
			*_cfgTimeEntry = *TimeEntry._cfgTimeEntry;
			XXXDaysInYear = new Int32[7];
			XXXDaysInYearSelected = new Int32[7];
			// Runs after the struct copy, so it works on the copied values rather than the freshly
			// initialised ones.
			SelectedDatesGetArray();
		}

		/// <summary>
		/// Creates a new entry with init_recurrenceBased(1) applied after object_init; unlike the
		/// other constructors it does not call SelectedDatesGetArray, so the dates list starts
		/// empty.
		/// </summary>
		public unsafe ManagedCfgTimeEntry(ManagedCfgTimeProfile parent) {
			_parent = parent;
			_cfgTimeEntry = (CfgTimeEntry*)CU.new_(60);
			_cfgTimeEntry->object_init();
			_cfgTimeEntry->init_recurrenceBased(1);
			XXXDaysInYear = new Int32[7];
			XXXDaysInYearSelected = new Int32[7];
		}

		/// <summary>
		/// Only the contents behind the given pointer are copied into this object's own block; the
		/// pointer itself is not kept.
		/// </summary>
		public unsafe ManagedCfgTimeEntry(ManagedCfgTimeProfile parent, CfgTimeEntry* TimeEntry) {
			_parent = parent;
			_cfgTimeEntry = (CfgTimeEntry*)CU.new_(60);
			_cfgTimeEntry->object_init();
			*_cfgTimeEntry = *TimeEntry;
			XXXDaysInYear = new Int32[7];
			XXXDaysInYearSelected = new Int32[7];
			SelectedDatesGetArray();
		}

		/// <summary>
		/// Parses text in the exact layout used by DateTimeToString and the bar-separated list
		/// methods, using the invariant culture so the result does not depend on the machine's
		/// locale; any other layout throws FormatException.
		/// </summary>
		public static DateTime StringToDateTime(string strDate) {
			return DateTime.ParseExact(strDate, "yyyy-MM-dd HH:mm tt", CultureInfo.InvariantCulture);
		}

		public static string DateTimeToString(DateTime date) {
			return date.ToString("yyyy-MM-dd HH:mm tt", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Formats each date in the shared layout and appends '|' after each one, then strips the
		/// final bar. An empty array yields an empty string, and two dates yield "A|B".
		/// </summary>
		public string WriteSingleBarStringList(DateTime[] strings) {
			string text = string.Empty;

      for (var index = 0; index < strings.Length; index++) {
        text += strings[index].ToString("yyyy-MM-dd HH:mm tt", CultureInfo.InvariantCulture) + "|";
      }

      if (text.EndsWith("|")) {
        text = text.Remove(text.Length - 1, 1);
      }
      return text;
    }

    /// <summary>
    /// Inverse of WriteSingleBarStringList, with one result slot per '|'-separated piece. Null
    /// gives an empty array, and an empty string gives one default(DateTime) slot. An empty piece
    /// leaves its slot at default(DateTime), and a non-empty piece in any other layout throws
    /// FormatException.
    /// </summary>
    public DateTime[] ReadSingleBarStringList(string value) {
      var text = "|";

      var dateTimeArray = new DateTime[value != null ? value.Split(Convert.ToChar(text)).Length : 0];

      if (value != null && value.Length > 0) {
        var array = value.Split(Convert.ToChar(text));

        for (int index = 0; index < array.Length; index++) {
          if (array[index] != null && array[index].Length > 0) {
            dateTimeArray[index] = DateTime.ParseExact(array[index], "yyyy-MM-dd HH:mm tt", CultureInfo.InvariantCulture);
          }
        }
      }
      return dateTimeArray;
    }

    /// <summary>
    /// Returns the twelve names in fixed order, separated by delimiter with none after the last.
    /// With "," the text starts "StartTime,EndTime,SundaySelected" and ends
    /// "CalenderYear,DateTime".
    /// </summary>
    public static string ParameterNames(string delimiter) {
      string names = string.Empty;
      names = names + "StartTime" + delimiter;
      names = names + "EndTime" + delimiter;
      names = names + "SundaySelected" + delimiter;
      names = names + "MondaySelected" + delimiter;
      names = names + "TuesdaySelected" + delimiter;
      names = names + "WednesdaySelected" + delimiter;
      names = names + "ThursdaySelected" + delimiter;
      names = names + "FridaySelected" + delimiter;
      names = names + "SaturdaySelected" + delimiter;
      names = names + "TimeEntryFormat" + delimiter;
      names = names + "CalenderYear" + delimiter;
      names = names + "DateTime";
      return names;
    }

    /// <summary>
    /// Tells whether date falls inside this entry. Calendar entries check the year and the day
    /// bitmap. Any other format falls through to the weekday properties, which return false unless
    /// the format is weekly.
    /// </summary>
    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public unsafe bool TestDate(DateTime date) {
      if (_cfgTimeEntry->format == (int)ManagedTimeEntryFormat.TIMEENTRYFORMAT_CALENDAR) {
        byte year = _cfgTimeEntry->year;

        // The year byte is an offset from 2000 (0x7d0). When its top bit is set the year test is
        // skipped, so the bitmap matches in every year.
        if ((year & 0x80) == 0) {
          if (year + 0x7d0 != date.Year) {
            return false;
          }
        }

        // Each month takes four bytes (32 bits) of daysInYear, enough for 31 days. The byte index
        // is (month-1)*4 + (day-1)/8 and the bit is (day-1)%8. For month 3, day 10: num3 = 8, num4
        // = 8 + 9/8 = 9, num5 = 9 & 7 = 1, so bit 1 of byte 9 is tested.
        var num3 = (byte)(((date.Month * 4) - 4));
        var num4 = (byte)((((date.Day - 1) >> 3) + num3));
        var num5 = (byte)((date.Day - 1) & 7);

        return (_cfgTimeEntry->daysInYear[num4] & (1 << (num5 & 0x1f))) != 0;
      }

      switch (date.DayOfWeek) {
        case System.DayOfWeek.Sunday:
          return this.SundaySelected;

        case System.DayOfWeek.Monday:
          return this.MondaySelected;

        case System.DayOfWeek.Tuesday:
          return this.TuesdaySelected;

        case System.DayOfWeek.Wednesday:
          return this.WednesdaySelected;

        case System.DayOfWeek.Thursday:
          return this.ThursdaySelected;

        case System.DayOfWeek.Friday:
          return this.FridaySelected;

        case System.DayOfWeek.Saturday:
          return this.SaturdaySelected;
      }
      return false;
    }

    /// <summary>
    /// Copies out the 48 bitmap bytes, twelve months times four bytes each, which is the layout
    /// TestDate reads; the caller gets a separate array.
    /// </summary>
    public unsafe byte[] GetDaysOfYear() {
      var numArray = new byte[0x30];
      for (var i = 0; i < 0x30; i++) {
        numArray[i] = _cfgTimeEntry->daysInYear[i];
      }
      return numArray;
    }

    /// <summary>
    /// Exposes the owned native pointer itself, so writes through it change this entry directly.
    /// </summary>
    public unsafe CfgTimeEntry* TimeEntry {
      get {
        return _cfgTimeEntry;
      }
    }

    /// <summary>
    /// The setter stores the format first and then passes the stored value to init_recurrenceBased.
    /// The sbyte cast means the value must fit in -128..127.
    /// </summary>
    public unsafe ManagedTimeEntryFormat TimeEntryFormat {
      get {
        return (ManagedTimeEntryFormat)_cfgTimeEntry->format;
      }
      set {
        _cfgTimeEntry->format = (sbyte)value;
        _cfgTimeEntry->init_recurrenceBased(_cfgTimeEntry->format);
      }
    }

    /// <summary>
    /// The getter returns true only in weekly format and only when Sunday's slot holds exactly 1.
    /// The setter writes 1 or 0 and does nothing in any other format, so set TimeEntryFormat to
    /// weekly before selecting days.
    /// </summary>
    public unsafe bool SundaySelected {
      [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      get {
        if (_cfgTimeEntry->format != (int)ManagedTimeEntryFormat.TIMEENTRYFORMAT_WEEKLY) {
          return false;
        }

        return (_cfgTimeEntry->dayOfWeek[Convert.ToInt32(DayOfWeek.Sunday, CultureInfo.CurrentCulture)] == 1);
      }
      [param: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      set {
        if (_cfgTimeEntry->format == (int)ManagedTimeEntryFormat.TIMEENTRYFORMAT_WEEKLY) {
          if (value) {
            _cfgTimeEntry->dayOfWeek[Convert.ToInt32(DayOfWeek.Sunday, CultureInfo.CurrentCulture)] = 1;
          }
          else {
            _cfgTimeEntry->dayOfWeek[Convert.ToInt32(DayOfWeek.Sunday, CultureInfo.CurrentCulture)] = 0;
          }
        }
      }
    }

    /// <summary>
    /// Same rules as SundaySelected, applied to slot 1.
    /// </summary>
    public unsafe bool MondaySelected {
      [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      get {
        if (_cfgTimeEntry->format != (int)ManagedTimeEntryFormat.TIMEENTRYFORMAT_WEEKLY) {
          return false;
        }

        return (_cfgTimeEntry->dayOfWeek[Convert.ToInt32(DayOfWeek.Monday, CultureInfo.CurrentCulture)] == 1);
      }
      [param: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      set {
        if (_cfgTimeEntry->format == (int)ManagedTimeEntryFormat.TIMEENTRYFORMAT_WEEKLY) {
          if (value) {
            _cfgTimeEntry->dayOfWeek[Convert.ToInt32(DayOfWeek.Monday, CultureInfo.CurrentCulture)] = 1;
          }
          else {
            _cfgTimeEntry->dayOfWeek[Convert.ToInt32(DayOfWeek.Monday, CultureInfo.CurrentCulture)] = 0;
          }
        }
      }
    }

    /// <summary>
    /// Same rules as SundaySelected, applied to slot 2.
    /// </summary>
    public unsafe bool TuesdaySelected {
      [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      get {
        if (_cfgTimeEntry->format != (int)ManagedTimeEntryFormat.TIMEENTRYFORMAT_WEEKLY) {
          return false;
        }

        return (_cfgTimeEntry->dayOfWeek[Convert.ToInt32(DayOfWeek.Tuesday, CultureInfo.CurrentCulture)] == 1);
      }
      [param: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      set {
        if (_cfgTimeEntry->format == (int)ManagedTimeEntryFormat.TIMEENTRYFORMAT_WEEKLY) {
          if (value) {
            _cfgTimeEntry->dayOfWeek[Convert.ToInt32(DayOfWeek.Tuesday, CultureInfo.CurrentCulture)] = 1;
          }
          else {
            _cfgTimeEntry->dayOfWeek[Convert.ToInt32(DayOfWeek.Tuesday, CultureInfo.CurrentCulture)] = 0;
          }
        }
      }
    }

    /// <summary>
    /// Same rules as SundaySelected, applied to slot 3.
    /// </summary>
    public unsafe bool WednesdaySelected {
      [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      get {
        if (_cfgTimeEntry->format != (int)ManagedTimeEntryFormat.TIMEENTRYFORMAT_WEEKLY) {
          return false;
        }

        return (_cfgTimeEntry->dayOfWeek[Convert.ToInt32(DayOfWeek.Wednesday, CultureInfo.CurrentCulture)] == 1);
      }
      [param: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      set {
        if (_cfgTimeEntry->format == (int)ManagedTimeEntryFormat.TIMEENTRYFORMAT_WEEKLY) {
          if (value) {
            _cfgTimeEntry->dayOfWeek[Convert.ToInt32(DayOfWeek.Wednesday, CultureInfo.CurrentCulture)] = 1;
          }
          else {
            _cfgTimeEntry->dayOfWeek[Convert.ToInt32(DayOfWeek.Wednesday, CultureInfo.CurrentCulture)] = 0;
          }
        }
      }
    }

    /// <summary>
    /// Same rules as SundaySelected, applied to slot 4.
    /// </summary>
    public unsafe bool ThursdaySelected {
      [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      get {
        if (_cfgTimeEntry->format != (int)ManagedTimeEntryFormat.TIMEENTRYFORMAT_WEEKLY) {
          return false;
        }

        return (_cfgTimeEntry->dayOfWeek[Convert.ToInt32(DayOfWeek.Thursday, CultureInfo.CurrentCulture)] == 1);
      }
      [param: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      set {
        if (_cfgTimeEntry->format == (int)ManagedTimeEntryFormat.TIMEENTRYFORMAT_WEEKLY) {
          if (value) {
            _cfgTimeEntry->dayOfWeek[Convert.ToInt32(DayOfWeek.Thursday, CultureInfo.CurrentCulture)] = 1;
          }
          else {
            _cfgTimeEntry->dayOfWeek[Convert.ToInt32(DayOfWeek.Thursday, CultureInfo.CurrentCulture)] = 0;
          }
        }
      }
    }

    /// <summary>
    /// Same rules as SundaySelected, applied to slot 5.
    /// </summary>
    public unsafe bool FridaySelected {
      [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      get {
        if (_cfgTimeEntry->format != (int)ManagedTimeEntryFormat.TIMEENTRYFORMAT_WEEKLY) {
          return false;
        }

        return (_cfgTimeEntry->dayOfWeek[Convert.ToInt32(DayOfWeek.Friday, CultureInfo.CurrentCulture)] == 1);
      }
      [param: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      set {
        if (_cfgTimeEntry->format == (int)ManagedTimeEntryFormat.TIMEENTRYFORMAT_WEEKLY) {
          if (value) {
            _cfgTimeEntry->dayOfWeek[Convert.ToInt32(DayOfWeek.Friday, CultureInfo.CurrentCulture)] = 1;
          }
          else {
            _cfgTimeEntry->dayOfWeek[Convert.ToInt32(DayOfWeek.Friday, CultureInfo.CurrentCulture)] = 0;
          }
        }
      }
    }

    /// <summary>
    /// Same rules as SundaySelected, applied to slot 6.
    /// </summary>
    public unsafe bool SaturdaySelected {
      [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      get {
        if (_cfgTimeEntry->format != (int)ManagedTimeEntryFormat.TIMEENTRYFORMAT_WEEKLY) {
          return false;
        }

        return (_cfgTimeEntry->dayOfWeek[Convert.ToInt32(DayOfWeek.Saturday, CultureInfo.CurrentCulture)] == 1);
      }
      [param: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      set {
        if (_cfgTimeEntry->format == (int)ManagedTimeEntryFormat.TIMEENTRYFORMAT_WEEKLY) {
          if (value) {
            _cfgTimeEntry->dayOfWeek[Convert.ToInt32(DayOfWeek.Saturday, CultureInfo.CurrentCulture)] = 1;
          }
          else {
            _cfgTimeEntry->dayOfWeek[Convert.ToInt32(DayOfWeek.Saturday, CultureInfo.CurrentCulture)] = 0;
          }
        }
      }
    }

    /// <summary>
    /// Packs the weekly table into a bitmask with bit i set for day i, so Sunday is bit 0 and
    /// Saturday bit 6. Any nonzero slot counts, not only 1, and non-weekly formats give 0. Monday
    /// through Friday gives bits 1-5, which is 0x3e, and all seven days give 0x7f.
    /// </summary>
    public unsafe byte Recurrence {
      get {
        byte num = 0;
        byte index = 0;

        byte format = (byte)_cfgTimeEntry->format;

        do {
        if ((format == (int)ManagedTimeEntryFormat.TIMEENTRYFORMAT_WEEKLY) && (_cfgTimeEntry->dayOfWeek[index] != 0)) {
          num = (byte)((1 << (index & 0x1f)) | num);
        }
        index += 1;
        }
        while (index < 7);
        return num;
      }
    }

    /// <summary>
    /// True only in weekly format; CalendarBased and CalenderProfile run the same calendar test, so
    /// an entry in any third format is neither.
    /// </summary>
    public unsafe bool RecurranceBased {
      [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      get {
        return _cfgTimeEntry->format == (int)ManagedTimeEntryFormat.TIMEENTRYFORMAT_WEEKLY;
      }
    }

    public unsafe bool CalendarBased {
      [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      get {
        return _cfgTimeEntry->format == (int)ManagedTimeEntryFormat.TIMEENTRYFORMAT_CALENDAR;
      }
    }

    /// <summary>
    /// Calendar entries list each date's long date form, which depends on the current culture,
    /// joined by commas, or the localised "Calendar Profile" label when no dates are held. Weekly
    /// masks 0x7f and 0x3e get range labels; otherwise the selected days' localised names are
    /// comma-joined, Sunday first. A non-weekly, non-calendar entry yields an empty string.
    /// </summary>
    public unsafe string RecurrenceAsString {
      get {
        var str = string.Empty;
        int num3;
        string localisedString;
        
        byte num = Recurrence;

        if (_cfgTimeEntry->format == (int)ManagedTimeEntryFormat.TIMEENTRYFORMAT_CALENDAR) {
          // Dates builds a new array on every access, so this loop copies the list once per read.
          if (Dates.Length > 0) {
            for (var index = 0; index < Dates.Length; index++) {
              if (!string.IsNullOrEmpty(str)) {
                str = str + ",";
              }
              DateTime date = Dates[index];
              str = str + date.ToLongDateString();
            }

            return str;
          }
          return ValidationHelpers.GetLocalisedString("Calendar Profile");
        }
        if (num == 0x7f) {
          return ValidationHelpers.GetLocalisedString("Sunday to Saturday");
        }
        if (num == 0x3e) {
          return ValidationHelpers.GetLocalisedString("Monday to Friday");
        }

        for (var num2 = 0; num2 < 7; num2 = num3 + 1) {
          num3 = num2;
          if ((_cfgTimeEntry->format == (int)ManagedTimeEntryFormat.TIMEENTRYFORMAT_WEEKLY) && (_cfgTimeEntry->dayOfWeek[num2] != 0)) {
            if (!string.IsNullOrEmpty(str)) {
              str = str + ",";
            }
            localisedString = ValidationHelpers.GetLocalisedString(Enum.GetName(typeof(DayOfWeek), (DayOfWeek)num2));
            str = str + localisedString;
          }
        }
        return str;
      }
    }

    /// <summary>
    /// The getter returns a new array each time, so editing it does not change the stored list;
    /// assign a whole array back instead. The setter expects a non-null array, refills the list,
    /// and only then calls SetXXXDaysInYearSelected and SelectedDatesSetFromArray in that order.
    /// </summary>
    public DateTime[] Dates {
      get {            
        var dateTimeArray = new DateTime[dates.Count];
        for (var index = 0; index < dates.Count; index++) {
          dateTimeArray[index] = (DateTime)dates[index];
        }
        return dateTimeArray;
      }
      set {
        dates.Clear();

        for (var index = 0; index < value.Length; index++) {
          dates.Add(value[index]);
        }

        this.SetXXXDaysInYearSelected();
        this.SelectedDatesSetFromArray();
      }
    }

    public unsafe bool CalenderProfile {
      [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      get {
        return _cfgTimeEntry->format == (int)ManagedTimeEntryFormat.TIMEENTRYFORMAT_CALENDAR;
      }
    }

    /// <summary>
    /// Non-calendar entries show the localised "Recurring"; calendar entries show the stored offset
    /// plus 2000, so an offset of 12 gives "2012".
    /// </summary>
    public unsafe string YearAsString {
      get {
        if (_cfgTimeEntry->format != (int)ManagedTimeEntryFormat.TIMEENTRYFORMAT_CALENDAR) {
          return ValidationHelpers.GetLocalisedString("Recurring");
        }
        return Convert.ToString((_cfgTimeEntry->year + 0x7d0));
      }
    }

    /// <summary>
    /// Raw stored byte, not a calendar year: its low bits are an offset from 2000, and in TestDate
    /// a set top bit means any year.
    /// </summary>
    public unsafe byte Year {
      get {
        return _cfgTimeEntry->year;
      }
    }


    /// <summary>
    /// Both arrays are allocated with seven entries in every constructor; SetXXXDaysInYearSelected
    /// is called from the Dates setter.
    /// </summary>
    private int[] XXXDaysInYear;
    private int[] XXXDaysInYearSelected;
  }
}
