/*
 * Wraps a native date-pair record holding two day/month/year/hour/minute sets, named F and B, plus
 * an offset stored in seconds. An instance either wraps an existing pointer or allocates and
 * constructs its own 28-byte record. Day, month, hour and minute are stored as sbyte and read back
 * through a byte cast, so values 128–255 round-trip; years are plain ints. ToXml and FromXml use
 * the same element names, and the offset travels in its "[-]hh:mm" text form through the
 * AdstOffset property. Clone allocates a fresh native record and copies every field into it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml;

namespace CoreServices
{
	public class ManagedTimeADSTDatePair : ICloneable
	{
		/// <summary>
		/// The parameterless constructor leaves this null when the allocation returns null.
		/// </summary>
		private unsafe CoreServices.CfgTimeADSTDatePair* _cfgTimeADSTDatePair;
		/// <summary>
		/// Wraps the caller's memory directly without copying it.
		/// </summary>
		public unsafe ManagedTimeADSTDatePair(CoreServices.CfgTimeADSTDatePair* cfgTimeADSTDatePair)
		{
			_cfgTimeADSTDatePair = cfgTimeADSTDatePair;
		}
		public unsafe ManagedTimeADSTDatePair()
		{
			bool flag;
			// If ConstructCfgTimeADSTDatePair throws, the finally block frees the fresh allocation so it does not leak.
			CoreServices.CfgTimeADSTDatePair* ptr = (CoreServices.CfgTimeADSTDatePair*)Module1.@new(28u);
			flag = false;
			try
			{
				// A null allocation is still treated as success, so the finally block does not
				// delete anything.
				if (ptr != null)
				{
					_cfgTimeADSTDatePair = Module1.ConstructCfgTimeADSTDatePair(ptr);
					flag = true;
				}
				else
				{
					_cfgTimeADSTDatePair = null;
					flag = true;
				}
			}
			finally
			{
				if (!flag)
				{
					Module1.delete((void*)ptr);
				}
			}
		}
		public unsafe CoreServices.CfgTimeADSTDatePair* TimeADSTDatePair
		{
			get
			{
				return _cfgTimeADSTDatePair;
			}
			set
			{
				_cfgTimeADSTDatePair = value;
			}
		}
		public unsafe uint FHour
		{
			get
			{
				// The byte cast keeps small values positive: a stored -1 reads as 255, not
				// 4294967295.
				return (uint)(byte)_cfgTimeADSTDatePair->FHour;
			}
			set
			{
				// Only the low 8 bits are kept: setting 300 stores and reads back 44.
				_cfgTimeADSTDatePair->FHour = (sbyte)value;
			}
		}
		public unsafe uint FMinute
		{
			get
			{
				return (uint)(byte)_cfgTimeADSTDatePair->FMinute;
			}
			set
			{
				_cfgTimeADSTDatePair->FMinute = (sbyte)value;
			}
		}
		public unsafe uint FDay
		{
			get
			{
				return (uint)(byte)_cfgTimeADSTDatePair->FDay;
			}
			set
			{
				_cfgTimeADSTDatePair->FDay = (sbyte)value;
			}
		}
		public unsafe uint FMonth
		{
			get
			{
				return (uint)(byte)_cfgTimeADSTDatePair->FMonth;
			}
			set
			{
				_cfgTimeADSTDatePair->FMonth = (sbyte)value;
			}
		}
		public unsafe uint FYear
		{
			get
			{
				// Years skip the byte cast, so a negative native year reads as a huge uint.
				return (uint)_cfgTimeADSTDatePair->FYear;
			}
			set
			{
				_cfgTimeADSTDatePair->FYear = (int)value;
			}
		}
		public unsafe uint BDay
		{
			get
			{
				return (uint)(byte)_cfgTimeADSTDatePair->BDay;
			}
			set
			{
				_cfgTimeADSTDatePair->BDay = (sbyte)value;
			}
		}
		public unsafe uint BMonth
		{
			get
			{
				return (uint)(byte)_cfgTimeADSTDatePair->BMonth;
			}
			set
			{
				_cfgTimeADSTDatePair->BMonth = (sbyte)value;
			}
		}
		public unsafe uint BYear
		{
			get
			{
				return (uint)_cfgTimeADSTDatePair->BYear;
			}
			set
			{
				_cfgTimeADSTDatePair->BYear = (int)value;
			}
		}
		public unsafe uint BHour
		{
			get
			{
				return (uint)(byte)_cfgTimeADSTDatePair->BHour;
			}
			set
			{
				_cfgTimeADSTDatePair->BHour = (sbyte)value;
			}
		}
		public unsafe uint BMinute
		{
			get
			{
				return (uint)(byte)_cfgTimeADSTDatePair->BMinute;
			}
			set
			{
				_cfgTimeADSTDatePair->BMinute = (sbyte)value;
			}
		}
		public unsafe string AdstOffset
		{
			get
			{
				// Integer division truncates toward zero, so -5400 gives hours 1 and minutes 30,
				// which becomes "-01:30". Leftover seconds are dropped: 90 becomes "00:01".
				int num = _cfgTimeADSTDatePair->AdstOffset;
				int num2 = Math.Abs(num / 3600);
				int num3 = Math.Abs(num % 3600 / 60);

				string sign;
				// The sign is taken from the total rather than the hours, so -1800, whose hour
				// part is 0, still prints as "-00:30".
				if (num < 0)
				{
					sign = "-";
				}
				else
				{
					sign = "";
				}

				return String.Format("{0}{1:d2}:{2:d2}", sign, num2, num3);
			}
			set
			{
				// Reads the "[-]hh:mm" text the getter writes back into seconds.
				bool negative = value.StartsWith("-");
				// For "-01:30", the parts are "01" and "30", giving 5400, which is stored as
				// -5400. Text without a colon throws IndexOutOfRangeException, and non-numeric
				// parts throw FormatException.
				string[] parts = value.TrimStart('-').Split(':');
				int seconds = Convert.ToInt32(parts[0]) * 3600 + Convert.ToInt32(parts[1]) * 60;
				_cfgTimeADSTDatePair->AdstOffset = negative ? -seconds : seconds;
			}
		}
		public unsafe void ToXml(ManagedXMLWriter writer)
		{
			// FromXml looks up each element by name, so the write order here does not have to
			// match the read order.
			writer.WriteStartElement("TimeADSTDatePair");
			uint fday = (uint)(byte)_cfgTimeADSTDatePair->FDay;
			writer.WriteElement("FDay", fday.ToString());
			uint fmonth = (uint)(byte)_cfgTimeADSTDatePair->FMonth;
			writer.WriteElement("FMonth", fmonth.ToString());
			uint fyear = (uint)_cfgTimeADSTDatePair->FYear;
			writer.WriteElement("FYear", fyear.ToString());
			uint fhour = (uint)(byte)_cfgTimeADSTDatePair->FHour;
			writer.WriteElement("FHour", fhour.ToString());
			uint fminute = (uint)(byte)_cfgTimeADSTDatePair->FMinute;
			writer.WriteElement("FMinute", fminute.ToString());
			uint bday = (uint)(byte)_cfgTimeADSTDatePair->BDay;
			writer.WriteElement("BDay", bday.ToString());
			uint bmonth = (uint)(byte)_cfgTimeADSTDatePair->BMonth;
			writer.WriteElement("BMonth", bmonth.ToString());
			uint byear = (uint)_cfgTimeADSTDatePair->BYear;
			writer.WriteElement("BYear", byear.ToString());
			uint bhour = (uint)(byte)_cfgTimeADSTDatePair->BHour;
			writer.WriteElement("BHour", bhour.ToString());
			uint bminute = (uint)(byte)_cfgTimeADSTDatePair->BMinute;
			writer.WriteElement("BMinute", bminute.ToString());
			writer.WriteElement("AdstOffset", AdstOffset);
			writer.WriteEndElement();
		}
		public unsafe void FromXml(XmlNode node, [MarshalAs(UnmanagedType.U1)] bool bMerge)
		{
			// Every element must be present; a missing one makes SelectSingleNode return null, and
			// the InnerText access then throws. Values are narrowed just as the setters narrow
			// them.
			uint fday = Convert.ToUInt32(node.SelectSingleNode("FDay").InnerText);
			_cfgTimeADSTDatePair->FDay = (sbyte)fday;
			uint fmonth = Convert.ToUInt32(node.SelectSingleNode("FMonth").InnerText);
			_cfgTimeADSTDatePair->FMonth = (sbyte)fmonth;
			uint fyear = Convert.ToUInt32(node.SelectSingleNode("FYear").InnerText);
			_cfgTimeADSTDatePair->FYear = (int)fyear;
			uint fhour = Convert.ToUInt32(node.SelectSingleNode("FHour").InnerText);
			_cfgTimeADSTDatePair->FHour = (sbyte)fhour;
			uint fminute = Convert.ToUInt32(node.SelectSingleNode("FMinute").InnerText);
			_cfgTimeADSTDatePair->FMinute = (sbyte)fminute;
			uint bday = Convert.ToUInt32(node.SelectSingleNode("BDay").InnerText);
			_cfgTimeADSTDatePair->BDay = (sbyte)bday;
			uint bmonth = Convert.ToUInt32(node.SelectSingleNode("BMonth").InnerText);
			_cfgTimeADSTDatePair->BMonth = (sbyte)bmonth;
			uint byear = Convert.ToUInt32(node.SelectSingleNode("BYear").InnerText);
			_cfgTimeADSTDatePair->BYear = (int)byear;
			uint bhour = Convert.ToUInt32(node.SelectSingleNode("BHour").InnerText);
			_cfgTimeADSTDatePair->BHour = (sbyte)bhour;
			uint bminute = Convert.ToUInt32(node.SelectSingleNode("BMinute").InnerText);
			_cfgTimeADSTDatePair->BMinute = (sbyte)bminute;
			// Routed through the AdstOffset setter so that the text is parsed back into seconds.
			AdstOffset = node.SelectSingleNode("AdstOffset").InnerText;
		}
		public virtual unsafe object Clone()
		{
			bool flag;
			// Uses the same allocate-construct-or-delete pattern as the parameterless constructor.
			CoreServices.CfgTimeADSTDatePair* ptr = (CoreServices.CfgTimeADSTDatePair*)Module1.@new(28u);
			flag = false;
			CoreServices.CfgTimeADSTDatePair* copy;
			try
			{
				if (ptr != null)
				{
					copy = Module1.ConstructCfgTimeADSTDatePair(ptr);
					flag = true;
				}
				else
				{
					copy = null;
					flag = true;
				}
			}
			finally
			{
				if (!flag)
				{
					Module1.delete((void*)ptr);
				}
			}
			// Fields are copied by value into separate native memory, so later edits to the clone
			// leave the original unchanged.
			copy->FDay = _cfgTimeADSTDatePair->FDay;
			copy->FMonth = _cfgTimeADSTDatePair->FMonth;
			copy->FYear = _cfgTimeADSTDatePair->FYear;
			copy->FHour = _cfgTimeADSTDatePair->FHour;
			copy->FMinute = _cfgTimeADSTDatePair->FMinute;
			copy->BDay = _cfgTimeADSTDatePair->BDay;
			copy->BMonth = _cfgTimeADSTDatePair->BMonth;
			copy->BYear = _cfgTimeADSTDatePair->BYear;
			copy->BHour = _cfgTimeADSTDatePair->BHour;
			copy->BMinute = _cfgTimeADSTDatePair->BMinute;
			copy->AdstOffset = _cfgTimeADSTDatePair->AdstOffset;
			return new ManagedTimeADSTDatePair(copy);
		}
	}
}
