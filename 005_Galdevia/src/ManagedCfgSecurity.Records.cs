using System.Collections;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// The record lists of the security configuration, the unique names of new records, its key, and
/// its configuration stream.
/// The stream holds the settings block and then every record the settings own, each as one byte
/// with the record type followed by the record's native bytes. Pointers are not written: each list
/// keeps its count in its owner's bytes and its entries follow the owner, one by one; the domain's
/// private keys and identity certificates (as long as the lengths in the block) and its
/// certificate lists (each entry's bytes and then its data) follow the settings block.
/// </summary>
public unsafe partial class ManagedCfgSecurity
{
    /// <summary>
    /// Each get builds new wrappers over the native entries, owned by this instance.
    /// </summary>
    public ArrayList ManagedCfgSecServiceUsers
    {
        get
        {
            ArrayList users = new ArrayList();
            CfgSecList* list = &(this._SecuritySettings)[0].secServiceUsers;
            for (int i = 0; i < list->Count; i++)
            {
                users.Add(new ManagedCfgSecServiceUser(this, (CfgSecServiceUser*)list->Items[i]));
            }
            return users;
        }
    }

    public ArrayList ManagedCfgSecServices
    {
        get
        {
            ArrayList services = new ArrayList();
            CfgSecList* list = &(this._SecuritySettings)[0].secServices;
            for (int i = 0; i < list->Count; i++)
            {
                services.Add(new ManagedCfgSecService(this, (CfgSecService*)list->Items[i]));
            }
            return services;
        }
    }

    public ArrayList ManagedCfgSecSARGroups
    {
        get
        {
            ArrayList groups = new ArrayList();
            CfgSecList* list = &(this._SecuritySettings)[0].secSARGroups;
            for (int i = 0; i < list->Count; i++)
            {
                groups.Add(new ManagedCfgSecSARGroup(this, (CfgSecSARGroup*)list->Items[i]));
            }
            return groups;
        }
    }

    /// <summary>
    /// The name itself when no rights group has it, otherwise the name followed by the lowest
    /// number from 1 that none has.
    /// </summary>
    private string GetUniqueGroupNameFrom(string name)
    {
        ArrayList names = new ArrayList();
        foreach (ManagedCfgSecSARGroup group in this.ManagedCfgSecSARGroups)
        {
            names.Add(group.GroupName);
        }
        return GetUniqueNameFrom(name, names);
    }

    /// <summary>
    /// As GetUniqueGroupNameFrom, among the service user names.
    /// </summary>
    private string GetUniqueUserNameFrom(string name)
    {
        ArrayList names = new ArrayList();
        foreach (ManagedCfgSecServiceUser user in this.ManagedCfgSecServiceUsers)
        {
            names.Add(user.UserName);
        }
        return GetUniqueNameFrom(name, names);
    }

    private static string GetUniqueNameFrom(string name, ArrayList names)
    {
        string unique = name;
        for (int number = 1; names.Contains(unique); number++)
        {
            unique = name + number;
        }
        return unique;
    }

    /// <summary>
    /// The security configuration is known by the editing GUID of its domain.
    /// </summary>
    public override string GetKey()
    {
        return this.DomainSecurity.Guid;
    }

