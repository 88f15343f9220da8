/*
 * Maps each listed ManagedRecordType to a fixed unsigned index through one switch. The indices are
 * not contiguous, and some types share one: mRecordLCR and mRecordARS both give 26, mRecordL2TP
 * and mRecordTunnel give 48, and mRecordAutoAttendant and mRecordAutoAttAction give 51. Any type
 * without a case gets 0, the same value as mRecordSystem, so a result of 0 alone does not tell the
 * two apart.
 */
using System;

public class RecordTypeToIdx
{
    /// <summary>
    /// Static and stateless, so it needs no instance. Changing any number here changes what every
    /// caller receives for that type.
    /// </summary>
    public static UInt32 GetIndex(ManagedRecord.ManagedRecordType rType)
    {
        switch (rType)
        {
            case ManagedRecord.ManagedRecordType.mRecordSystem:
                return 0;
            case ManagedRecord.ManagedRecordType.mRecordLine:
                return 1;
            case ManagedRecord.ManagedRecordType.mRecordUnit:
                return 2;
            case ManagedRecord.ManagedRecordType.mRecordExtn:
                return 3;
            case ManagedRecord.ManagedRecordType.mRecordUser:
                return 4;
            case ManagedRecord.ManagedRecordType.mRecordHuntGroup:
                return 5;
            case ManagedRecord.ManagedRecordType.mRecordShortCode:
                return 6;
            case ManagedRecord.ManagedRecordType.mRecordService:
                return 7;
            case ManagedRecord.ManagedRecordType.mRecordRAS:
                return 8;
            case ManagedRecord.ManagedRecordType.mRecordInCallRoute:
                return 9;
            case ManagedRecord.ManagedRecordType.mRecordWANPort:
                return 10;
            case ManagedRecord.ManagedRecordType.mRecordDirectory:
                return 11;
            case ManagedRecord.ManagedRecordType.mRecordTimeProfile:
                return 12;
            case ManagedRecord.ManagedRecordType.mRecordFirewallProfile:
                return 13;
            case ManagedRecord.ManagedRecordType.mRecordIPRoute:
                return 14;
            case ManagedRecord.ManagedRecordType.mRecordLCR:
                return 26;
            case ManagedRecord.ManagedRecordType.mRecordAccountCode:
                return 28;
            case ManagedRecord.ManagedRecordType.mRecordLicence:
                return 32;
            case ManagedRecord.ManagedRecordType.mRecordE911System:
                return 34;
            case ManagedRecord.ManagedRecordType.mRecordE911Zone:
                return 35;
            case ManagedRecord.ManagedRecordType.mRecordL2TP:
            // Stacked case labels: mRecordL2TP falls through to the same return as mRecordTunnel.
            case ManagedRecord.ManagedRecordType.mRecordTunnel:
                return 48;
            case ManagedRecord.ManagedRecordType.mRecordVLAN:
                // Cases are not in index order; 47 comes after 48 here, so check the whole switch
                // before reusing a number.
                return 47;
            case ManagedRecord.ManagedRecordType.mRecordIPSecPolicy:
                return 50;
            case ManagedRecord.ManagedRecordType.mRecordWirelessLAN:
                return 38;
            case ManagedRecord.ManagedRecordType.mRecordUserRestrictions:
                return 46;
            case ManagedRecord.ManagedRecordType.mRecordAutoAttendant:
            // Stacked case labels: mRecordAutoAttendant and mRecordAutoAttAction share index 51.
            case ManagedRecord.ManagedRecordType.mRecordAutoAttAction:
                return 51;
            case ManagedRecord.ManagedRecordType.mRecordAuthorizationCode:
                return 57;
            case ManagedRecord.ManagedRecordType.mRecordARS:
                // Same value as the mRecordLCR case above, so 26 maps back to either type.
                return 26;
            case ManagedRecord.ManagedRecordType.mRecordLRQSettings:
                return 58;
            case ManagedRecord.ManagedRecordType.mRecordLicencePLDS:
                return 59;
            case ManagedRecord.ManagedRecordType.mRecordLocation:
                return 60;
            case ManagedRecord.ManagedRecordType.mRecordOperator:
                return 27;
            case ManagedRecord.ManagedRecordType.mRecordBootp:
                return 25;
        }

        // Fallback for any type with no case above, so no input throws here; a new enum member
        // gets 0 until a case is added for it.
        return 0;
    }
}
