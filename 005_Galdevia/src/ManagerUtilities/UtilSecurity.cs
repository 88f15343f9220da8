/*
 * Holds a SecurityConfig, an ErrorInfo created at construction and a log writer set through
 * LogWriter, and frees native buffers that a caller passes back.
 */
using System;

namespace ManagerUtilities
{
    /// <summary>
    /// Class: UtilSecurity 
    /// Operation: Processes managed security config stream, provides  error reporting related to that.
    /// </summary>
    public class UtilSecurity
    {
        private SecurityConfig _securityConfig;//members
        private ErrorInfo _IPOfficeErrorInfo;
        static sbyte GROUP_DELIMITER = (sbyte)',';

        private string _adminName;
        private string _adminPassword;
        private String _serviceUserName;
        private String _serviceUserPassword;
        private String _rightsGroupName;
        private string _error;
        private UtilLogWriter _ulw;
        public UtilSecurity()
        {
            _IPOfficeErrorInfo = new ErrorInfo();
        }

        /// <summary>
        /// Each slot is read, freed through NativeModule.delete only when nonzero, then zeroed, so
        /// a repeated call with the same slots frees nothing twice.
        /// </summary>
        unsafe public void ReleaseUnmanagedAllocations(sbyte** ppconfig, char** pperror)
        {
            nuint new_pt;
            new_pt = *(nuint*)(ppconfig);
            if (new_pt != 0)
            {
                NativeModule.delete(new_pt);
                *(nint*)(ppconfig) = 0;

            }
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
