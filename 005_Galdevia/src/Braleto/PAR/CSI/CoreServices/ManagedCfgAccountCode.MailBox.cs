using System.Runtime.InteropServices;

namespace Braleto.PAR.CSI.CoreServices
{
    public unsafe partial class ManagedCfgAccountCode
    {
        private static readonly char* Version32 = (char*)Marshal.StringToHGlobalUni("3.2");

        /// <summary>
        /// The account code is checked by Validate itself from 3.2; the validator only lets the
        /// field through SkipFieldValidation.
        /// </summary>
        private class AccountCodeValidator3v2 : ValidatorBase
        {
            public AccountCodeValidator3v2() : base(Version32, ValidationErrorType.Information) { }
        }

        /// <summary>
        /// The display name of a stored mailbox: empty stays empty, the account code itself gives
        /// this code, otherwise the user, hunt group or remote user of that name, else this code.
        /// </summary>
        private string _getAccountCodeMailBoxReference(char* mailBox, char* accountCode)
        {
            string name = new string(mailBox);
            if (name.Length == 0)
                return "";
            if (name == new string(accountCode))
                return ToString();
            ManagedCfgUser user = _systemdata.GetUserRecordByName(name);
            if (user != null)
                return user.ToString();
            ManagedCfgHuntGroup group = _systemdata.GetHuntGroupRecord(name);
            if (group != null)
                return group.ToString();
            ManagedRemoteUser remUser = _systemdata.GetRemoteUserRecord(name);
            if (remUser != null)
                return remUser.ToString();
            return ToString();
        }
    }
}
