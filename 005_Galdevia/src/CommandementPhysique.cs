/// <summary>
/// Wraps a series of enumerations, each in a subclass of GenericEnumClass that converts between raw
/// integers, enum values and wrapper objects. In each class Translate casts an int to the enum and
/// returns it boxed as object. Translate2 builds a fresh wrapper of the same class and hands the
/// value to the inherited SetValue. Every class except LicenceSourceInfo also adds a Translate2
/// overload that takes the enum itself. No method reads or changes the instance it is called on, so
/// any instance, even a freshly constructed one, can serve as a factory.
/// </summary>
public class ManagedAgentMode : GenericEnumClass<AgentMode>
{
    /// <summary>
    /// The cast checks nothing: Translate(7) returns an AgentMode holding 7 even when no member has
    /// that number, and no exception is raised.
    /// </summary>
    public override object Translate(int value) {
        return (AgentMode) value;
    }

    public override object Translate2(int value) {
        // Each call builds a new wrapper for the caller; the instance the method is called on is
        // not used and keeps whatever value it had.
        ManagedAgentMode result = new ManagedAgentMode();
        result.SetValue(value);
        return result;
    }

    /// <summary>
    /// Marked virtual, not override, so it sits beside the inherited int form as an overload.
    /// Through a variable typed ManagedAgentMode, a constant 0 binds here, because C# prefers an
    /// applicable method declared in the more derived class. Any other int argument reaches the int
    /// override.
    /// </summary>
    public virtual object Translate2(AgentMode value) {
        ManagedAgentMode result = new ManagedAgentMode();
        result.SetValue(value);
        return result;
    }
}

public class ManagedContactCenterType : GenericEnumClass<ContactCenterType>
{
    public override object Translate(int value) {
        // The value comes back boxed as object, so a caller casts it to ContactCenterType to use
        // it as the enum.
        return (ContactCenterType) value;
    }

    public override object Translate2(int value) {
        // Returns object rather than ManagedContactCenterType because an override must keep the
        // base signature, so callers cast the result to reach the wrapper's members.
        ManagedContactCenterType result = new ManagedContactCenterType();
        result.SetValue(value);
        return result;
    }

    /// <summary>
    /// Calls with a ContactCenterType argument land here, since an enum value has no implicit
    /// conversion to int.
    /// </summary>
    public virtual object Translate2(ContactCenterType value) {
        ManagedContactCenterType result = new ManagedContactCenterType();
        result.SetValue(value);
        return result;
    }
}

public class ManagedSipPEarlyMediaSuppType : GenericEnumClass<SipPEarlyMediaSupp>
{
    /// <summary>
    /// Translate and Translate2 differ only in what they return: Translate(2) gives the bare value
    /// (SipPEarlyMediaSupp)2, while Translate2(2) gives a new wrapper that was passed 2 through
    /// SetValue.
    /// </summary>
    public override object Translate(int value) {
        return (SipPEarlyMediaSupp) value;
    }

    public override object Translate2(int value) {
        ManagedSipPEarlyMediaSuppType result = new ManagedSipPEarlyMediaSuppType();
        result.SetValue(value);
        return result;
    }

    public virtual object Translate2(SipPEarlyMediaSupp value) {
        ManagedSipPEarlyMediaSuppType result = new ManagedSipPEarlyMediaSuppType();
        result.SetValue(value);
        return result;
    }
}

public class ManagedFallbackAsRemoteWorkerType : GenericEnumClass<FallbackAsRemoteWorker>
{
    public override object Translate(int value) {
        // As in every class here, the cast needs no instance data, so the method behaves the same
        // on any instance.
        return (FallbackAsRemoteWorker) value;
    }

    public override object Translate2(int value) {
        ManagedFallbackAsRemoteWorkerType result = new ManagedFallbackAsRemoteWorkerType();
        result.SetValue(value);
        return result;
    }

    public virtual object Translate2(FallbackAsRemoteWorker value) {
        ManagedFallbackAsRemoteWorkerType result = new ManagedFallbackAsRemoteWorkerType();
        result.SetValue(value);
        return result;
    }
}

public class ManagedAdvertiseMyStateToCallerSetting : GenericEnumClass<AdvertiseMyStateToCallerSetting>
{
    public override object Translate(int value) {
        return (AdvertiseMyStateToCallerSetting) value;
    }

    public override object Translate2(int value) {
        ManagedAdvertiseMyStateToCallerSetting result = new ManagedAdvertiseMyStateToCallerSetting();
        result.SetValue(value);
        return result;
    }

    /// <summary>
    /// Here SetValue receives the enum value itself, whereas the override above passes it the raw
    /// int.
    /// </summary>
    public virtual object Translate2(AdvertiseMyStateToCallerSetting value) {
        ManagedAdvertiseMyStateToCallerSetting result = new ManagedAdvertiseMyStateToCallerSetting();
        result.SetValue(value);
        return result;
    }
}

