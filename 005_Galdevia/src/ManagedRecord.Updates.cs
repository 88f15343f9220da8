using System.Collections;
using System.Reflection;

/// <summary>
/// When a record is renamed, renumbered or removed, the records of other kinds that name it follow:
/// every text field (and every list of texts) of the records of that kind holding the old value
/// takes the new one (the changed record itself is left alone); a removed record's key is replaced
/// by an empty text, and an empty text drops the value from a list. The update type and the type
/// of the changed record only say what changed.
/// </summary>
public abstract partial class ManagedRecord
{
	/// <summary>
	/// The record is a copy (Cloned), whose changes leave the references to it alone.
	/// </summary>
	public bool IsCopy
	{
		get { return Cloned; }
	}

	/// <summary>
	/// The record is a copy of the record with the given data: both carry the same GUID.
	/// </summary>
	public unsafe bool IsCopyCompare(ConfigObj* destination)
	{
		if (objectdata == null || destination == null)
			return false;
		for (int i = 0; i < 16; i++)
		{
			if (objectdata->guid[i] != destination->guid[i])
				return false;
		}
		return true;
	}

	public void UpdateUsers(string oldValue, string newValue, UpdateType updateType, ManagedRecordType rType)
	{
		UpdateReferences(ManagedRecordType.mRecordUser, oldValue, newValue);
	}

	public void UpdateUserRights(string oldValue, string newValue, UpdateType updateType, ManagedRecordType rType)
	{
		UpdateReferences(ManagedRecordType.mRecordUserRestrictions, oldValue, newValue);
	}

	public void UpdateShortCodes(string oldValue, string newValue, UpdateType updateType, ManagedRecordType rType)
	{
		UpdateReferences(ManagedRecordType.mRecordShortCode, oldValue, newValue);
	}

	public void UpdateICR(string oldValue, string newValue, ManagedRecordType rType)
	{
		UpdateReferences(ManagedRecordType.mRecordInCallRoute, oldValue, newValue);
	}

	public void UpdateHuntGroups(string oldValue, string newValue, ManagedRecordType rType)
	{
		UpdateReferences(ManagedRecordType.mRecordHuntGroup, oldValue, newValue);
	}

	public void UpdateAutoAttendants(string oldValue, string newValue, ManagedRecordType rType)
	{
		UpdateReferences(ManagedRecordType.mRecordAutoAttendant, oldValue, newValue);
	}

	public void UpdateAuthCodes(string oldValue, string newValue, ManagedRecordType rType)
	{
		UpdateReferences(ManagedRecordType.mRecordAuthorizationCode, oldValue, newValue);
	}

	public void UpdateLocations(string oldValue, string newValue, ManagedRecordType rType, UpdateType updateType)
	{
		UpdateReferences(ManagedRecordType.mRecordLocation, oldValue, newValue);
	}

	public void UpdateUsers(ArrayList records, ManagedRecordType rType, UpdateType updateType)
	{
		RemoveReferences(ManagedRecordType.mRecordUser, records);
	}

	public void UpdateUserRights(ArrayList records, ManagedRecordType rType, UpdateType updateType)
	{
		RemoveReferences(ManagedRecordType.mRecordUserRestrictions, records);
	}

	public void UpdateShortCodes(ArrayList records, ManagedRecordType rType, UpdateType updateType)
	{
		RemoveReferences(ManagedRecordType.mRecordShortCode, records);
	}

	public void UpdateICR(ArrayList records, ManagedRecordType rType, UpdateType updateType)
	{
		RemoveReferences(ManagedRecordType.mRecordInCallRoute, records);
	}

	public void UpdateHuntGroups(ArrayList records, ManagedRecordType rType, UpdateType updateType)
	{
		RemoveReferences(ManagedRecordType.mRecordHuntGroup, records);
	}

	public void UpdateAutoAttendants(ArrayList records, ManagedRecordType rType, UpdateType updateType)
	{
		RemoveReferences(ManagedRecordType.mRecordAutoAttendant, records);
	}

	private void RemoveReferences(ManagedRecordType target, ArrayList records)
	{
		foreach (ManagedRecord record in records)
		{
			UpdateReferences(target, record.GetKeyFieldValue(), string.Empty);
		}
	}

	private void UpdateReferences(ManagedRecordType target, string oldValue, string newValue)
	{
		if (string.IsNullOrEmpty(oldValue))
			return;

		int count = _systemdata.GetRecordCount(target);
		for (int i = 0; i < count; i++)
		{
			ManagedRecord record = _systemdata.GetRecordByIndex(target, i);
			if (record == this)
				continue;
			foreach (PropertyInfo property in record.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
			{
				if (!property.CanRead || !property.CanWrite || property.GetIndexParameters().Length != 0)
					continue;

				if (property.PropertyType == typeof(string))
				{
					if ((string)property.GetValue(record, null) == oldValue)
						property.SetValue(record, newValue, null);
				}
				else if (property.PropertyType == typeof(ArrayList))
				{
					ArrayList list = (ArrayList)property.GetValue(record, null);
					int index = list.IndexOf(oldValue);
					if (index < 0)
						continue;
					if (newValue.Length == 0)
						list.RemoveAt(index);
					else
						list[index] = newValue;
					property.SetValue(record, list, null);
				}
			}
		}
	}
}
