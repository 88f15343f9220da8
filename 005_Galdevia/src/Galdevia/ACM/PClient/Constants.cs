/*
 * Holds the display texts for the line sub-types as compile-time constants, so each assembly that
 * uses them copies the values when it is built.
 */
namespace Galdevia.ACM.PClient
{
    /// <summary>
    /// Description texts of the LineSubType members.
    /// </summary>
    public static class Constants
    {
        public const string LineSubTypeETSIStr = "ETSI";
        public const string LineSubTypeT1ISDNStr = "T1ISDN";
        public const string LineSubTypeJ1Str = "J1";
        public const string LineSubTypeT1Str = "T1";
        public const string LineSubTypeQSigAStr = "Q-SigA";
        public const string LineSubTypeQSigBStr = "Q-SigB";
        public const string LineSubTypeETSIPlusStr = "ETSIPlus";
        /// <summary>
        /// Several texts differ from their member names: E1_R2 reads "E1-R2", NEW_J1 reads "New-J1"
        /// and E_NTT reads only "NTT".
        /// </summary>
        public const string LineSubTypeE1_R2Str = "E1-R2";
        public const string LineSubTypeNEW_J1Str = "New-J1";
        public const string LineSubTypeCHIStr = "CHI";
        public const string LineSubTypeS_BUSStr = "S-Bus";
        public const string LineSubTypePROPRIETARYStr = "Proprietary";
        public const string LineSubTypeWEBSOCKET_CLIENTStr = "WebSocket Client";
        public const string LineSubTypeWEBSOCKET_SERVERStr = "WebSocket Server";
        public const string LineSubTypeE_NTTStr = "NTT";
    }
}
