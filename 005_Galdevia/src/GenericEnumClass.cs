using System;

namespace CoreServices
{
	/// <summary>
	/// Base of the enum wrappers. It holds one value of the enum T as its number; Translate turns a
	/// number into a boxed T and each wrapper's Translate2 into a new wrapper of its own kind.
	/// ToString is the localised text of the member name, and wrappers sort by that text.
	/// </summary>
	public abstract class GenericEnumClass<T> : IComparable
	{
		private int _value;

		public virtual object Translate(int value)
		{
			return Enum.ToObject(typeof(T), value);
		}

		public abstract object Translate2(int value);

		public void SetValue(int value)
		{
			_value = value;
		}

		/// <summary>
		/// Takes any enum or number; an enum of another type keeps its number.
		/// </summary>
		public void SetValue(object value)
		{
			_value = Convert.ToInt32(value);
		}

		public void SetValue(T value)
		{
			_value = Convert.ToInt32(value);
		}

		public int Value
		{
			get { return _value; }
		}

		public T Native
		{
			get { return (T)Translate(_value); }
			set { SetValue(value); }
		}

		/// <summary>
		/// Reads a member name, as written by GetTypeText. Enum.Parse throws ArgumentException for an
		/// unknown name.
		/// </summary>
		public static T FromEnumString(string value)
		{
			return (T)Enum.Parse(typeof(T), value);
		}

		/// <summary>
		/// Reads the display text shown by ToString, else a member name in any case. Text that is
		/// neither throws ArgumentException.
		/// </summary>
		public virtual T FromString(string value)
		{
			foreach (GenericEnumClass<T> item in Values(false))
			{
				if (item.ToString() == value)
				{
					return item.Native;
				}
			}
			return (T)Enum.Parse(typeof(T), value, true);
		}

		public int TypeCount()
		{
			return Enum.GetValues(typeof(T)).Length;
		}

		/// <summary>
		/// The member name of the value, which FromEnumString reads back.
		/// </summary>
		public string GetTypeText()
		{
			return Native.ToString();
		}

		/// <summary>
		/// One new wrapper for each number from 0 to TypeCount() - 1.
		/// </summary>
		public virtual object[] Values(bool bSort)
		{
			object[] items = new object[TypeCount()];
			for (int x = 0; x < items.Length; x++)
			{
				items[x] = Translate2(x);
			}
			if (bSort)
			{
				Array.Sort(items);
			}
			return items;
		}

		public override string ToString()
		{
			return ValidationHelpers.GetLocalisedString(GetTypeText());
		}

		public virtual int CompareTo(object obj)
		{
			return ToString().CompareTo(obj.ToString());
		}
	}
}