public class ManagedIdentityHeader : GenericEnumClass<HeaderIdent>
{
    public override object Translate(int value) {
        return (HeaderIdent) value;
    }

    public override object Translate2(int value) {
        ManagedIdentityHeader result = new ManagedIdentityHeader();
        result.SetValue(value);
        return result;
    }

    public virtual object Translate2(HeaderIdent value) {
        ManagedIdentityHeader result = new ManagedIdentityHeader();
        result.SetValue(value);
        return result;
    }
}

public class ManagedTimeProfileStatesInfo : GenericEnumClass<TimeProfileStates>
{
    public override object Translate(int value) {
        return (TimeProfileStates) value;
    }

    public override object Translate2(int value) {
        // A new ManagedTimeProfileStatesInfo is made on each call, so two calls with the same
        // number give two distinct objects, and object.ReferenceEquals on them is false.
        ManagedTimeProfileStatesInfo result = new ManagedTimeProfileStatesInfo();
        result.SetValue(value);
        return result;
    }

    public virtual object Translate2(TimeProfileStates value) {
        ManagedTimeProfileStatesInfo result = new ManagedTimeProfileStatesInfo();
        result.SetValue(value);
        return result;
    }
}

/// <summary>
/// Unlike the other classes, this one has no Translate2 taking the enum, so a LicenceSource value
/// reaches Translate2 only after a cast to int.
/// </summary>
public class LicenceSourceInfo : GenericEnumClass<LicenceSource>
{
    public override object Translate(int value) {
        return (LicenceSource) value;
    }

    public override object Translate2(int value) {
        LicenceSourceInfo result = new LicenceSourceInfo();
        result.SetValue(value);

        return result;
    }
}

public class ManagedLicenceServerType : GenericEnumClass<LicenceServerTypeEnum>
{
    public override object Translate(int value) {
        return (LicenceServerTypeEnum) value;
    }

    /// <summary>
    /// This overload is listed before the int override here; declaration order has no bearing on
    /// which overload a call picks.
    /// </summary>
    public virtual object Translate2(LicenceServerTypeEnum value) {
        ManagedLicenceServerType result = new ManagedLicenceServerType();
        result.SetValue(value);

        return result;
    }

    public override object Translate2(int value) {
        ManagedLicenceServerType result = new ManagedLicenceServerType();
        result.SetValue(value);

        return result;
    }
}

    /// <summary>
    /// Wrapper Class over H323ClientsTlsConnection_Enum
    /// </summary>
    public class ManagedH323ClientsTlsConnection : GenericEnumClass< H323ClientsTlsConnection_Enum>
    {
        public override object Translate(int value) {
            return (H323ClientsTlsConnection_Enum) value;
        }

        public override object Translate2(int value) {
            ManagedH323ClientsTlsConnection result = new ManagedH323ClientsTlsConnection();
            result.SetValue(value);
            return result;
        }

        /// <summary>
        /// Together with the override above, a ManagedH323ClientsTlsConnection can be built from
        /// either a number or an enum value, and both paths end in SetValue.
        /// </summary>
        public virtual object Translate2(H323ClientsTlsConnection_Enum value) {
            ManagedH323ClientsTlsConnection result = new ManagedH323ClientsTlsConnection();
            result.SetValue(value);
            return result;
        }
    }

    /// <summary>
    /// Wrapper Class over TrapProtocol
    /// </summary>
    public class ManagedTrapProtocol : GenericEnumClass<TrapProtocol>
    {
        public override object Translate(int value) {
            return (TrapProtocol) value;
        }

        public override object Translate2(int value) {
            ManagedTrapProtocol result = new ManagedTrapProtocol();
            result.SetValue(value);
            return result;
        }

        public virtual object Translate2(TrapProtocol value) {
            ManagedTrapProtocol result = new ManagedTrapProtocol();
            result.SetValue(value);
            return result;
        }
    }

    /// <summary>
    /// Wrapper Class over SNMPv3SecurityLevel
    /// </summary>
    public class ManagedSNMPv3SecurityLevel : GenericEnumClass< SNMPv3SecurityLevel>
    {
        /// <summary>
        /// Only this member returns the enum rather than a wrapper; both Translate2 forms return
        /// ManagedSNMPv3SecurityLevel objects typed as object.
        /// </summary>
        public override object Translate(int value) {
            return (SNMPv3SecurityLevel) value;
        }

        public override object Translate2(int value) {
            ManagedSNMPv3SecurityLevel result = new ManagedSNMPv3SecurityLevel();
            result.SetValue(value);
            return result;
        }

        public virtual object Translate2(SNMPv3SecurityLevel value) {
            ManagedSNMPv3SecurityLevel result = new ManagedSNMPv3SecurityLevel();
            result.SetValue(value);
            return result;
        }
    }

    /// <summary>
    /// Wrapper Class over AgentConfProtocol
    /// </summary>
    public class ManagedAgentConfProtocol : GenericEnumClass< AgentConfProtocol>
    {
        public override object Translate(int value) {
            return (AgentConfProtocol) value;
        }

        public override object Translate2(int value) {
            ManagedAgentConfProtocol result = new ManagedAgentConfProtocol();
            result.SetValue(value);
            return result;
        }

        /// <summary>
        /// Passing an AgentConfProtocol value picks this form, while plain numbers go to the
        /// override above.
        /// </summary>
        public virtual object Translate2(AgentConfProtocol value) {
            ManagedAgentConfProtocol result = new ManagedAgentConfProtocol();
            result.SetValue(value);
            return result;
        }
    }

    /// <summary>
    /// Wrapper Class over AgentConfSNMPv3SecurityLevel
    /// </summary>
    public class ManagedAgentConfSNMPv3SecurityLevel : GenericEnumClass< AgentConfSNMPv3SecurityLevel>
    {
        /// <summary>
        /// For example, Translate(0) yields the AgentConfSNMPv3SecurityLevel whose underlying value
        /// is 0, which C# also treats as the default value of any enum.
        /// </summary>
        public override object Translate(int value) {
            return (AgentConfSNMPv3SecurityLevel) value;
        }

        public override object Translate2(int value) {
            ManagedAgentConfSNMPv3SecurityLevel result = new ManagedAgentConfSNMPv3SecurityLevel();
            result.SetValue(value);
            return result;
        }

        public virtual object Translate2(AgentConfSNMPv3SecurityLevel value) {
            ManagedAgentConfSNMPv3SecurityLevel result = new ManagedAgentConfSNMPv3SecurityLevel();
            result.SetValue(value);
            return result;
        }
    }

