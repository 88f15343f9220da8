/*
 * Wraps a native SAR group record, held by pointer, and exposes its name, GUID and entries as
 * managed values. Every read and write goes straight to native memory, so the wrapper caches
 * nothing. The name and GUID are converted through ManagedAssistant helpers. The entries property
 * builds new entry wrappers that share this object's security reference.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;


namespace CoreServices
{
    public class ManagedCfgSecSARGroup : CManagedSecurityRecord
    {
        const int CM_SIZE_SECSARGROUPNAME = 32;

        /// <summary>
        /// Every member dereferences this record, and neither constructor checks it for null.
        /// </summary>
        unsafe CfgSecSARGroup* m_CfgSecSARGroup = null;
        ManagedCfgSecurity m_Security = null;

        unsafe public ManagedCfgSecSARGroup(CfgSecSARGroup* cfgSecSARGroup)
            : base(null, ManagedRecordType.mRecordSecSARGroup, (ConfigObj*)cfgSecSARGroup)
        {
            m_Security = null;
            m_CfgSecSARGroup = cfgSecSARGroup;
        }
        unsafe public ManagedCfgSecSARGroup(ManagedCfgSecurity security, CfgSecSARGroup* cfgSecSARGroup)
            : base(security, ManagedRecordType.mRecordSecSARGroup, (ConfigObj*)cfgSecSARGroup)
        {
            m_Security = security;
            m_CfgSecSARGroup = cfgSecSARGroup;
        }

        unsafe public override string ToString()
        {
            return new string(m_CfgSecSARGroup->SARGroup);
        }

        public string GroupName
        {
            set
            {
                unsafe
                {
                    // The helper is given CM_SIZE_SECSARGROUPNAME (32) as the bound of the native
                    // name buffer. The getter and ToString read the stored name back up to its
                    // terminating zero.
                    ManagedAssistant.CopyManagedString(m_CfgSecSARGroup->SARGroup, value, CM_SIZE_SECSARGROUPNAME);
                }
            }
            get
            {
                string str = "";
                unsafe
                {
                    str = new string(m_CfgSecSARGroup->SARGroup);
                }
                return str;
            }
        } //GroupName

        public string GUID
        {
            set
            {
                unsafe
                {
                    ManagedAssistant.CopyGuidFromString(m_CfgSecSARGroup->Guid, value);
                }
            }
            get
            {
                string str = "";
                unsafe
                {
                    str = ManagedAssistant.GuidAsString(m_CfgSecSARGroup->Guid);
                }
                return str;
            }
        } //GUID

        /// <summary>
        /// The group's access right entries, one wrapper over each native entry the group holds.
        /// </summary>
        public ArrayList ManagedCfgSecSARGroupEntries
        {
            get
            {
                ArrayList entries = new ArrayList();
                unsafe
                {
                    // Each read builds a new list with one new wrapper per native entry. An empty
                    // group gives an empty list, and changing the list does not change the record.
                    // With the one-argument constructor, m_Security is null and is passed on as
                    // null.
                    for (int i = 0; i < m_CfgSecSARGroup->SARGroupEntries.Count; i++)
                        entries.Add(new ManagedCfgSecSARGroupEntry(m_Security, (CfgSecSARGroupEntry*)m_CfgSecSARGroup->SARGroupEntries.Items[i]));
                }
                return entries;
            }
        } //ManagedCfgSecSARGroupEntries
    } // ManagedCfgSecSARGroup
} // namespace CoreServices
