/*
 * Serves two record kinds, operators and BOOTP entries, from the inherited lists _CfgOperatorList
 * and _CfgBootPList, and answers any other record type with null, zero, false or an empty string.
 * Lookups scan those lists in order by Name or Mac. Deletion casts the record and passes its key
 * to static removal methods on the base class. New and temporary records are built with this
 * system as their owner; neither method adds them to a list itself.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public class DummyManagedCfgSystem : ManagedCfgSystem
{
	public DummyManagedCfgSystem() : base()
	{
	}
	public override void InitSystem()
	{
	}
	/// <summary>
	/// The bool is marshalled as one byte. It is true only when the type tag and the record's class
	/// agree; a record tagged BOOTP that is not a ManagedCfgBootP falls through to false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public override bool DeleteItem(ManagedRecord record)
	{
		if ((record.Type == ManagedRecord.ManagedRecordType.mRecordBootp))
		{
			ManagedCfgBootP mCfgBootP = (record as ManagedCfgBootP);
			if ((mCfgBootP != null))
			{
				ManagedCfgSystem.RemoveBootP(mCfgBootP.Mac);
				return true;
			}
		}
		if ((record.Type == ManagedRecord.ManagedRecordType.mRecordOperator))
		{
			ManagedCfgOperator mCfgOperator = (record as ManagedCfgOperator);
			if ((mCfgOperator != null))
			{
				ManagedCfgSystem.RemoveOperator(mCfgOperator.Name);
				return true;
			}
		}
		return false;
	}
	public override int GetRecordCount(ManagedRecord.ManagedRecordType rType)
	{
		if ((rType == ManagedRecord.ManagedRecordType.mRecordOperator))
		{
			return _CfgOperatorList.Count;
		}
		if ((rType == ManagedRecord.ManagedRecordType.mRecordBootp))
		{
			return _CfgBootPList.Count;
		}
		return 0;
	}
	public override ManagedRecord GetRecord(ManagedRecord.ManagedRecordType rType, string Key)
	{
		if ((rType == ManagedRecord.ManagedRecordType.mRecordOperator))
		{
			{
				// The count check plus the do-while acts as a forward scan. The first operator
				// whose Name equals Key by ordinal comparison wins, so a later duplicate is never
				// returned.
				int mManagedCfgOperatorCounter=0;
				if (0 < _CfgOperatorList.Count)
				{
					do
					{
						if ((Key == _CfgOperatorList[mManagedCfgOperatorCounter].Name))
						{
							return _CfgOperatorList[mManagedCfgOperatorCounter];
						}
						mManagedCfgOperatorCounter++;
					} while ((mManagedCfgOperatorCounter < _CfgOperatorList.Count));
				}
			}
			// A missing operator returns here without trying the BOOTP list.
			return null;
		}
		if ((rType == ManagedRecord.ManagedRecordType.mRecordBootp))
		{
			{
				int mManagedCfgBootPCounter=0;
				if (0 < _CfgBootPList.Count)
				{
					do
					{
						if ((Key == _CfgBootPList[mManagedCfgBootPCounter].Mac))
						{
							return _CfgBootPList[mManagedCfgBootPCounter];
						}
						mManagedCfgBootPCounter++;
					} while ((mManagedCfgBootPCounter < _CfgBootPList.Count));
				}
			}
		}
		return null;
	}
	public override ManagedRecord GetRecordByIndex(ManagedRecord.ManagedRecordType rType, int Key)
	{
		if ((rType == ManagedRecord.ManagedRecordType.mRecordOperator))
		{
			// Only indices below the count are served; e.g. with three operators, Key 3 gives
			// null.
			if ((Key < _CfgOperatorList.Count))
			{
				return _CfgOperatorList[Key];
			}
		}
		else
		{
			if ((rType == ManagedRecord.ManagedRecordType.mRecordBootp))
			{
				if ((Key < _CfgBootPList.Count))
				{
					return _CfgBootPList[Key];
				}
			}
		}
		return null;
	}
	public override ManagedRecord CreateTemporary(ManagedRecord.ManagedRecordType rType)
	{
		if ((rType == ManagedRecord.ManagedRecordType.mRecordOperator))
		{
			return new ManagedCfgOperator(this);
		}
		if ((rType == ManagedRecord.ManagedRecordType.mRecordBootp))
		{
			return new ManagedCfgBootP(this);
		}
		return null;
	}
	public virtual string GetListName(ManagedRecord.ManagedRecordType rType)
	{
		if ((rType == ManagedRecord.ManagedRecordType.mRecordOperator))
		{
			return ValidationHelpers.GetLocalisedString("Operators");
		}
		if ((rType == ManagedRecord.ManagedRecordType.mRecordBootp))
		{
			return ValidationHelpers.GetLocalisedString("BOOTP");
		}
		// Unknown types get an empty string rather than null.
		return "";
	}
	public override ManagedRecord NewItem(ManagedRecord.ManagedRecordType rType)
	{
		if ((rType == ManagedRecord.ManagedRecordType.mRecordOperator))
		{
			return new ManagedCfgOperator(this);
		}
		if ((rType == ManagedRecord.ManagedRecordType.mRecordBootp))
		{
			return new ManagedCfgBootP(this);
		}
		return null;
	}
}
