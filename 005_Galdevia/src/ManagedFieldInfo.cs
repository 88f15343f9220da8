/*
 * Describes one field by an internal name and a display name, with flags for key field and
 * display. It has no setters, prints as its display name and compares by both names.
 */
using System;

	public class ManagedFieldInfo
	{
		protected string _name;
		protected string _displayName;
		protected bool _keyField;
		protected bool _forDisplay;


        /// <summary>
        /// MarshalAs U1 makes each flag cross native interop as a one-byte boolean.
        /// </summary>
        public ManagedFieldInfo(String Name, String DisplayName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool KeyField, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool ForDisplay)
		{
			_name = Name;
			_displayName = DisplayName;
			_keyField = KeyField;
            _forDisplay = ForDisplay;
		}

		public ManagedFieldInfo(String Name, String DisplayName)
		{
			_name = Name;
			_displayName = DisplayName;
			_keyField = false;
			_forDisplay = true;
		}

		public string Name
		{
			get { return _name; }
		}

		public string DisplayName
		{
			get { return _displayName; }
		}

        /// <summary>
        /// Reports the key-field flag passed to the constructor.
        /// </summary>
        public bool IndexField
		{
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return _keyField;
			}
		}

		public override string ToString()
		{
			return _displayName;
		}

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool Equals(object rhs)
		{
			// Only an object whose type is exactly ManagedFieldInfo can match, not a subclass, and
			// the two flags are ignored.
			if(rhs != null)
			{
				if(rhs.GetType() == typeof(ManagedFieldInfo))
				{
					ManagedFieldInfo fieldInfo = rhs as ManagedFieldInfo;
					if(_name == fieldInfo._name && _displayName == fieldInfo._displayName)
						return true;
				}
			}
			return false;
		}
	}
