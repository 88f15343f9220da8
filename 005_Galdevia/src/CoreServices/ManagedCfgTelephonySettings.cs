/*
 * Builds a fixed per-locale table of busy-tone settings and converts between extension numbers and
 * display names for users and hunt groups. InitBusyToneFrequencies fills the table once, keyed by
 * short locale strings. TranslateNumber maps an extension to a name, and LookupNumber maps a name
 * back to an extension. Both lookups query the system object reached through _parent on every
 * call, check users first and hunt groups second, and return the input unchanged when nothing
 * matches. The nested classes hold public fields and have no behaviour of their own.
 */
using System.Collections;
using System.Collections.Generic;
using ToneType = CoreServices.BusyToneDetectionType;

namespace CoreServices
{
    public partial class ManagedCfgTelephonySettings : ContainedValidatedRecord
    {
        /// <summary>
        /// Lazily creates the locale-to-settings table. Each entry passes, in order: locale,
        /// detection flag, mode, first and second frequency, on width and off width. Dictionary.Add
        /// throws on a duplicate key, so every key added here must stay unique.
        /// </summary>
        private void InitBusyToneFrequencies()
        {
            // The null check makes repeated calls cheap and keeps the first table built. A table
            // assigned before this call is never replaced or extended.
            if (dicBusyToneFrequencies == null)
            {
                dicBusyToneFrequencies = new Dictionary<string, ManagedCfgBusyToneFreq>();
                // In single-tone rows both frequency slots hold the same value. For example, "ara"
                // stores 420 and 420 with on and off widths of 500 and 500.
                dicBusyToneFrequencies.Add("ara", new ManagedCfgBusyToneFreq("ara", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 420, 420, 500, 500));
                dicBusyToneFrequencies.Add("are", new ManagedCfgBusyToneFreq("are", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 400, 400, 370, 370));
                dicBusyToneFrequencies.Add("arh", new ManagedCfgBusyToneFreq("arh", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 420, 420, 370, 370));
                dicBusyToneFrequencies.Add("ark", new ManagedCfgBusyToneFreq("ark", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 420, 420, 370, 370));
                dicBusyToneFrequencies.Add("arm", new ManagedCfgBusyToneFreq("arm", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 420, 420, 370, 370));
                dicBusyToneFrequencies.Add("aro", new ManagedCfgBusyToneFreq("aro", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 420, 420, 370, 370));
                dicBusyToneFrequencies.Add("arq", new ManagedCfgBusyToneFreq("arq", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 420, 420, 370, 370));
                // The dictionary key "aru" and the stored Locale "aru_e" differ here, so a lookup
                // by key returns an object whose Locale is not the key.
                dicBusyToneFrequencies.Add("aru", new ManagedCfgBusyToneFreq("aru_e", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 420, 420, 370, 370));
                dicBusyToneFrequencies.Add("chs", new ManagedCfgBusyToneFreq("chs", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 450, 450, 350, 350));
                // In dual-tone rows the two frequency slots hold different values, here 480 and
                // 620.
                dicBusyToneFrequencies.Add("cht", new ManagedCfgBusyToneFreq("cht", true, new BusyToneDetectionTypeInfo(ToneType.DualTone), 480, 620, 500, 500));
                dicBusyToneFrequencies.Add("cus", new ManagedCfgBusyToneFreq("cus", true, new BusyToneDetectionTypeInfo(ToneType.DualTone), 480, 620, 500, 500));
                dicBusyToneFrequencies.Add("dan", new ManagedCfgBusyToneFreq("dan", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 420, 420, 450, 450));
                dicBusyToneFrequencies.Add("des", new ManagedCfgBusyToneFreq("des", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 420, 420, 500, 500));
                dicBusyToneFrequencies.Add("deu", new ManagedCfgBusyToneFreq("deu", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 440, 440, 480, 480));
                dicBusyToneFrequencies.Add("ell", new ManagedCfgBusyToneFreq("ell", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 420, 420, 300, 300));
                dicBusyToneFrequencies.Add("ena", new ManagedCfgBusyToneFreq("ena", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 420, 420, 370, 370));
                // In this row detection is off and the mode is None, but the 480/620 frequencies
                // and 500/500 widths are still stored.
                dicBusyToneFrequencies.Add("eng", new ManagedCfgBusyToneFreq("eng", false, new BusyToneDetectionTypeInfo(ToneType.None), 480, 620, 500, 500));
                dicBusyToneFrequencies.Add("ens", new ManagedCfgBusyToneFreq("ens", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 400, 400, 500, 500));
                dicBusyToneFrequencies.Add("enu", new ManagedCfgBusyToneFreq("enu", false, new BusyToneDetectionTypeInfo(ToneType.None), 480, 620, 500, 500));
                dicBusyToneFrequencies.Add("enz", new ManagedCfgBusyToneFreq("enz", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 400, 400, 500, 500));
                dicBusyToneFrequencies.Add("esl", new ManagedCfgBusyToneFreq("esl", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 400, 400, 500, 500));
                dicBusyToneFrequencies.Add("esm", new ManagedCfgBusyToneFreq("esm", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 420, 420, 500, 500));
                dicBusyToneFrequencies.Add("eso", new ManagedCfgBusyToneFreq("eso", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 420, 420, 500, 500));
                dicBusyToneFrequencies.Add("esp", new ManagedCfgBusyToneFreq("esp", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 420, 420, 200, 200));
                dicBusyToneFrequencies.Add("esr", new ManagedCfgBusyToneFreq("esr", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 420, 420, 500, 500));
                dicBusyToneFrequencies.Add("ess", new ManagedCfgBusyToneFreq("ess", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 420, 420, 500, 500));
                dicBusyToneFrequencies.Add("esv", new ManagedCfgBusyToneFreq("esv", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 420, 420, 500, 500));
                dicBusyToneFrequencies.Add("fin", new ManagedCfgBusyToneFreq("fin", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 420, 420, 300, 300));
                dicBusyToneFrequencies.Add("fra", new ManagedCfgBusyToneFreq("fra", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 420, 420, 400, 400));
                dicBusyToneFrequencies.Add("frb", new ManagedCfgBusyToneFreq("frb", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 420, 420, 500, 500));
                dicBusyToneFrequencies.Add("frc", new ManagedCfgBusyToneFreq("frc", false, new BusyToneDetectionTypeInfo(ToneType.None), 480, 620, 500, 500));
                // The flag and the mode are stored independently and never derived from each
                // other. This row has detection true with mode None, while "tty" has false with
                // DualTone.
                dicBusyToneFrequencies.Add("fro", new ManagedCfgBusyToneFreq("fro", true, new BusyToneDetectionTypeInfo(ToneType.None), 420, 420, 400, 400));
                dicBusyToneFrequencies.Add("frs", new ManagedCfgBusyToneFreq("frs", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 420, 420, 500, 500));
                dicBusyToneFrequencies.Add("hun", new ManagedCfgBusyToneFreq("hun", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 420, 420, 300, 300));
                dicBusyToneFrequencies.Add("ind", new ManagedCfgBusyToneFreq("ind", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 400, 400, 750, 750));
                dicBusyToneFrequencies.Add("isl", new ManagedCfgBusyToneFreq("isl", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 420, 420, 500, 500));
                dicBusyToneFrequencies.Add("ita", new ManagedCfgBusyToneFreq("ita", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 420, 420, 500, 500));
                dicBusyToneFrequencies.Add("its", new ManagedCfgBusyToneFreq("its", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 420, 420, 500, 500));
                dicBusyToneFrequencies.Add("jpn", new ManagedCfgBusyToneFreq("jpn", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 400, 400, 500, 500));
                dicBusyToneFrequencies.Add("jpe", new ManagedCfgBusyToneFreq("jpe", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 400, 400, 500, 500));
                dicBusyToneFrequencies.Add("kor", new ManagedCfgBusyToneFreq("kor", true, new BusyToneDetectionTypeInfo(ToneType.DualTone), 480, 620, 250, 250));
                dicBusyToneFrequencies.Add("nlb", new ManagedCfgBusyToneFreq("nlb", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 420, 420, 500, 500));
                dicBusyToneFrequencies.Add("nld", new ManagedCfgBusyToneFreq("nld", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 420, 420, 250, 250));
                dicBusyToneFrequencies.Add("nor", new ManagedCfgBusyToneFreq("nor", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 420, 420, 500, 500));
                dicBusyToneFrequencies.Add("plk", new ManagedCfgBusyToneFreq("plk", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 420, 420, 500, 500));
                dicBusyToneFrequencies.Add("ptb", new ManagedCfgBusyToneFreq("ptb", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 420, 420, 250, 250));
                dicBusyToneFrequencies.Add("ptg", new ManagedCfgBusyToneFreq("ptg", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 370, 370, 500, 500));
                dicBusyToneFrequencies.Add("rus", new ManagedCfgBusyToneFreq("rus", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 420, 420, 350, 350));
                dicBusyToneFrequencies.Add("sve", new ManagedCfgBusyToneFreq("sve", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 420, 420, 250, 250));
                dicBusyToneFrequencies.Add("trk", new ManagedCfgBusyToneFreq("trk", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 450, 450, 500, 500));
                dicBusyToneFrequencies.Add("tty", new ManagedCfgBusyToneFreq("tty", false, new BusyToneDetectionTypeInfo(ToneType.DualTone), 480, 620, 500, 500));
                dicBusyToneFrequencies.Add("urd", new ManagedCfgBusyToneFreq("urd", true, new BusyToneDetectionTypeInfo(ToneType.DualTone), 430, 430, 370, 370));
                dicBusyToneFrequencies.Add("zhh", new ManagedCfgBusyToneFreq("zhh", false, new BusyToneDetectionTypeInfo(ToneType.None), 480, 620, 500, 500));
                dicBusyToneFrequencies.Add("zhi", new ManagedCfgBusyToneFreq("zhi", false, new BusyToneDetectionTypeInfo(ToneType.None), 480, 620, 500, 500));
                dicBusyToneFrequencies.Add("msl", new ManagedCfgBusyToneFreq("msl", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 425, 425, 500, 500));
                dicBusyToneFrequencies.Add("eni", new ManagedCfgBusyToneFreq("eni", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 420, 420, 450, 450));
                dicBusyToneFrequencies.Add("enp", new ManagedCfgBusyToneFreq("enp", true, new BusyToneDetectionTypeInfo(ToneType.None), 480, 620, 500, 500));
                dicBusyToneFrequencies.Add("csy", new ManagedCfgBusyToneFreq("csy", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 420, 420, 330, 330));
                dicBusyToneFrequencies.Add("heb", new ManagedCfgBusyToneFreq("heb", true, new BusyToneDetectionTypeInfo(ToneType.SingleTone), 400, 400, 500, 500));
            }
        }

