using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Xml;

namespace Galdevia.ASM.Entities {
	// The times of a time entry, its reading and writing as delimited text and XML (the columns of
	// ParameterNames), and its calendar dates kept in step with the native calendar bitmap.
	public partial class ManagedCfgTimeEntry {
		/// <summary>
		/// The start of the entry, "HH:mm".
		/// </summary>
		public unsafe string StartTime {
			get { return TimeToString(_cfgTimeEntry->startHour, _cfgTimeEntry->startMinute); }
			set { StringToTime(value, &_cfgTimeEntry->startHour, &_cfgTimeEntry->startMinute); }
		}

		/// <summary>
		/// The end of the entry, "HH:mm".
		/// </summary>
		public unsafe string EndTime {
			get { return TimeToString(_cfgTimeEntry->endHour, _cfgTimeEntry->endMinute); }
			set { StringToTime(value, &_cfgTimeEntry->endHour, &_cfgTimeEntry->endMinute); }
		}

		private static string TimeToString(byte hour, byte minute) {
			return hour.ToString("00", CultureInfo.InvariantCulture) + ":" + minute.ToString("00", CultureInfo.InvariantCulture);
		}

		private static unsafe void StringToTime(string value, byte* hour, byte* minute) {
			DateTime time = DateTime.ParseExact(value, "HH:mm", CultureInfo.InvariantCulture);
			*hour = (byte)time.Hour;
			*minute = (byte)time.Minute;
		}

		/// <summary>
		/// The columns of ParameterNames, in that order.
		/// </summary>
		public unsafe string WriteDelimitedText(string delimiter) {
			string text = StartTime + delimiter + EndTime + delimiter;
			text += SundaySelected.ToString() + delimiter + MondaySelected.ToString() + delimiter;
			text += TuesdaySelected.ToString() + delimiter + WednesdaySelected.ToString() + delimiter;
			text += ThursdaySelected.ToString() + delimiter + FridaySelected.ToString() + delimiter;
			text += SaturdaySelected.ToString() + delimiter;
			text += TimeEntryFormat.ToString() + delimiter;
			text += _cfgTimeEntry->year.ToString(CultureInfo.InvariantCulture) + delimiter;
			return text + WriteSingleBarStringList(Dates);
		}

		/// <summary>
		/// Reads the columns WriteDelimitedText writes; an empty column keeps its value.
		/// </summary>
		public unsafe void ReadDelimitedText(string value, string delimiter) {
			string[] items = value.Split(Convert.ToChar(delimiter));
			string[] values = new string[12];
			for (int i = 0; i < values.Length; i++) {
				values[i] = ((i < items.Length) && (items[i].Length > 0)) ? items[i] : null;
			}
			Read(values[0], values[1], values, 2, values[9], values[10], values[11]);
		}

		public unsafe void ToXml(ManagedXMLWriter writer) {
			writer.WriteStartElement("TimeProfileEntry");
			writer.WriteElement("StartTime", StartTime);
			writer.WriteElement("EndTime", EndTime);
			writer.WriteElement("SundaySelected", SundaySelected.ToString().ToLower());
			writer.WriteElement("MondaySelected", MondaySelected.ToString().ToLower());
			writer.WriteElement("TuesdaySelected", TuesdaySelected.ToString().ToLower());
			writer.WriteElement("WednesdaySelected", WednesdaySelected.ToString().ToLower());
			writer.WriteElement("ThursdaySelected", ThursdaySelected.ToString().ToLower());
			writer.WriteElement("FridaySelected", FridaySelected.ToString().ToLower());
			writer.WriteElement("SaturdaySelected", SaturdaySelected.ToString().ToLower());
			writer.WriteElement("TimeEntryFormat", TimeEntryFormat.ToString());
			writer.WriteElement("CalenderYear", _cfgTimeEntry->year.ToString(CultureInfo.InvariantCulture));
			writer.WriteElement("DateTime", WriteSingleBarStringList(Dates));
			writer.WriteEndElement();
		}