    /// <summary>
    /// Writes the settings and every record they own, as the class summary describes.
    /// </summary>
    public void SaveConfigStream(Stream stream)
    {
        CfgSecuritySettings settings = (this._SecuritySettings)[0];
        settings.domain.DomainPrivateKey = settings.domain.DomainPrivateKey_Tel = null;
        settings.domain.IdentityCertificate = settings.domain.IdentityCertificate_Tel = null;
        BlankList(&settings.domain.AvailableCertificates);
        BlankList(&settings.domain.AvailableCertificates_Tel);
        BlankList(&settings.domain.IPOfficeCertificateStore);
        BlankList(&settings.secServices);
        BlankList(&settings.secSARGroups);
        BlankList(&settings.secServiceUsers);
        WriteRecord(stream, ManagedRecordType.mRecordSecurity, &settings, sizeof(CfgSecuritySettings));

        CfgSecDomain* domain = &(this._SecuritySettings)[0].domain;
        WriteBlock(stream, domain->DomainPrivateKey, domain->DomainPrivateKeySize);
        WriteBlock(stream, domain->DomainPrivateKey_Tel, domain->DomainPrivateKeySize_Tel);
        WriteBlock(stream, domain->IdentityCertificate, domain->IdentityCertificateLength);
        WriteBlock(stream, domain->IdentityCertificate_Tel, domain->IdentityCertificateLength_Tel);
        WriteCertificates(stream, &domain->AvailableCertificates);
        WriteCertificates(stream, &domain->AvailableCertificates_Tel);
        WriteCertificates(stream, &domain->IPOfficeCertificateStore);

        CfgSecList* services = &(this._SecuritySettings)[0].secServices;
        for (int i = 0; i < services->Count; i++)
        {
            WriteRecord(stream, ManagedRecordType.mRecordSecService, services->Items[i], sizeof(CfgSecService));
        }

        CfgSecList* groups = &(this._SecuritySettings)[0].secSARGroups;
        for (int i = 0; i < groups->Count; i++)
        {
            CfgSecSARGroup* group = (CfgSecSARGroup*)groups->Items[i];
            CfgSecSARGroup blank = *group;
            BlankList(&blank.SARGroupEntries);
            WriteRecord(stream, ManagedRecordType.mRecordSecSARGroup, &blank, sizeof(CfgSecSARGroup));
            for (int j = 0; j < group->SARGroupEntries.Count; j++)
            {
                WriteRecord(stream, ManagedRecordType.mRecordSecSARGroupEntry, group->SARGroupEntries.Items[j], sizeof(CfgSecSARGroupEntry));
            }
        }

        CfgSecList* users = &(this._SecuritySettings)[0].secServiceUsers;
        for (int i = 0; i < users->Count; i++)
        {
            CfgSecServiceUser* user = (CfgSecServiceUser*)users->Items[i];
            CfgSecServiceUser blank = *user;
            BlankList(&blank.SARGroupGuids);
            BlankList(&blank.PreviousPasswords);
            WriteRecord(stream, ManagedRecordType.mRecordSecServiceUser, &blank, sizeof(CfgSecServiceUser));
            for (int j = 0; j < user->SARGroupGuids.Count; j++)
            {
                WriteRecord(stream, ManagedRecordType.mRecordSecSARGroupGuid, user->SARGroupGuids.Items[j], sizeof(CfgSecSARGroupGuid));
            }
            for (int j = 0; j < user->PreviousPasswords.Count; j++)
            {
                WriteBlock(stream, user->PreviousPasswords.Items[j], 32 * sizeof(char));
            }
        }
    }

    /// <summary>
    /// Reads a stream written by SaveConfigStream, from its start, into these settings; what they
    /// held before is not freed. A record of another type than the stream's order expects throws
    /// InvalidDataException and a stream that ends early EndOfStreamException; what was read
    /// before that stays.
    /// </summary>
    public void OpenConfigStream(Stream stream)
    {
        stream.Position = 0;
        CfgSecuritySettings* settings = this._SecuritySettings;
        ReadType(stream, ManagedRecordType.mRecordSecurity);
        ReadBlock(stream, (byte*)settings, sizeof(CfgSecuritySettings));

        CfgSecDomain* domain = &settings->domain;
        domain->DomainPrivateKey = domain->DomainPrivateKey_Tel = null;
        domain->IdentityCertificate = domain->IdentityCertificate_Tel = null;
        domain->DomainPrivateKey = (byte*)ReadNew(stream, domain->DomainPrivateKeySize);
        domain->DomainPrivateKey_Tel = (byte*)ReadNew(stream, domain->DomainPrivateKeySize_Tel);
        domain->IdentityCertificate = (byte*)ReadNew(stream, domain->IdentityCertificateLength);
        domain->IdentityCertificate_Tel = (byte*)ReadNew(stream, domain->IdentityCertificateLength_Tel);
        ReadCertificates(stream, &domain->AvailableCertificates);
        ReadCertificates(stream, &domain->AvailableCertificates_Tel);
        ReadCertificates(stream, &domain->IPOfficeCertificateStore);

        int count = EmptyList(&settings->secServices);
        for (int i = 0; i < count; i++)
        {
            ReadType(stream, ManagedRecordType.mRecordSecService);
            CfgSecList.Add(&settings->secServices, ReadNew(stream, sizeof(CfgSecService)));
        }

        count = EmptyList(&settings->secSARGroups);
        for (int i = 0; i < count; i++)
        {
            ReadType(stream, ManagedRecordType.mRecordSecSARGroup);
            CfgSecSARGroup* group = (CfgSecSARGroup*)ReadNew(stream, sizeof(CfgSecSARGroup));
            int entries = EmptyList(&group->SARGroupEntries);
            CfgSecList.Add(&settings->secSARGroups, group);
            for (int j = 0; j < entries; j++)
            {
                ReadType(stream, ManagedRecordType.mRecordSecSARGroupEntry);
                CfgSecList.Add(&group->SARGroupEntries, ReadNew(stream, sizeof(CfgSecSARGroupEntry)));
            }
        }

        count = EmptyList(&settings->secServiceUsers);
        for (int i = 0; i < count; i++)
        {
            ReadType(stream, ManagedRecordType.mRecordSecServiceUser);
            CfgSecServiceUser* user = (CfgSecServiceUser*)ReadNew(stream, sizeof(CfgSecServiceUser));
            int groupGuids = EmptyList(&user->SARGroupGuids);
            int passwords = EmptyList(&user->PreviousPasswords);
            CfgSecList.Add(&settings->secServiceUsers, user);
            for (int j = 0; j < groupGuids; j++)
            {
                ReadType(stream, ManagedRecordType.mRecordSecSARGroupGuid);
                CfgSecList.Add(&user->SARGroupGuids, ReadNew(stream, sizeof(CfgSecSARGroupGuid)));
            }
            for (int j = 0; j < passwords; j++)
            {
                CfgSecList.Add(&user->PreviousPasswords, ReadNew(stream, 32 * sizeof(char)));
            }
        }
    }

