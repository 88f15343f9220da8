/*
 * Wraps a UserRightConditionType and builds choice lists from it. Each list method walks every
 * number from 0 up to TypeCount() - 1, wraps it with Translate2, drops RCTemplateMerge, RCLocked
 * or neither, and sorts with Array.Sort when asked, which needs the wrappers to be comparable.
 * Array lengths are TypeCount() minus the number of dropped values, so each dropped value must
 * occur exactly once in that range.
 */
using System;
using System.Runtime.InteropServices;

public class ManagedUserRightConditionId : GenericEnumClass<UserRightConditionType>
{
	/// <summary>
	/// Takes any Enum and hands it to the object overload of SetValue.
	/// </summary>
	public ManagedUserRightConditionId(Enum value) : base()
	{
		SetValue((object)value);
	}

	public ManagedUserRightConditionId() : base()
	{
		
	}

	public override object Translate(int value)
	{
		return (UserRightConditionType)value;
	}

	public override object Translate2(int value)
	{
		ManagedUserRightConditionId temp = new ManagedUserRightConditionId();
		temp.SetValue(value);
		return temp;
	}

	//Retrieves all possible values for the combo box
	public virtual object[] StandardValues([MarshalAs(UnmanagedType.U1)] bool bSort)
	{
		int x;
		ManagedUserRightConditionId entity;
		int j;
		// With TypeCount() of 10, eight slots hold the values other than RCTemplateMerge and
		// RCLocked.
		object[] items = new object[TypeCount() - 2];
		j = 0;
		x = 0;
		if (0 != TypeCount()) {
			do {
				entity = (ManagedUserRightConditionId)Translate2(x);
				if (entity.Native != UserRightConditionType.RCTemplateMerge && entity.Native != UserRightConditionType.RCLocked) {
					items[j] = entity;
					j += 1;
				}
				x += 1;
			} while (x != TypeCount());
		}
		if (bSort) {
			Array.Sort(items);
		}
		return items;
	}

	//Retrieves all possible values for the combo box.
	public virtual object[] StandardValuesWithLocking([MarshalAs(UnmanagedType.U1)] bool bSort)
	{
		int x;
		int j;
		// Only RCTemplateMerge is dropped, so with ten values nine are returned, RCLocked among
		// them.
		object[] items = new object[TypeCount() - 1];
		j = 0;
		x = 0;
		if (0 != TypeCount()) {
			do {
				ManagedUserRightConditionId entity;
				entity = (ManagedUserRightConditionId)Translate2(x);
				if (entity.Native != UserRightConditionType.RCTemplateMerge) {
					items[j] = entity;
					j += 1;
				}
				x += 1;
			} while (x != TypeCount());
		}
		if (bSort) {
			Array.Sort(items);
		}
		return items;
	}

	//Retrieves all possible values for the combo box
	public override object[] Values([MarshalAs(UnmanagedType.U1)] bool bSort)
	{
		// Returns the same list as StandardValues, as the override of the base Values.
		int x;
		ManagedUserRightConditionId entity;
		int j;
		object[] items = new object[TypeCount() - 2];
		j = 0;
		x = 0;
		if (0 != TypeCount()) {
			do {
				entity = (ManagedUserRightConditionId)Translate2(x);
				if (entity.Native != UserRightConditionType.RCTemplateMerge && entity.Native != UserRightConditionType.RCLocked) {
					items[j] = entity;
					j += 1;
				}
				x += 1;
			} while (x != TypeCount());
		}
		if (bSort) {
			Array.Sort(items);
		}
		return items;
	}

	//Retrieves all possible values for the combo box.
	public virtual object[] ValuesWithLocking([MarshalAs(UnmanagedType.U1)] bool bSort)
	{
		int x;
		// Keeps every value, RCTemplateMerge and RCLocked included, with each item at its own
		// number's index before sorting.
		object[] items = new object[TypeCount()];
		x = 0;
		if (0 != TypeCount()) {
			do {
				items[x] = Translate2(x);
				x += 1;
			} while (x != TypeCount());
		}
		if (bSort) {
			Array.Sort(items);
		}
		return items;
	}
}
