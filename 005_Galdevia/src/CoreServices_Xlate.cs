/*
 * Wraps each of many configuration enums in a small class derived from GenericEnumClass<T>, where
 * T is the wrapped enum, and adds one standalone wrapper, ManagedUserPackage, that does not use
 * that base. In the generic wrappers, Translate turns a raw integer into a boxed value of T by a
 * plain cast. Translate2 builds a fresh wrapper of the same class and passes the value to the base
 * class's SetValue, either as an int or, in most classes, as a T. ManagedUserPackage instead keeps
 * its UserPackage in a field and turns it into localised text through ValidationHelpers. It parses
 * text back by enum name first and by localised name second.
 */
using System;

/// <summary>
/// Wrapper for MTCFMethod; its three members set the pattern that the wrappers below repeat, each
/// with its own enum in place of MTCFMethod.
/// </summary>
public class ManagedTCFMethod : GenericEnumClass<MTCFMethod>
{
    public override object Translate(int value)
    {
        // The cast does not check the number against the declared members, so an int with no named
        // member still comes back as a boxed MTCFMethod holding that number; for example, 99
        // becomes (MTCFMethod)99.
        return (MTCFMethod)value;
    }

    public override object Translate2(int value)
    {
        // A new instance is made on each call instead of changing this one, so the wrapper
        // returned is a separate object from the one Translate2 was called on.
        ManagedTCFMethod mtype = new ManagedTCFMethod();
        mtype.SetValue(value);
        return mtype;
    }

