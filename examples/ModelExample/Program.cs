/*
 * Builds two small configurations in memory that differ only in control-unit type and firmware,
 * and turns each into bytes through SaveConfigStream. It hands them to the utility classes one at
 * a time and writes each result to the console. All the utility objects share one UtilLogWriter.
 * The class is unsafe because several calls take pointers: arrays and strings are pinned with
 * fixed while their addresses are passed, and two native buffers are allocated for the release
 * call. It ends by writing the live configuration as XML to two files in the temp folder and
 * printing the second.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using Galdevia.OneXPortal.CoreServices;
using ManagerUtilities;

namespace ModelExample
{
    /// <summary>
    /// Builds a small configuration of the model (005) and calls the library's public utilities
    /// on it, printing what they return.
    /// </summary>
    static unsafe class Program
    {
        /// <summary>
        /// Only the unit's type and firmware come from the caller, so the two systems Main builds
        /// differ in nothing else.
        /// </summary>
        static ManagedCfgSystem NewSystem(int controlUnitType, string firmware)
        {
            ManagedCfgSystem system = new ManagedCfgSystem();
            system.GodSystem->MajorVersion = 9;
            system.GodSystem->MinorVersion = 1;
            // 1 << 20 is 1,048,576 bytes.
            system.GodSystem->MaxConfigFileSize = 1 << 20;
            system.Name = "Office1";

            // NewItem takes the record type and returns a base record, hence the cast to the
            // concrete class on each call.
            ManagedCfgUnit unit = (ManagedCfgUnit)system.NewItem(ManagedRecord.ManagedRecordType.mRecordUnit);
            unit.DevNo = 1;
            unit.DevType = controlUnitType;
            unit.Version = firmware;

            ManagedCfgUser user = (ManagedCfgUser)system.NewItem(ManagedRecord.ManagedRecordType.mRecordUser);
            user.Name = "Ann";
            user.FullName = "Ann Lee";
            user.Extn = "201";
            user.Password = "secret";
            user.LoginCode = "1234";
            ManagedCfgExtn extn = (ManagedCfgExtn)system.NewItem(ManagedRecord.ManagedRecordType.mRecordExtn);
            extn.Extn = "201";
            extn.TypeInfo = new ExtnTypeInfo(ExtnType.ExtnSIP);
            return system;
        }

        static byte[] ConfigBytes(ManagedCfgSystem system)
        {
            MemoryStream stream = new MemoryStream();
            system.SaveConfigStream(stream);
            return stream.ToArray();
        }

        static void Main()
        {
            ManagedCfgSystem live = NewSystem(5, "9.1.0");
            ManagedCfgSystem backup = NewSystem(6, "9.0.0");
            byte[] liveBytes = ConfigBytes(live);
            byte[] backupBytes = ConfigBytes(backup);
            Console.WriteLine("Configuration: " + liveBytes.Length + " bytes, " + live.Users().Count + " user(s), "
                + live.Units().Count + " unit(s)");

            UtilLogWriter log = new UtilLogWriter("ModelExample");

            // Compatibility of the live configuration with a stored one of another control unit.
            UtilCompatibilityChecker checker = new UtilCompatibilityChecker();
            checker.LogWriter = log;
            // fixed pins both arrays and yields pointers to their first bytes; the lengths go
            // beside them, as a pointer carries none, and the pins end with the block.
            fixed (byte* l = liveBytes, b = backupBytes)
            {
                checker.SetLiveConfig((sbyte*)l, liveBytes.Length);
                checker.SetBackupConfig((sbyte*)b, backupBytes.Length);
            }
            bool anyProblems = false;
            // RunChecks reports two things: its return value, printed as ran, and whether problems
            // were found, through the ref argument, which has to be initialised before the call.
            bool ran = checker.RunChecks(ref anyProblems);
            Console.WriteLine("UtilCompatibilityChecker.RunChecks: " + ran + ", problems: " + anyProblems);

            // Native buffers handed out by the utilities are freed and zeroed.
            UtilSecurity security = new UtilSecurity();
            security.LogWriter = log;
            sbyte* config = (sbyte*)Marshal.AllocHGlobal(16);
            char* error = (char*)Marshal.AllocHGlobal(16);
            // The addresses of the two pointer variables are passed so the call can change them;
            // the next line prints freed only when both have come back null.
            security.ReleaseUnmanagedAllocations(&config, &error);
            Console.WriteLine("UtilSecurity.ReleaseUnmanagedAllocations: " + (config == null && error == null ? "freed" : "kept"));

            // Templates, licences and contact kept for a merge.
            Merger merger = new Merger();
            merger.LogWriter = log;
            // fixed on a string pins it and gives a pointer to its first character for the length
            // of the block.
            fixed (char* template = "PIMUser", licences = "KEY-A, KEY-B", contact = "Ann Lee")
            {
                merger.AddTemplate(template);
                merger.SetLicences(licences);
                merger.SetContactInfo(contact);
            }
            Console.WriteLine("Merger.RebootRequired: " + merger.RebootRequired() + ", GetTestValue: " + merger.GetTestValue());

            // The configuration as XML, to a file, and its user for import.
            XmlConfigWriter writer = new XmlConfigWriter();
            Console.WriteLine("XmlConfigWriter.GetConfigAsString: " + writer.GetConfigAsString(live));
            string configFile = Path.Combine(Path.GetTempPath(), "ModelExample.xml");
            writer.WriteConfigToFile(live, configFile);
            Console.WriteLine("XmlConfigWriter.WriteConfigToFile: " + configFile + ", " + new FileInfo(configFile).Length + " bytes");
            string usersFile = Path.Combine(Path.GetTempPath(), "ModelExampleUsers.xml");
            // new ArrayList copies the users into a list of its own, so the call gets a separate
            // list rather than the collection Users() returned.
            writer.WriteSelectedUsersToFile(live, new ArrayList(live.Users()), usersFile, "example.com");
            Console.WriteLine("XmlConfigWriter.WriteSelectedUsersToFile: " + usersFile);
            Console.WriteLine(File.ReadAllText(usersFile));
        }
    }
}
