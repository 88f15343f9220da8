using System;

namespace ManagerUtilities
{
    /// <summary>
    /// Class: UtilCompatibilityChecker 
    /// Operation: determine compatibility between device and merged config
    /// Compatibility factors include unit types, VM/AA, IP address changes, etc
    /// NOTE:Loading cfg stream is implemented within this class.
    /// </summary>
    public partial class UtilCompatibilityChecker
    {
       /// <summary>
       /// Live is the transmitted configuration and backup is the stored one. Both must be set
       /// before RunChecks.
       /// </summary>
       private SystemConfig _systemLiveConfig, _systemBackupConfig;
        int _sizeLive, _sizeBackup;
        private string _IPOfficeErrorInfo;
       private string _error;
        private UtilLogWriter _ulw;
       public UtilCompatibilityChecker()
       {
           _IPOfficeErrorInfo = string.Empty;
           
       }
        unsafe public void SetLiveConfig(sbyte* cfg, int cfgsize)  // this would be the tx'd cfg, used for comparisons vs backup
        {
            _systemLiveConfig = SetConfig(cfg, cfgsize); 
            _sizeLive = cfgsize;
        }
        unsafe public void SetBackupConfig(sbyte* cfg, int cfgsize) // this  would be the backed-up cfg
        {
            
            _systemBackupConfig = SetConfig(cfg, cfgsize);
            _sizeBackup = cfgsize;
        }
        
        /// <summary>
        /// The log writer is passed on first because the check logs through it. The resulting XML
        /// is kept in _IPOfficeErrorInfo.
        /// </summary>
        public Boolean RunChecks(ref bool anyProblems)
        {
            _systemLiveConfig.LogWriter = _ulw;
            return _systemLiveConfig.isCompatibleWithSystem(_systemBackupConfig.System, _sizeBackup, ref anyProblems, ref _IPOfficeErrorInfo);
        }
        /// <summary>
        /// Reads the pointer, frees it, then zeroes it, so a second call does nothing.
        /// </summary>
        unsafe public void ReleaseUnmanagedAllocations(char** pperror)
        {
            nuint new_pt;
            new_pt = *(nuint*)(pperror);
            if (new_pt != 0)
            {
                NativeModule.delete(new_pt);
                *(nint*)(pperror) = 0;
            }


        }
          public UtilLogWriter LogWriter
        {
            set
            {
                _ulw = value;
            }

        }
    }
}
