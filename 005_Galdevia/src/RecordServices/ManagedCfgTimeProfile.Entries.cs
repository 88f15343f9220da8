using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace RecordServices
{
    // The entries of a time profile (held in its native record), its partner settings, its XML
    // (the form FromXml reads) and the validators of its name.
    public partial class ManagedCfgTimeProfile
    {
        private static readonly unsafe char* Version21 = (char*)Marshal.StringToHGlobalUni("2.1");
        private static readonly unsafe char* InvalidNameCharacter = (char*)Marshal.StringToHGlobalUni("InvalidNameCharacter");

        private class NameValidator2v1 : ValidatorBase
        {
            public unsafe NameValidator2v1() : base(Version21, ValidationErrorType.Error) { }
        }

        private class NameErrStrValidator2v1 : StringValidatorBase
        {
            public unsafe NameErrStrValidator2v1() : base(@"^[^|;]*$", InvalidNameCharacter, Version21, ValidationErrorType.Error) { }
        }

        /// <summary>
        /// Copies of the entries (ManagedCfgTimeEntry); setting the list replaces the entries with
        /// those given, as many as the record holds.
        /// </summary>
        public unsafe ArrayList TimeEntries
        {
            get
            {
                ArrayList entries = new ArrayList();
                for (int i = 0; i < _cfgTimeProfile->EntryCount; i++)
                {
                    entries.Add(new ManagedCfgTimeEntry(this, (CfgTimeEntry*)(_cfgTimeProfile->Entries + i * sizeof(CfgTimeEntry))));
                }
                return entries;
            }
            set
            {
                int count = Math.Min(value.Count, CfgTimeProfile.MaxEntries);
                for (int i = 0; i < count; i++)
                {
                    *(CfgTimeEntry*)(_cfgTimeProfile->Entries + i * sizeof(CfgTimeEntry)) = *((ManagedCfgTimeEntry)value[i]).TimeEntry;
                }
                _cfgTimeProfile->EntryCount = count;
            }
        }

        /// <summary>
        /// Gives the profile partner settings of its own, unless it has them.
        /// </summary>
        private unsafe void InitializePartnerTimeProfile()
        {
            if (_cfgTimeProfile->PartnerIndex == 0)
                _cfgTimeProfile->PartnerIndex = NativeMethods.NewPartnerTimeProfile();
        }

        public override unsafe void ToXml(ManagedXMLWriter writer)
        {
            writer.WriteStartElement("TimeProfile");
            writer.WriteAttribute("GUID", ManagedGUID);
            writer.WriteElement("Name", Name);
            writer.WriteStartElement("TimeProfileEntries");
            foreach (ManagedCfgTimeEntry entry in TimeEntries)
            {
                entry.ToXml(writer);
            }
            writer.WriteEndElement();
            if (ManagedCfgSystem.PartnerSystem && _cfgTimeProfile->PartnerIndex != 0)
            {
                writer.WriteStartElement("PartnerTimeProfile");
                PartnerTimeProfile.ToXml(writer);
                writer.WriteEndElement();
            }
            writer.WriteElement("ManualOverride", ((TimeProfileStates)_cfgTimeProfile->State).ToString());
            writer.WriteEndElement();
        }
    }
}