public class ManagedUseTelephoneIdentityCert : GenericEnumClass<UseTelephoneIdentityCert>
{
    public override object Translate(int value) {
        return (UseTelephoneIdentityCert) value;
    }

    public override object Translate2(int value) {
        // Each Translate2 call allocates, so converting many numbers creates as many wrapper
        // objects.
        ManagedUseTelephoneIdentityCert result = new ManagedUseTelephoneIdentityCert();
        result.SetValue(value);
        return result;
    }

    public virtual object Translate2(UseTelephoneIdentityCert value) {
        ManagedUseTelephoneIdentityCert result = new ManagedUseTelephoneIdentityCert();
        result.SetValue(value);
        return result;
    }
}

public class ManagedSipFieldContentInfo : GenericEnumClass<SipFieldContent>
{
    public override object Translate(int value) {
        return (SipFieldContent) value;
    }

    public override object Translate2(int value) {
        ManagedSipFieldContentInfo result = new ManagedSipFieldContentInfo();
        result.SetValue(value);
        return result;
    }

    /// <summary>
    /// Always returns a new wrapper, never this instance.
    /// </summary>
    public virtual object Translate2(SipFieldContent value) {
        ManagedSipFieldContentInfo result = new ManagedSipFieldContentInfo();
        result.SetValue(value);
        return result;
    }
}

public class ManagedApplicationOnVantageId : GenericEnumClass<ApplicationOnVantageType>
{
    /// <summary>
    /// Like every Translate here, it boxes the value again on each call, so each call returns a
    /// distinct box.
    /// </summary>
    public override object Translate(int value) {
        return (ApplicationOnVantageType) value;
    }

    public override object Translate2(int value) {
        ManagedApplicationOnVantageId result = new ManagedApplicationOnVantageId();
        result.SetValue(value);
        return result;
    }

    public virtual object Translate2(ApplicationOnVantageType value) {
        ManagedApplicationOnVantageId result = new ManagedApplicationOnVantageId();
        result.SetValue(value);
        return result;
    }
}    

public class ManagedSIPUATypesInfo : GenericEnumClass<SIPUATypes>
{
    public override object Translate(int value) {
        return (SIPUATypes) value;
    }

    public override object Translate2(int value) {
        ManagedSIPUATypesInfo result = new ManagedSIPUATypesInfo();
        result.SetValue(value);
        return result;
    }

    public virtual object Translate2(SIPUATypes value) {
        ManagedSIPUATypesInfo result = new ManagedSIPUATypesInfo();
        result.SetValue(value);
        return result;
    }
}

public class ManagedEnableSettingsFileURLSyncInfo : GenericEnumClass<EnableSettingsFileURLSyncTypes>
{
    public override object Translate(int value) {
        return (EnableSettingsFileURLSyncTypes) value;
    }

    public override object Translate2(int value) {
        ManagedEnableSettingsFileURLSyncInfo result = new ManagedEnableSettingsFileURLSyncInfo();
        result.SetValue(value);
        return result;
    }

    /// <summary>
    /// This is the last of the enum-typed overloads; as with the others, being virtual lets a
    /// subclass change what this conversion builds.
    /// </summary>
    public virtual object Translate2(EnableSettingsFileURLSyncTypes value) {
        ManagedEnableSettingsFileURLSyncInfo result = new ManagedEnableSettingsFileURLSyncInfo();
        result.SetValue(value);
        return result;
    }
}
