/*
 * Collects merge inputs from native callers: template strings, a comma-separated licence list
 * turned into licence records, and contact text, each copied from a UTF-16 pointer into a managed
 * string. Licence records are created through a scratch ManagedCfgSystem that SetLicences replaces
 * on every call. ReleaseUnmanagedAllocations frees native buffers a caller passes back, and the
 * log writer comes in through the write-only LogWriter property.
 */
using System;
using System.Runtime.InteropServices;

using System.Collections;
using System.Collections.Generic;

namespace ManagerUtilities
{
    /// <summary>
    /// Purpose: 
    /// holds templates, licences and contact info for CFG merging and validation
    /// </summary>
    public class Merger
    {
        UtilLogWriter _ulw;
        ManagedCfgSystem _tempSystem;
        SystemConfig _systemConfig_merged;
        private List<string> _templates;
        private ArrayList _licences;
        private String _contact;
        /// <summary>
        /// Holds a boxed bool; RebootRequired unboxes it with a cast, which throws
        /// InvalidCastException if anything other than a boxed bool is stored here.
        /// </summary>
        private ValueType _rebootRequired;
        private String _IPOfficeErrorInfo;
        static sbyte LICENCE_DELIMITER = (sbyte)',';

        public Merger()
        {
            _rebootRequired = false;
            _IPOfficeErrorInfo = String.Empty;
            _tempSystem = null;
        }

        unsafe public void AddTemplate(char* unmTemplate)
        {
            String templ = Marshal.PtrToStringUni(new IntPtr(unmTemplate));
            // The list is created on the first add, so until a template is added _templates is
            // null and ClearTemplateList does nothing.
            if (_templates == null)
                _templates = new List<string>();
            _templates.Add(templ);
        }
        
        public void ClearTemplateList()
        {
            if (_templates != null)
                _templates.Clear();

        }
        public void ClearLicenceList()
        {
            if (_licences != null)
                _licences.Clear();

        }

        
        unsafe public void SetLicences(char* licences)
        {

            String licenceString = Marshal.PtrToStringUni(new IntPtr(licences));
            string[] licenceLines;
            string licenceString_trimmed;
            int i;

            if (_licences == null)
                _licences = new ArrayList();
            else
                _licences.Clear();

            //we need temp object to create licences from
            if (_tempSystem != null)
            {
                _tempSystem = null;

            }
            _tempSystem = new ManagedCfgSystem();

            // Split, then trim, then drop empties: " A, ,B" gives " A", " " and "B", which trim to
            // "A", "" and "B", so two licences are kept. A licence record is requested from
            // _tempSystem for every piece, including empty ones, which are then not added.
            licenceLines = licenceString.Split((Char)LICENCE_DELIMITER);
            for (i = 0; i < licenceLines.Length; i++)
            {
                
                ManagedCfgLicence tempLicence = (ManagedCfgLicence)_tempSystem.NewItem(ManagedRecord.ManagedRecordType.mRecordLicence);
              
                licenceString_trimmed= licenceLines[i].Trim();
                if (licenceString_trimmed.Length > 0)
                {
                    tempLicence.LicenceKey = licenceString_trimmed;
                    _licences.Add(tempLicence);
                }


            }

        }
        unsafe public void SetContactInfo(char* contact_info)
        {
            String info = Marshal.PtrToStringUni(new IntPtr(contact_info));
            // An empty or null string leaves the previously stored contact in place instead of
            // clearing it.
            if (!String.IsNullOrEmpty(info))
            {
                _contact = info;
            }
        }
        public Boolean RebootRequired()
        {
            return (bool)_rebootRequired;
        }



        unsafe public void ReleaseUnmanagedAllocations(sbyte** ppconfig, char** pperror)
        {
            nuint new_pt;
            // Reads the native pointer held in the slot, frees it only when nonzero, then writes
            // zero back, so a second call with the same slots does nothing.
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
        public int GetTestValue()
        {
            return 4567;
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