        /// <summary>
        /// Turns an extension into a display string. A user whose extension matches wins; otherwise
        /// the first hunt group whose Extn equals the number is used. Comparisons use string ==, so
        /// they are ordinal and case-sensitive. The number must be non-null, because Length is read
        /// before anything else.
        /// </summary>
        private string TranslateNumber(string number)
        {
            if (number.Length == 0)
            {
                return "";
            }

            // Users are checked before hunt groups. If user and hunt group both have extension
            // "200", TranslateNumber("200") returns the user's ToString() result.
            ManagedCfgUser user = _parent.ObjectsManagedSystem().GetUserRecordByExtn(number);
            if (user != null)
            {
                return user.ToString();
            }

            // foreach casts each ArrayList element to ManagedCfgHuntGroup, so the list must hold
            // only hunt groups here. LookupNumber uses a safe cast that skips other items instead.
            foreach (ManagedCfgHuntGroup huntGroup in _parent.ObjectsManagedSystem().HuntGroups())
            {
                if (huntGroup.Extn == number)
                {
                    return huntGroup.Name;
                }
            }

            // An unmatched number is returned as typed, so callers cannot tell a miss from a name
            // that happens to equal the input.
            return number;
        }

        /// <summary>
        /// Works in the opposite direction to TranslateNumber: it resolves a name to an extension.
        /// A user found by string comes first, then the first hunt group with an equal Name. An
        /// empty input returns empty at once, and null input throws on Length.
        /// </summary>
        private string LookupNumber(string number)
        {
            if (number.Length == 0)
            {
                return "";
            }

            // The user's Extn is returned as soon as GetUserRecordByString finds a match, so
            // hunt-group names are only searched when no user matches.
            ManagedCfgUser user = _parent.ObjectsManagedSystem().GetUserRecordByString(number);
            if (user != null)
            {
                return user.Extn;
            }

            ArrayList huntGroups = _parent.ObjectsManagedSystem().HuntGroups();
            for (int i = 0; i < huntGroups.Count; i++)
            {
                // The as cast turns any element that is not a ManagedCfgHuntGroup into null, and
                // the null check skips it rather than failing.
                ManagedCfgHuntGroup huntGroup = huntGroups[i] as ManagedCfgHuntGroup;
                if (huntGroup != null && huntGroup.Name == number)
                {
                    return huntGroup.Extn;
                }
            }

            // Unresolved names pass through unchanged, so a raw extension typed by the user
            // survives LookupNumber as is.
            return number;
        }

        /// <summary>
        /// A plain pair of a source name and a file path, with public fields and no validation.
        /// </summary>
        public class AltMOHSource
        {
            public string SourceName;
            public string SourceFile;
        }

        /// <summary>
        /// Has the same shape as AltMOHSource and is a separate type, so the two are not
        /// interchangeable.
        /// </summary>
        public class AvlblRingTones
        {
            public string SourceName;
            public string SourceFile;
        }

        /// <summary>
        /// Pairs a source name with two byte-sized tone values, each limited to 0–255, and an int
        /// index, all public fields.
        /// </summary>
        public class RingTonesPlan
        {
            public string SourceName;
            public byte enhancedRingTone;
            public byte defaultRingTone;
            public int index;
        }
    }
}