    /// <summary>
    /// Overload for callers that already hold an MTCFMethod; it is declared virtual rather than
    /// override, so this signature starts in this class.
    /// </summary>
    public virtual object Translate2(MTCFMethod value)
    {
        ManagedTCFMethod mtype = new ManagedTCFMethod();
        // SetValue receives the enum itself here, where the int overload above passes the raw
        // number; how each form is stored is decided by SetValue.
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for MFaxTransport, with the same cast-based Translate and the two Translate2 overloads.
/// </summary>
public class ManagedFaxTransport : GenericEnumClass<MFaxTransport>
{
    public override object Translate(int value)
    {
        // An int outside the declared MFaxTransport members is not rejected and comes back as that
        // number typed as MFaxTransport.
        return (MFaxTransport)value;
    }

    public override object Translate2(int value)
    {
        ManagedFaxTransport mtype = new ManagedFaxTransport();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(MFaxTransport value)
    {
        ManagedFaxTransport mtype = new ManagedFaxTransport();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for ModemCDLevels; both Translate2 forms return a new ManagedModemCDLevels.
/// </summary>
public class ManagedModemCDLevels : GenericEnumClass<ModemCDLevels>
{
    public override object Translate(int value)
    {
        return (ModemCDLevels)value;
    }

    public override object Translate2(int value)
    {
        ManagedModemCDLevels mtype = new ManagedModemCDLevels();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(ModemCDLevels value)
    {
        ManagedModemCDLevels mtype = new ManagedModemCDLevels();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Unlike its neighbours, this wrapper has only the int form of Translate2, so a caller holding an
/// NLPCNCeiling must cast it to int before calling it.
/// </summary>
public class ManagedComfortNoiseCeiling : GenericEnumClass<NLPCNCeiling>
{
    public override object Translate(int value)
    {
        return (NLPCNCeiling)value;
    }

    public override object Translate2(int value)
    {
        ManagedComfortNoiseCeiling mtype = new ManagedComfortNoiseCeiling();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for MVMSSchedule, following the same three-member shape.
/// </summary>
public class ManagedVMSSchedule : GenericEnumClass<MVMSSchedule>
{
    public override object Translate(int value)
    {
        return (MVMSSchedule)value;
    }

    public override object Translate2(int value)
    {
        ManagedVMSSchedule mtype = new ManagedVMSSchedule();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(MVMSSchedule value)
    {
        ManagedVMSSchedule mtype = new ManagedVMSSchedule();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for MBackupProgramming; Translate returns a boxed enum, while Translate2 returns a
/// wrapper object.
/// </summary>
public class ManagedBackupProgramming : GenericEnumClass<MBackupProgramming>
{
    public override object Translate(int value)
    {
        return (MBackupProgramming)value;
    }

    public override object Translate2(int value)
    {
        ManagedBackupProgramming mtype = new ManagedBackupProgramming();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(MBackupProgramming value)
    {
        ManagedBackupProgramming mtype = new ManagedBackupProgramming();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for MTollCallPrefix; the value is an enum, not prefix text, and it is converted only by
/// casting.
/// </summary>
public class ManagedTollCallPrefix : GenericEnumClass<MTollCallPrefix>
{
    public override object Translate(int value)
    {
        return (MTollCallPrefix)value;
    }

    public override object Translate2(int value)
    {
        ManagedTollCallPrefix mtype = new ManagedTollCallPrefix();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(MTollCallPrefix value)
    {
        ManagedTollCallPrefix mtype = new ManagedTollCallPrefix();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for MRelayMode with the usual Translate and two Translate2 overloads.
/// </summary>
public class ManagedRelayMode : GenericEnumClass<MRelayMode>
{
    public override object Translate(int value)
    {
        return (MRelayMode)value;
    }

    public override object Translate2(int value)
    {
        ManagedRelayMode mtype = new ManagedRelayMode();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(MRelayMode value)
    {
        ManagedRelayMode mtype = new ManagedRelayMode();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for MSystemMode; each Translate2 call yields its own new ManagedSystemMode.
/// </summary>
public class ManagedSystemMode : GenericEnumClass<MSystemMode>
{
    public override object Translate(int value)
    {
        return (MSystemMode)value;
    }

    public override object Translate2(int value)
    {
        ManagedSystemMode mtype = new ManagedSystemMode();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(MSystemMode value)
    {
        ManagedSystemMode mtype = new ManagedSystemMode();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Standalone wrapper for UserPackage that cannot be changed from outside: Type only reads the
/// value, and each parsing method returns another instance instead of altering this one.
/// </summary>
public class ManagedUserPackage
{
    /// <summary>
    /// The only state of the class; a constructor sets it once, and no shown member writes it
    /// again.
    /// </summary>
    private UserPackage _mType;

    // We have two constructors here - I want to use the same name for these and one takes the IPOSC type as an argument
    // and one takes the Managed Type as an argument.  This cant be done in C# (well, I believe it can but it looks clunky.
    // Therefore (for the moment) this is justified to use the same class rather than implement a static wrapper class.

    /// <summary>
    /// Constructor that takes an IPOSC type
    /// </summary>
    public ManagedUserPackage(CfgUser.UserPackage type)
    {
        // An explicit cast between two enum types keeps the underlying number, so this conversion
        // depends on CfgUser.UserPackage and UserPackage using the same numbers, not the same
        // names.
        _mType = (UserPackage)type;
    }

    /// <summary>
    /// Constructor that takes a Managed type
    /// </summary>
    public ManagedUserPackage(UserPackage mType)
    {
        _mType = mType;
    }

    /// <summary>
    /// This is an instance method, but it reads its own value only for the fallback: text that
    /// matches neither an enum name nor a localised name yields a new wrapper with this instance's
    /// package.
    /// </summary>
    public  ManagedUserPackage FromString(string value)
    {
        // check enum first
        if (Enum.IsDefined(typeof(UserPackage), value))
        {
            return new ManagedUserPackage((UserPackage)Enum.Parse(typeof(UserPackage), value));
        }

        // if not, search localised
        object[] values = UserPackages();
        for (int i = 0; i < values.Length; ++i)
        {
            ManagedUserPackage val = (ManagedUserPackage)values[i];
            // The comparison goes through ToString, which localises each candidate, and string ==
            // is an ordinal, case-sensitive match.
            if (val.ToString() == value)
            {
                return val;
            }
        }
        // A new object is returned rather than this, so the result is never the same reference as
        // the instance it was called on.
        return new ManagedUserPackage(_mType);
    }

    public ManagedUserPackage FromEnumString(string value)
    {
       // Unlike FromString, there is no localised search or fallback: Enum.Parse throws
       // ArgumentException for text it cannot match and ArgumentNullException for null, and it
       // accepts numeric text, so "7" gives UserPackage 7 even if no member has that value.
       return new ManagedUserPackage((UserPackage)Enum.Parse(typeof(UserPackage), value));
    }

    public override string ToString()
    {
        // Gives the localised text for the held value; the second stage of FromString uses this
        // same method to map text back to a value.
        return GetUserPackageAsString(_mType);
    }

    public override bool Equals(object rhs)
    {
        // Because the types must match exactly, an instance of a subclass never equals a
        // ManagedUserPackage; otherwise only _mType counts, so two separate wrappers built from
        // the same UserPackage are equal.
        if ((rhs != null) && (rhs.GetType() == typeof(ManagedUserPackage)) && (_mType == (rhs as ManagedUserPackage)._mType))
        {
            return true;
        }
        return false;
    }

    /**
        Namespace to Managed Mapping functions
        */
    public UserPackage Type
    {
        // Read-only access to the wrapped enum for code that needs the raw value rather than its
        // text.
        get { return _mType; }
    }

    public static string GetUserPackageAsString(UserPackage type)
    {
        // The declared member name from Enum.GetName is the key for the localised lookup; for a
        // number with no member, GetName returns null, and the helper gets that null.
        return ValidationHelpers.GetLocalisedString(Enum.GetName(typeof(UserPackage), type));
    }

    public static object[] UserPackages()
    {
        // Enum.GetValues returns the members sorted by their underlying values, so this list
        // follows numeric order rather than declaration order.
        Array array = Enum.GetValues(typeof(UserPackage));
        object[] mTypes = new object[array.Length];
        for (int i = 0; i < array.Length; i++)
        {
            // Each element is stored as object, so callers such as FromString must cast it back to
            // ManagedUserPackage.
            mTypes[i] = new ManagedUserPackage((UserPackage)array.GetValue(i));
        }

        return mTypes;
    }

}
/// <summary>
/// Wrapper for MMenuPromptType, back on the GenericEnumClass pattern used before
/// ManagedUserPackage.
/// </summary>
public class ManagedMenuPromptType : GenericEnumClass<MMenuPromptType>
{
    public override object Translate(int value)
    {
        return (MMenuPromptType)value;
    }

    public override object Translate2(int value)
    {
        ManagedMenuPromptType mtype = new ManagedMenuPromptType();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(MMenuPromptType value)
    {
        ManagedMenuPromptType mtype = new ManagedMenuPromptType();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for MTimeSource; Translate does no range check on the incoming int.
/// </summary>
public class ManagedTimeSource : GenericEnumClass<MTimeSource>
{
    public override object Translate(int value)
    {
        return (MTimeSource)value;
    }

    public override object Translate2(int value)
    {
        ManagedTimeSource mtype = new ManagedTimeSource();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(MTimeSource value)
    {
        ManagedTimeSource mtype = new ManagedTimeSource();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for MADMMExtnType following the usual shape.
/// </summary>
public class ManagedADMMExtnType : GenericEnumClass<MADMMExtnType>
{
    public override object Translate(int value)
    {
        return (MADMMExtnType)value;
    }

    public override object Translate2(int value)
    {
        ManagedADMMExtnType mtype = new ManagedADMMExtnType();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(MADMMExtnType value)
    {
        ManagedADMMExtnType mtype = new ManagedADMMExtnType();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for MADMMSubscription; the enum overload of Translate2 saves callers from casting to
/// int.
/// </summary>
public class ManagedADMMSubscription : GenericEnumClass<MADMMSubscription>
{
    public override object Translate(int value)
    {
        return (MADMMSubscription)value;
    }

    public override object Translate2(int value)
    {
        ManagedADMMSubscription mtype = new ManagedADMMSubscription();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(MADMMSubscription value)
    {
        ManagedADMMSubscription mtype = new ManagedADMMSubscription();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for OperatingMode, with both Translate2 forms building a new ManagedOperatingMode.
/// </summary>
public class ManagedOperatingMode : GenericEnumClass<OperatingMode>
{
    public override object Translate(int value)
    {
        return (OperatingMode)value;
    }

    public override object Translate2(int value)
    {
        ManagedOperatingMode mtype = new ManagedOperatingMode();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(OperatingMode value)
    {
        ManagedOperatingMode mtype = new ManagedOperatingMode();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for BranchLicMode; the class name spells the enum's name out differently, but the enum
/// is BranchLicMode.
/// </summary>
public class ManagedBranchLicenceMode : GenericEnumClass<BranchLicMode>
{
    public override object Translate(int value)
    {
        return (BranchLicMode)value;
    }

    public override object Translate2(int value)
    {
        ManagedBranchLicenceMode mtype = new ManagedBranchLicenceMode();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(BranchLicMode value)
    {
        ManagedBranchLicenceMode mtype = new ManagedBranchLicenceMode();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for CACCallQuality with the cast-based Translate.
/// </summary>
public class ManagedCACCallQuality : GenericEnumClass<CACCallQuality>
{
    public override object Translate(int value)
    {
        // As in the other wrappers, a number with no CACCallQuality member passes through
        // unchanged as that enum type.
        return (CACCallQuality)value;
    }

    public override object Translate2(int value)
    {
        ManagedCACCallQuality mtype = new ManagedCACCallQuality();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(CACCallQuality value)
    {
        ManagedCACCallQuality mtype = new ManagedCACCallQuality();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for CACMediaLimit; the values are enum members converted by cast, not numeric limits
/// computed here.
/// </summary>
public class ManagedCACMediaLimit : GenericEnumClass<CACMediaLimit>
{
    public override object Translate(int value)
    {
        return (CACMediaLimit)value;
    }

    public override object Translate2(int value)
    {
        ManagedCACMediaLimit mtype = new ManagedCACMediaLimit();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(CACMediaLimit value)
    {
        ManagedCACMediaLimit mtype = new ManagedCACMediaLimit();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for OutDialerModeType; the class name ends in TypeId, while the enum ends in Type.
/// </summary>
public class ManagedOutDialerModeTypeId : GenericEnumClass<OutDialerModeType>
{
    public override object Translate(int value)
    {
        return (OutDialerModeType)value;
    }

    public override object Translate2(int value)
    {
        ManagedOutDialerModeTypeId mtype = new ManagedOutDialerModeTypeId();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(OutDialerModeType value)
    {
        ManagedOutDialerModeTypeId mtype = new ManagedOutDialerModeTypeId();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for DialModeType with the usual three members.
/// </summary>
public class ManagedDialModeTypeId : GenericEnumClass<DialModeType>
{
    public override object Translate(int value)
    {
        return (DialModeType)value;
    }

    public override object Translate2(int value)
    {
        ManagedDialModeTypeId mtype = new ManagedDialModeTypeId();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(DialModeType value)
    {
        ManagedDialModeTypeId mtype = new ManagedDialModeTypeId();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for RecordModeType; Translate2 never reuses the current instance.
/// </summary>
public class ManagedRecordModeTypeId : GenericEnumClass<RecordModeType>
{
    public override object Translate(int value)
    {
        return (RecordModeType)value;
    }

    public override object Translate2(int value)
    {
        ManagedRecordModeTypeId mtype = new ManagedRecordModeTypeId();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(RecordModeType value)
    {
        ManagedRecordModeTypeId mtype = new ManagedRecordModeTypeId();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for RecordManualControlsType following the same pattern.
/// </summary>
public class ManagedRecordManualControlsTypeId : GenericEnumClass<RecordManualControlsType>
{
    public override object Translate(int value)
    {
        return (RecordManualControlsType)value;
    }

    public override object Translate2(int value)
    {
        ManagedRecordManualControlsTypeId mtype = new ManagedRecordManualControlsTypeId();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(RecordManualControlsType value)
    {
        ManagedRecordManualControlsTypeId mtype = new ManagedRecordManualControlsTypeId();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for HoldMusicModeType; Translate boxes the cast value as object.
/// </summary>
public class ManagedHoldMusicModeTypeId : GenericEnumClass<HoldMusicModeType>
{
    public override object Translate(int value)
    {
        return (HoldMusicModeType)value;
    }

    public override object Translate2(int value)
    {
        ManagedHoldMusicModeTypeId mtype = new ManagedHoldMusicModeTypeId();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(HoldMusicModeType value)
    {
        ManagedHoldMusicModeTypeId mtype = new ManagedHoldMusicModeTypeId();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for HTTPRedirectionType; no redirection logic lives here, only conversion between int,
/// enum and wrapper.
/// </summary>
public class ManagedHTTPRedirectionType : GenericEnumClass<HTTPRedirectionType>
{
    public override object Translate(int value)
    {
        return (HTTPRedirectionType)value;
    }

    public override object Translate2(int value)
    {
        ManagedHTTPRedirectionType mtype = new ManagedHTTPRedirectionType();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(HTTPRedirectionType value)
    {
        ManagedHTTPRedirectionType mtype = new ManagedHTTPRedirectionType();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for TUIColumnViewType; the class name drops the TUI part of the enum name.
/// </summary>
public class ManagedColumnViewTypeId : GenericEnumClass<TUIColumnViewType>
{
    public override object Translate(int value)
    {
        return (TUIColumnViewType)value;
    }

    public override object Translate2(int value)
    {
        ManagedColumnViewTypeId mtype = new ManagedColumnViewTypeId();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(TUIColumnViewType value)
    {
        ManagedColumnViewTypeId mtype = new ManagedColumnViewTypeId();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for TUIQTPanelLinesType with the usual Translate and Translate2 overloads.
/// </summary>
public class ManagedQTPanelLinesTypeId : GenericEnumClass<TUIQTPanelLinesType>
{
    public override object Translate(int value)
    {
        return (TUIQTPanelLinesType)value;
    }

    public override object Translate2(int value)
    {
        ManagedQTPanelLinesTypeId mtype = new ManagedQTPanelLinesTypeId();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(TUIQTPanelLinesType value)
    {
        ManagedQTPanelLinesTypeId mtype = new ManagedQTPanelLinesTypeId();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for TUIDisplayTimeType; the values are enum members, not time spans.
/// </summary>
public class ManagedDisplayTimeTypeId : GenericEnumClass<TUIDisplayTimeType>
{
    public override object Translate(int value)
    {
        return (TUIDisplayTimeType)value;
    }

    public override object Translate2(int value)
    {
        ManagedDisplayTimeTypeId mtype = new ManagedDisplayTimeTypeId();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(TUIDisplayTimeType value)
    {
        ManagedDisplayTimeTypeId mtype = new ManagedDisplayTimeTypeId();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for TUIFeaturesMenixdeFensType, named as it stands, with the same three members.
/// </summary>
public class ManagedFeaturesMenixdeFensTypeId : GenericEnumClass<TUIFeaturesMenixdeFensType>
{
    public override object Translate(int value)
    {
        return (TUIFeaturesMenixdeFensType)value;
    }

    public override object Translate2(int value)
    {
        ManagedFeaturesMenixdeFensTypeId mtype = new ManagedFeaturesMenixdeFensTypeId();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(TUIFeaturesMenixdeFensType value)
    {
        ManagedFeaturesMenixdeFensTypeId mtype = new ManagedFeaturesMenixdeFensTypeId();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for EnhancedRingToneType; both Translate2 forms create a new
/// ManagedEnhancedRingToneTypeId.
/// </summary>
public class ManagedEnhancedRingToneTypeId : GenericEnumClass<EnhancedRingToneType>
{
    public override object Translate(int value)
    {
        return (EnhancedRingToneType)value;
    }

    public override object Translate2(int value)
    {
        ManagedEnhancedRingToneTypeId mtype = new ManagedEnhancedRingToneTypeId();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(EnhancedRingToneType value)
    {
        ManagedEnhancedRingToneTypeId mtype = new ManagedEnhancedRingToneTypeId();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for DefaultRingToneType, built the same way as the enhanced ring tone wrapper above.
/// </summary>
public class ManagedDefaultRingToneTypeId : GenericEnumClass<DefaultRingToneType>
{
    public override object Translate(int value)
    {
        return (DefaultRingToneType)value;
    }

    public override object Translate2(int value)
    {
        ManagedDefaultRingToneTypeId mtype = new ManagedDefaultRingToneTypeId();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(DefaultRingToneType value)
    {
        ManagedDefaultRingToneTypeId mtype = new ManagedDefaultRingToneTypeId();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for SMManualFailbackType; the class name ends in Id rather than TypeId.
/// </summary>
public class ManagedSMManualFailbackId : GenericEnumClass<SMManualFailbackType>
{
    public override object Translate(int value)
    {
        return (SMManualFailbackType)value;
    }

    public override object Translate2(int value)
    {
        ManagedSMManualFailbackId mtype = new ManagedSMManualFailbackId();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(SMManualFailbackType value)
    {
        ManagedSMManualFailbackId mtype = new ManagedSMManualFailbackId();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for PhoneFailbackType, although the class name says Mode.
/// </summary>
public class ManagedPhoneFailbackMode : GenericEnumClass<PhoneFailbackType>
{
    public override object Translate(int value)
    {
        return (PhoneFailbackType)value;
    }

    public override object Translate2(int value)
    {
        ManagedPhoneFailbackMode mtype = new ManagedPhoneFailbackMode();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(PhoneFailbackType value)
    {
        ManagedPhoneFailbackMode mtype = new ManagedPhoneFailbackMode();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for HuntGroupProfile, where the class and enum share the base name.
/// </summary>
public class ManagedHuntGroupProfile : GenericEnumClass<HuntGroupProfile>
{
    public override object Translate(int value)
    {
        return (HuntGroupProfile)value;
    }

    public override object Translate2(int value)
    {
        ManagedHuntGroupProfile mtype = new ManagedHuntGroupProfile();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(HuntGroupProfile value)
    {
        ManagedHuntGroupProfile mtype = new ManagedHuntGroupProfile();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for SysLogTransport; conversion only, with no transport handling.
/// </summary>
public class ManagedSysLogTransport : GenericEnumClass<SysLogTransport>
{
    public override object Translate(int value)
    {
        return (SysLogTransport)value;
    }

    public override object Translate2(int value)
    {
        ManagedSysLogTransport mtype = new ManagedSysLogTransport();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(SysLogTransport value)
    {
        ManagedSysLogTransport mtype = new ManagedSysLogTransport();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for SysLogFormat with the usual cast and factory methods.
/// </summary>
public class ManagedSysLogFormat : GenericEnumClass<SysLogFormat>
{
    public override object Translate(int value)
    {
        return (SysLogFormat)value;
    }

    public override object Translate2(int value)
    {
        ManagedSysLogFormat mtype = new ManagedSysLogFormat();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(SysLogFormat value)
    {
        ManagedSysLogFormat mtype = new ManagedSysLogFormat();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for CACCongestionActionId; here the enum name carries the Id suffix and the class name
/// does not.
/// </summary>
public class ManagedCACCongestionAction : GenericEnumClass<CACCongestionActionId>
{
    public override object Translate(int value)
    {
        return (CACCongestionActionId)value;
    }

    public override object Translate2(int value)
    {
        ManagedCACCongestionAction mtype = new ManagedCACCongestionAction();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(CACCongestionActionId value)
    {
        ManagedCACCongestionAction mtype = new ManagedCACCongestionAction();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for SysMOHSource, following the shared pattern.
/// </summary>
public class ManagedSysMOHSource : GenericEnumClass<SysMOHSource>
{
    public override object Translate(int value)
    {
        return (SysMOHSource)value;
    }

    public override object Translate2(int value)
    {
        ManagedSysMOHSource mtype = new ManagedSysMOHSource();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(SysMOHSource value)
    {
        ManagedSysMOHSource mtype = new ManagedSysMOHSource();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for ConnPreservation; Translate2(ConnPreservation) hands the enum itself to SetValue.
/// </summary>
public class ManagedConnPreservation : GenericEnumClass<ConnPreservation>
{
    public override object Translate(int value)
    {
        return (ConnPreservation)value;
    }

    public override object Translate2(int value)
    {
        ManagedConnPreservation mtype = new ManagedConnPreservation();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(ConnPreservation value)
    {
        ManagedConnPreservation mtype = new ManagedConnPreservation();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for TrapFormat with the same three members.
/// </summary>
public class ManagedTrapFormat : GenericEnumClass<TrapFormat>
{
    public override object Translate(int value)
    {
        return (TrapFormat)value;
    }

    public override object Translate2(int value)
    {
        ManagedTrapFormat mtype = new ManagedTrapFormat();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(TrapFormat value)
    {
        ManagedTrapFormat mtype = new ManagedTrapFormat();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for ParknPageType, named as it stands.
/// </summary>
public class ManagedParknPageType : GenericEnumClass<ParknPageType>
{
    public override object Translate(int value)
    {
        return (ParknPageType)value;
    }

    public override object Translate2(int value)
    {
        ManagedParknPageType mtype = new ManagedParknPageType();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(ParknPageType value)
    {
        ManagedParknPageType mtype = new ManagedParknPageType();
        mtype.SetValue(value);
        return mtype;
    }
}
/// <summary>
/// Wrapper for SysTrapSeverity; like the other wrappers, Translate accepts any int, including
/// numbers outside the declared severities.
/// </summary>
public class ManagedSysTrapSeverity : GenericEnumClass<SysTrapSeverity>
{
    public override object Translate(int value)
    {
        // For example, if SysTrapSeverity declares no member for -1, Translate(-1) still returns
        // (SysTrapSeverity)(-1) boxed as object.
        return (SysTrapSeverity)value;
    }

    public override object Translate2(int value)
    {
        ManagedSysTrapSeverity mtype = new ManagedSysTrapSeverity();
        mtype.SetValue(value);
        return mtype;
    }

    public virtual object Translate2(SysTrapSeverity value)
    {
        ManagedSysTrapSeverity mtype = new ManagedSysTrapSeverity();
        mtype.SetValue(value);
        return mtype;
    }
}