    /// <summary>
    /// A list as written: its count only.
    /// </summary>
    private static void BlankList(CfgSecList* list)
    {
        list->Items = null;
        list->Capacity = 0;
    }

    /// <summary>
    /// Empties a list as read (its pointers mean nothing here) and returns the count of entries
    /// that follow in the stream.
    /// </summary>
    private static int EmptyList(CfgSecList* list)
    {
        int count = list->Count;
        list->Items = null;
        list->Count = 0;
        list->Capacity = 0;
        return count;
    }

    private static void WriteCertificates(Stream stream, CfgSecList* certificates)
    {
        for (int i = 0; i < certificates->Count; i++)
        {
            CfgSecCertificateEntry* entry = (CfgSecCertificateEntry*)certificates->Items[i];
            CfgSecCertificateEntry blank = *entry;
            blank.CertificateData = null;
            WriteBlock(stream, &blank, sizeof(CfgSecCertificateEntry));
            WriteBlock(stream, entry->CertificateData, entry->CertificateDataLength);
        }
    }

    private static void ReadCertificates(Stream stream, CfgSecList* certificates)
    {
        int count = EmptyList(certificates);
        for (int i = 0; i < count; i++)
        {
            CfgSecCertificateEntry* entry = (CfgSecCertificateEntry*)ReadNew(stream, sizeof(CfgSecCertificateEntry));
            entry->CertificateData = null;
            CfgSecList.Add(certificates, entry);
            entry->CertificateData = (byte*)ReadNew(stream, entry->CertificateDataLength);
        }
    }

    private static void WriteRecord(Stream stream, ManagedRecordType rType, void* data, int size)
    {
        stream.WriteByte((byte)rType);
        WriteBlock(stream, data, size);
    }

    private static void WriteBlock(Stream stream, void* data, int size)
    {
        for (int i = 0; i < size; i++)
        {
            stream.WriteByte(((byte*)data)[i]);
        }
    }

    private static void ReadType(Stream stream, ManagedRecordType rType)
    {
        int typeByte = stream.ReadByte();
        if (typeByte == -1)
            throw new EndOfStreamException("The security configuration ends before a " + rType + " record");
        if (typeByte != (int)rType)
            throw new InvalidDataException("Record type " + typeByte + " where the security configuration expects " + rType);
    }

    /// <summary>
    /// Native memory holding the next size bytes of the stream; null for size 0.
    /// </summary>
    private static void* ReadNew(Stream stream, int size)
    {
        if (size == 0)
            return null;
        byte* data = (byte*)Module1.@new((uint)size);
        try
        {
            ReadBlock(stream, data, size);
        }
        catch
        {
            Module1.delete(data);
            throw;
        }
        return data;
    }

    private static void ReadBlock(Stream stream, byte* data, int size)
    {
        byte[] bytes = new byte[size];
        int read = 0;
        while (read < size)
        {
            int count = stream.Read(bytes, read, size - read);
            if (count == 0)
                throw new EndOfStreamException("The security configuration ends inside a record");
            read += count;
        }
        Marshal.Copy(bytes, 0, (System.IntPtr)data, size);
    }
}
