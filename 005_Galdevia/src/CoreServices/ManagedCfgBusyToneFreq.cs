/*
 * Holds one busy-tone settings record: a locale key, an on/off flag, a detection mode, two
 * frequency values and on/off width values. The constructor copies all seven arguments into
 * private fields. Each field is then exposed through a get/set property that applies no checks, so
 * any value, including null or negative numbers, is stored as given.
 */
using System.Runtime.InteropServices;

namespace CoreServices
{
    public class ManagedCfgBusyToneFreq
    {
        private string _locale;
        private bool _busyToneDetection;
        private BusyToneDetectionTypeInfo _mode;
        private int _firstFrequency;
        private int _secondFrequency;
        private int _onWidth;
        private int _offWidth;

        /// <summary>
        /// Arguments are stored in the order given, with no validation. The U1 attribute marshals
        /// the bool as a single byte, which only matters when the call crosses into native code.
        /// </summary>
        public ManagedCfgBusyToneFreq(string mLocale,
                   [MarshalAs(UnmanagedType.U1)]bool mBusyToneDetection,
                   BusyToneDetectionTypeInfo mMode,
                   int mFirstFrequency,
                   int mSecondFrequency,
                   int mOnWidth,
                   int mOffWidth)
        {
            _locale = mLocale;
            _busyToneDetection = mBusyToneDetection;
            _mode = mMode;
            _firstFrequency = mFirstFrequency;
            _secondFrequency = mSecondFrequency;
            _onWidth = mOnWidth;
            _offWidth = mOffWidth;
        }

        public string Locale
        {
            get { return _locale; }
            set { _locale = value; }
        }

        public bool BusyToneDetection
        {
            // The return and param U1 attributes keep the flag as a one-byte value across interop
            // in both directions, matching the constructor's parameter.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return _busyToneDetection; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { _busyToneDetection = value; }
        }

        public BusyToneDetectionTypeInfo Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }

        public int FirstFrequency
        {
            get { return _firstFrequency; }
            set { _firstFrequency = value; }
        }

        public int SecondFrequency
        {
            get { return _secondFrequency; }
            set { _secondFrequency = value; }
        }

        public int OnWidth
        {
            get { return _onWidth; }
            set { _onWidth = value; }
        }

        public int OffWidth
        {
            get { return _offWidth; }
            set { _offWidth = value; }
        }
    }
}
