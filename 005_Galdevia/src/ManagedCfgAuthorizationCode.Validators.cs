using System.Runtime.InteropServices;

public partial class ManagedCfgAuthorizationCode
{
    private static readonly unsafe char* Version32 = (char*)Marshal.StringToHGlobalUni("3.2");
    private static readonly unsafe char* CodeNotNumeric = (char*)Marshal.StringToHGlobalUni("AuthCodeNotNumericMessage");

    /// <summary>
    /// From 3.2 an authorization code is digits only.
    /// </summary>
    public class AuthorizationCodeErrStrValidator3v2 : StringValidatorBase
    {
        public unsafe AuthorizationCodeErrStrValidator3v2() : base(@"^[0-9]*$", CodeNotNumeric, Version32, ValidationErrorType.Error) { }
    }

    // The fields below are checked by Validate itself from 3.2; the validator only lets the field
    // through SkipFieldValidation.

    public class AuthorizationCodeValidator3v2 : ValidatorBase
    {
        public unsafe AuthorizationCodeValidator3v2() : base(Version32, ValidationErrorType.Information) { }
    }

    public class user_restrictions_groupValidator3v2 : ValidatorBase
    {
        public unsafe user_restrictions_groupValidator3v2() : base(Version32, ValidationErrorType.Information) { }
    }

    public class user_nameValidator3v2 : ValidatorBase
    {
        public unsafe user_nameValidator3v2() : base(Version32, ValidationErrorType.Information) { }
    }

    /// <summary>
    /// When set, a code may name both a user and a user rights group, and needs neither.
    /// </summary>
    public bool RapidResponseForCala { get; set; }

    /// <summary>
    /// The mailbox a display text names, the reverse of the mailbox getters: this code, or the
    /// name of the user, hunt group or remote user shown so, else the text itself.
    /// </summary>
    private unsafe string MailBoxKey(string text)
    {
        if (text.Length == 0)
            return "";
        if (text == ToString())
            return new string(_auth->AuthorizationCode);
        ManagedCfgUser user = _systemdata.GetUserRecordByString(text);
        if (user != null)
            return user.Name;
        foreach (ManagedCfgHuntGroup group in _systemdata.HuntGroups())
        {
            if (group.ToString() == text)
                return group.Name;
        }
        ManagedRemoteUser remUser = _systemdata.GetRemoteUserRecordByString(text);
        if (remUser != null)
            return remUser.Name;
        return text;
    }
}
