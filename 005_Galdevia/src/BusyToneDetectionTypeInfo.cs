/*
 * Wraps a busy-tone detection setting, casting the underlying value between the
 * BusyToneDetectionType and mBusyToneDetectionType enums as needed. It maps each value to
 * localised display text and parses such text back. BusyToneDetectionTypes supplies the fixed set
 * of three known values, and the parser scans that set as a fallback when the text is not a
 * localised name.
 */
using System;
using System.Collections;

public class BusyToneDetectionTypeInfo
{
    private BusyToneDetectionType _busyToneDetectionType;

    public BusyToneDetectionTypeInfo(mBusyToneDetectionType type)
    {
        this._busyToneDetectionType = (BusyToneDetectionType) type;
    }

    public BusyToneDetectionTypeInfo(BusyToneDetectionType type)
    {
        this._busyToneDetectionType = type;
    }

    public override string ToString()
    {
        return BusyToneDetectionTypeInfo.BusyToneDetectionTypeAsString((mBusyToneDetectionType) this._busyToneDetectionType);
    }

    public override bool Equals(object rhs)
    {
        // Requires the exact runtime type, so an instance of a subclass never compares equal, even
        // with the same stored value.
        return (((rhs != null) && (rhs.GetType() == typeof(BusyToneDetectionTypeInfo))) && ((rhs as BusyToneDetectionTypeInfo)._busyToneDetectionType == this._busyToneDetectionType));
    }

    /// <summary>
    /// Exposes the stored value cast to mBusyToneDetectionType, the enum the string helpers work
    /// with.
    /// </summary>
    public mBusyToneDetectionType BusyToneType =>
        ((mBusyToneDetectionType) this._busyToneDetectionType);

    public static string BusyToneDetectionTypeAsString(mBusyToneDetectionType type)
    {
        switch (type)
        {
            case mBusyToneDetectionType.SYSTEM_FREQ:
                return ValidationHelpers.GetLocalisedString("System Frequency");

            case mBusyToneDetectionType.SINGLE_FREQ:
                return ValidationHelpers.GetLocalisedString("Single Frequency");

            case mBusyToneDetectionType.DUAL_FREQ:
                return ValidationHelpers.GetLocalisedString("Dual Frequency");
        }
        // Any value outside the three cases yields the localised unknown text rather than
        // throwing.
        return ValidationHelpers.GetLocalisedString("Unknown BusyToneDetectionType...");
    }

    public static BusyToneDetectionType BusyToneDetectionTypeFromString(string value)
    {
        // SYSTEM_FREQ is the default result when nothing matches, including null or empty input.
        mBusyToneDetectionType mBusyToneDetectionType = mBusyToneDetectionType.SYSTEM_FREQ;
        if (ValidationHelpers.GetLocalisedString("System Frequency") == value)
        {
            mBusyToneDetectionType = mBusyToneDetectionType.SYSTEM_FREQ;
        }
        else if (ValidationHelpers.GetLocalisedString("Single Frequency") == value)
        {
            mBusyToneDetectionType = mBusyToneDetectionType.SINGLE_FREQ;
        }
        else if (ValidationHelpers.GetLocalisedString("Dual Frequency") == value)
        {
            mBusyToneDetectionType = mBusyToneDetectionType.DUAL_FREQ;
        }
        else
        {
            // Fallback accepts the enum member name itself, e.g. "DUAL_FREQ" via Convert.ToString,
            // so unlocalised names still parse.
            IEnumerator enumerator = BusyToneDetectionTypeInfo.BusyToneDetectionTypes().GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    BusyToneDetectionTypeInfo current = (BusyToneDetectionTypeInfo) enumerator.Current;
                    if (Convert.ToString((object) ((mBusyToneDetectionType) current._busyToneDetectionType)) == value)
                    {
                        mBusyToneDetectionType = (mBusyToneDetectionType) current._busyToneDetectionType;
                        break;
                    }
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }
        return (BusyToneDetectionType) mBusyToneDetectionType;
    }

    /// <summary>
    /// Builds a new list on every call, in the order SYSTEM_FREQ, SINGLE_FREQ, DUAL_FREQ, so
    /// callers may change it freely.
    /// </summary>
    public static ArrayList BusyToneDetectionTypes()
    {
        ArrayList list = new ArrayList();
        list.Add(new BusyToneDetectionTypeInfo(BusyToneDetectionType.SYSTEM_FREQ));
        list.Add(new BusyToneDetectionTypeInfo(BusyToneDetectionType.SINGLE_FREQ));
        list.Add(new BusyToneDetectionTypeInfo(BusyToneDetectionType.DUAL_FREQ));
        return list;
    }
}