		/// <summary>
		/// Reads the element ToXml writes; a missing element keeps its value.
		/// </summary>
		public void FromXml(XmlNode node, [MarshalAs(UnmanagedType.U1)] bool bMerge) {
			string[] names = { "SundaySelected", "MondaySelected", "TuesdaySelected", "WednesdaySelected",
				"ThursdaySelected", "FridaySelected", "SaturdaySelected" };
			string[] values = new string[9];
			for (int i = 0; i < names.Length; i++) {
				values[i + 2] = ElementText(node, names[i]);
			}
			Read(ElementText(node, "StartTime"), ElementText(node, "EndTime"), values, 2,
				ElementText(node, "TimeEntryFormat"), ElementText(node, "CalenderYear"), ElementText(node, "DateTime"));
		}

		private static string ElementText(XmlNode node, string name) {
			XmlNode element = node.SelectSingleNode(name);
			return (element != null) ? element.InnerText : null;
		}

		/// <summary>
		/// Sets the values given (not null): the format first, as setting it starts the entry
		/// afresh, then the times, the weekdays (from values[firstDay] on), the year and the dates.
		/// </summary>
		private unsafe void Read(string start, string end, string[] values, int firstDay, string format, string year, string dates) {
			if (format != null) {
				TimeEntryFormat = (ManagedTimeEntryFormat)Enum.Parse(typeof(ManagedTimeEntryFormat), format);
			}
			if (start != null) {
				StartTime = start;
			}
			if (end != null) {
				EndTime = end;
			}
			for (int day = 0; day < 7; day++) {
				if (values[firstDay + day] != null && _cfgTimeEntry->format == (int)ManagedTimeEntryFormat.TIMEENTRYFORMAT_WEEKLY) {
					_cfgTimeEntry->dayOfWeek[day] = (byte)(Convert.ToBoolean(values[firstDay + day]) ? 1 : 0);
				}
			}
			if (year != null) {
				_cfgTimeEntry->year = Convert.ToByte(year, CultureInfo.InvariantCulture);
			}
			if (!string.IsNullOrEmpty(dates)) {
				byte entryYear = _cfgTimeEntry->year;
				Dates = ReadSingleBarStringList(dates);
				_cfgTimeEntry->year = entryYear;
			}
		}

		/// <summary>
		/// Rebuilds the date list from the calendar bitmap, in the entry's year (this year when the
		/// entry is for any year).
		/// </summary>
		private unsafe void SelectedDatesGetArray() {
			dates.Clear();
			if (_cfgTimeEntry->format != (int)ManagedTimeEntryFormat.TIMEENTRYFORMAT_CALENDAR) {
				return;
			}
			int year = ((_cfgTimeEntry->year & 0x80) == 0) ? _cfgTimeEntry->year + 0x7d0 : DateTime.Now.Year;
			for (int month = 1; month <= 12; month++) {
				for (int day = 1; day <= DateTime.DaysInMonth(year, month); day++) {
					int index = (month * 4) - 4 + ((day - 1) >> 3);
					if ((_cfgTimeEntry->daysInYear[index] & (1 << ((day - 1) & 7))) != 0) {
						dates.Add(new DateTime(year, month, day));
					}
				}
			}
		}

		/// <summary>
		/// Counts the chosen dates on each day of the week (Sunday first).
		/// </summary>
		private void SetXXXDaysInYearSelected() {
			for (int day = 0; day < 7; day++) {
				XXXDaysInYearSelected[day] = 0;
			}
			foreach (DateTime date in dates) {
				XXXDaysInYearSelected[(int)date.DayOfWeek]++;
			}
		}

		/// <summary>
		/// Writes the date list into the calendar bitmap: the year of the dates, or any year when
		/// they fall in several.
		/// </summary>
		private unsafe void SelectedDatesSetFromArray() {
			for (int i = 0; i < 48; i++) {
				_cfgTimeEntry->daysInYear[i] = 0;
			}
			_cfgTimeEntry->year = 0;
			for (int i = 0; i < dates.Count; i++) {
				DateTime date = (DateTime)dates[i];
				byte year = (byte)(date.Year - 0x7d0);
				if (i == 0) {
					_cfgTimeEntry->year = year;
				}
				else if (_cfgTimeEntry->year != year) {
					_cfgTimeEntry->year = 0x80;
				}
				int index = (date.Month * 4) - 4 + ((date.Day - 1) >> 3);
				_cfgTimeEntry->daysInYear[index] |= (byte)(1 << ((date.Day - 1) & 7));
			}
		}
	}
}
