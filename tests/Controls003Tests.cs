/*
 * Drives the settings control through its checkboxes, its b... properties and its
 * SetSecurityVersion and RemoveUnSupportedApplications methods, then checks what its application
 * grid and checkboxes show. Each test builds its own form, mounts the control with Open, and reads
 * results back through Find, Rows, Applications and State. These helpers look controls up by name
 * and read grid rows and their bound items, so nothing here reaches the control's internals except
 * the warning test, which reads one private field by reflection.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IPO3p2Controls;
using Xunit;

namespace Tests
{
    // WinForms: run under xvfb-run. The control is opened on a shown form, as a program opens it,
    // so that its checkboxes' bindings reach its b... properties.
    public class Controls003Tests
    {
        /// <summary>
        /// Adds the control to the caller's form, shows it and pumps pending messages once before
        /// handing it back. The caller owns the form, and disposing the form also disposes the
        /// control added to it.
        /// </summary>
        private static LegacyApplicationSettings Open(Form form)
        {
            LegacyApplicationSettings settings = new LegacyApplicationSettings();
            form.Controls.Add(settings);
            form.Show();
            // Processes the messages queued by Show, so the control has finished reacting to being
            // shown before any test reads or changes it.
            Application.DoEvents();
            return settings;
        }

        /// <summary>
        /// Searches the whole control tree below parent (the true flag) and takes the first match.
        /// A name with no match throws IndexOutOfRangeException, and a control of another type
        /// throws InvalidCastException, so a renamed control fails loudly instead of yielding null.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        private static DataGridViewRow[] Rows(LegacyApplicationSettings settings)
        {
            // Copies the grid's current rows into a fresh array, so each call sees the rows left
            // by the latest version or edition change.
            return Find<DataGridView>(settings, "ApSupport_DGV").Rows.Cast<DataGridViewRow>().ToArray();
        }

        private static string[] Applications(LegacyApplicationSettings settings)
        {
            // Column 0 holds the application name; the cast expects a string or null there.
            return Rows(settings).Select(r => (string)r.Cells[0].Value).ToArray();
        }

        // The row's status (of the entry bound to it) and the hint its Limitations cell shows,
        // e.g. "Limited HTTP write unchecked".
        private static string State(LegacyApplicationSettings settings, string application)
        {
            // Single throws when the name matches no row or more than one, so every State call
            // also checks that the row is unique.
            DataGridViewRow row = Rows(settings).Single(r => (string)r.Cells[0].Value == application);
            // The bound item's type is not known here, so Status is read by reflection and used
            // only through its string form.
            object status = row.DataBoundItem.GetType().GetProperty("Status").GetValue(row.DataBoundItem, null);
            // Joins the status and the Limitations cell (column 2) with a space and trims. An
            // empty or null hint therefore leaves the bare status: "Active" with no hint gives
            // "Active", while "Limited" with "HTTP write unchecked" gives "Limited HTTP write
            // unchecked".
            return (status + " " + row.Cells[2].Value).Trim();
        }

        [Fact]
        public void GridShowsTheApplications()
        {
            using (Form form = new Form())
            {
                LegacyApplicationSettings settings = Open(form);
                // The default grid holds these 22 applications in exactly this order.
                Assert.Equal(new[] { "Legacy Manager Open", "Installation Wizard Open", "Legacy Manager Save",
                    "Installation Wizard Save", "Voicemail Pro", "Voicemail Lite", "Upgrade Wizard", "Soft Console",
                    "Phone Manager", "Delta Server", "Compact Contact Centre", "Compact Business Centre", "Analogue DECT",
                    "TAPI", "Multi Media Module", "CRM", "Call Status", "Conference Centre", "Personal Assistant",
                    "Directory Services", "System Monitor", "IP DECT" }, Applications(settings));
                // Both HTTP boxes start unchecked, so the hint names both missing rights after the
                // Limited status.
                Assert.Equal("Limited HTTP read unchecked, HTTP write unchecked", State(settings, "Personal Assistant"));
            }
        }

        [Fact]
        public void GridFollowsTheCheckboxes()
        {
            using (Form form = new Form())
            {
                LegacyApplicationSettings settings = Open(form);
                // The test changes the boxes themselves, not the properties, so the values can
                // reach the grid only through the checkboxes' bindings.
                Find<CheckBox>(settings, "chkTAPI").Checked = true;
                Find<CheckBox>(settings, "HTTPCfgRead_cb").Checked = true;
                // One TAPI box activates three rows at once. The HTTP read box fully activates
                // Directory Services and removes only the read hint from Personal Assistant.
                Assert.Equal(new[] { "Active", "Active", "Active" },
                    new[] { "TAPI", "Multi Media Module", "CRM" }.Select(a => State(settings, a)));
                Assert.Equal("Active", State(settings, "Directory Services"));
                Assert.Equal("Limited HTTP write unchecked", State(settings, "Personal Assistant"));

                // Clearing the box sets a dependent row back to notActive, so the rows follow the
                // box in both directions.
                Find<CheckBox>(settings, "chkTAPI").Checked = false;
                Assert.Equal("notActive", State(settings, "CRM"));
            }
        }

        [Theory]
        [InlineData(9, "Phone Manager,Soft Console,Legacy Manager Open", "System Monitor,IP DECT,Network Viewer")]
        [InlineData(10, "System Monitor,IP DECT,Soft Console", "Phone Manager,Network Viewer")]
        [InlineData(11, "Dev Link,IP DECT,Network Viewer,Personal Assistant V10,Voicemail Legacy",
            "Phone Manager,Soft Console,Legacy Manager Open,Delta Server,CRM,Call Status")]
        public void SecurityVersionChangesTheRows(int version, string shown, string hidden)
        {
            using (Form form = new Form())
            {
                LegacyApplicationSettings settings = Open(form);
                // The version is applied twice, so the exact-count check below also catches rows
                // that a repeated call would add a second time.
                settings.SetSecurityVersion(version);
                settings.SetSecurityVersion(version);
                string[] rows = Applications(settings);
                // The check counts exact matches rather than using Contains, so a duplicated row
                // fails the test.
                Assert.All(shown.Split(','), a => Assert.Equal(1, rows.Count(r => r == a)));
                Assert.All(hidden.Split(','), a => Assert.DoesNotContain(a, rows));
                // Visible reports true only because the form is shown; on a hidden form every
                // child reports false, whatever its own setting.
                Assert.Equal(version >= 11, Find<CheckBox>(settings, "m_chkTFTPServer").Visible);
                Assert.Equal(version < 11, Find<CheckBox>(settings, "m_chkLegacyConfiguration").Visible);
                Assert.Equal(version >= 10, Find<CheckBox>(settings, "m_chkSysMonitor").Visible);
            }
        }

        [Fact]
        public void SecurityBelowV5DropsTheHttpApplicationsAndTheirCheckboxes()
        {
            using (Form form = new Form())
            {
                LegacyApplicationSettings settings = Open(form);
                // Passing false removes both HTTP rows and hides the HTTP boxes.
                settings.SetSecurityVersion(false);
                Assert.DoesNotContain("Personal Assistant", Applications(settings));
                Assert.DoesNotContain("Directory Services", Applications(settings));
                Assert.False(Find<CheckBox>(settings, "HTTPCfgRead_cb").Visible);

                // Switching back twice must add the two rows only once. They must come after the
                // other 20 and in this order, so the total returns to 22.
                settings.SetSecurityVersion(true);
                settings.SetSecurityVersion(true);
                Assert.Equal(new[] { "Directory Services", "Personal Assistant" }, Applications(settings).Skip(20));
                Assert.True(Find<CheckBox>(settings, "HTTPCfgWrite_cb").Visible);
            }
        }

        [Fact]
        public void BranchEditionKeepsOnlyItsApplications()
        {
            using (Form form = new Form())
            {
                LegacyApplicationSettings settings = Open(form);
                // With false all 22 default rows remain. True keeps nine rows, and they stay in
                // the same relative order as in the default list.
                settings.RemoveUnSupportedApplications(false);
                Assert.Equal(22, Applications(settings).Length);
                settings.RemoveUnSupportedApplications(true);
                Assert.Equal(new[] { "Voicemail Pro", "Upgrade Wizard", "Soft Console", "Analogue DECT", "TAPI",
                    "Multi Media Module", "Call Status", "Conference Centre", "Directory Services" }, Applications(settings));
            }
        }

        [Theory]
        [InlineData(false, false, "notActive", "Limited HTTP read unchecked, HTTP write unchecked")]
        [InlineData(true, false, "Active", "Limited HTTP write unchecked")]
        [InlineData(false, true, "notActive", "Limited HTTP read unchecked")]
        [InlineData(true, true, "Active", "Active")]
        public void HttpRightsSetDirectoryServicesAndPersonalAssistant(bool read, bool write, string directory, string assistant)
        {
            using (Form form = new Form())
            {
                LegacyApplicationSettings settings = Open(form);
                // The properties are set directly here, read first and then write. Directory
                // Services needs only read, while Personal Assistant names each missing right and
                // becomes plain Active only with both. For example, read true and write false
                // gives "Limited HTTP write unchecked".
                settings.bHTTPConfigRead = read;
                settings.bHTTPConfigWrite = write;
                Assert.Equal(directory, State(settings, "Directory Services"));
                Assert.Equal(assistant, State(settings, "Personal Assistant"));
            }
        }

        // Config read and PC Partner both set Delta Server and the rows that copy it: the grid is
        // the same whichever of the two was set last.
        [Theory]
        [InlineData(true, false, true, "Limited Can't force agent states", "notActive", "notActive", "Active")]
        [InlineData(false, true, true, "notActive", "Limited Cannot change other user settings", "notActive", "Active")]
        [InlineData(true, true, false, "Active", "notActive", "Active", "Limited HTTP read unchecked")]
        [InlineData(true, true, true, "Active", "Active", "Active", "Active")]
        public void ConfigReadPcPartnerAndTftpReadSetTheirApplications(bool configRead, bool pcPartner, bool tftpRead,
            string delta, string softConsole, string analogueDect, string ipDect)
        {
            using (Form form = new Form())
            {
                LegacyApplicationSettings settings = Open(form);
                settings.SetSecurityVersion(10);
                // TFTP read is set once, before the loop. Across these cases IP DECT is Active
                // whenever TFTP read is set.
                settings.bTFTPDirRead = tftpRead;
                // Each pass assigns both properties and then repeats one of them through last().
                // The first pass ends on PC Partner and the second on config read, and both passes
                // must satisfy the same assertions.
                foreach (Action last in new Action[] { () => settings.bPCPartner = pcPartner, () => settings.bConfigRead = configRead })
                {
                    settings.bConfigRead = configRead;
                    settings.bPCPartner = pcPartner;
                    last();
                    Assert.Equal(delta, State(settings, "Delta Server"));
                    // In every case these two rows show the same state as Delta Server.
                    Assert.Equal(delta, State(settings, "Compact Contact Centre"));
                    Assert.Equal(delta, State(settings, "Compact Business Centre"));
                    Assert.Equal(softConsole, State(settings, "Soft Console"));
                    Assert.Equal(analogueDect, State(settings, "Analogue DECT"));
                    Assert.Equal(ipDect, State(settings, "IP DECT"));
                    // Call Status depends only on PC Partner; without it, the row carries its own
                    // drop-calls hint.
                    Assert.Equal(pcPartner ? "Active" : "Limited Can't drop calls", State(settings, "Call Status"));
                }
            }
        }

        [Theory]
        [InlineData(true, false, "notActive")]
        [InlineData(false, true, "notActive")]
        [InlineData(true, true, "Active")]
        public void NetworkViewerNeedsTftpServerAndSystemMonitor(bool tftpServer, bool sysMon, string expected)
        {
            using (Form form = new Form())
            {
                LegacyApplicationSettings settings = Open(form);
                // The version theory shows Network Viewer only from version 11, so the version is
                // set before the two properties.
                settings.SetSecurityVersion(11);
                settings.bTftpServer = tftpServer;
                settings.bSysMon = sysMon;
                // The row is Active only when both properties are set; either one alone leaves it
                // notActive.
                Assert.Equal(expected, State(settings, "Network Viewer"));
            }
        }

        [Fact]
        public void HttpWriteTicksHttpRead()
        {
            using (Form form = new Form())
            {
                LegacyApplicationSettings settings = Open(form);
                // Ticking write must also tick read. The loop polls up to 100 times, 10 ms apart
                // (about one second), and pumps messages each time. This lets the test pass
                // whether read is ticked inside the Checked setter or later through the message
                // queue.
                Find<CheckBox>(settings, "HTTPCfgWrite_cb").Checked = true;
                for (int i = 0; i < 100 && !settings.bHTTPConfigRead; i++)
                {
                    Thread.Sleep(10);
                    Application.DoEvents();
                }
                Assert.True(Find<CheckBox>(settings, "HTTPCfgRead_cb").Checked);
                // With both rights on, Personal Assistant drops its hint and shows plain Active.
                Assert.Equal("Active", State(settings, "Personal Assistant"));
            }
        }

        [Theory]
        [InlineData("chkTAPI", "Warning: unsecured UDP port")]
        [InlineData("HTTPCfgRead_cb", "Warning: unsecured TCP port")]
        [InlineData("m_chkSysMonitor", "Warning: unsecured TCP and UDP ports")]
        public void CheckingABoxWarnsOfItsUnsecuredPort(string box, string warning)
        {
            using (Form form = new Form())
            {
                LegacyApplicationSettings settings = Open(form);
                // The warning provider is a private field and is read by its name. If the field is
                // renamed, GetField returns null and GetValue throws NullReferenceException.
                ErrorProvider warnings = (ErrorProvider)typeof(LegacyApplicationSettings)
                    .GetField("warningProvider", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(settings);
                CheckBox checkBox = Find<CheckBox>(settings, box);
                checkBox.Checked = true;
                // For a control with no error set, ErrorProvider.GetError returns an empty string
                // rather than null, so the check below shows that unchecking the box clears its
                // warning.
                Assert.Equal(warning, warnings.GetError(checkBox));
                checkBox.Checked = false;
                Assert.Equal("", warnings.GetError(checkBox));
            }
        }

        [Fact]
        public void RebootStaysSetWhileFirmwareUpdateIsOn()
        {
            using (Form form = new Form())
            {
                LegacyApplicationSettings settings = Open(form);
                CheckBox configWrite = Find<CheckBox>(settings, "m_chkLegacyConfigurationWrite");
                configWrite.Checked = true;
                configWrite.Checked = false;
                // Without firmware update, turning config write on and then off leaves reboot
                // false.
                Assert.False(settings.bReboot);

                // With the program code box ticked, the same on-off toggle of config write must
                // leave reboot set.
                Find<CheckBox>(settings, "m_chkProgramCode").Checked = true;
                configWrite.Checked = true;
                configWrite.Checked = false;
                Assert.True(settings.bReboot);
            }
        }

        [Fact]
        public void TftpServerOffDisablesItsBoxesButKeepsTheirValues()
        {
            using (Form form = new Form())
            {
                LegacyApplicationSettings settings = Open(form);
                CheckBox server = Find<CheckBox>(settings, "m_chkTFTPServer");
                // Directory read is ticked before the server box is turned on and off, so the test
                // can show that the server going off keeps its value.
                Find<CheckBox>(settings, "m_chkTFTPDirRead").Checked = true;
                server.Checked = true;
                server.Checked = false;
                Assert.False(Find<CheckBox>(settings, "m_chkTFTPDirRead").Enabled);
                Assert.False(Find<CheckBox>(settings, "m_chkVMProActive").Enabled);
                Assert.True(settings.bTFTPDirRead);

                // Turning the server back on enables the dependent boxes again.
                server.Checked = true;
                Assert.True(Find<CheckBox>(settings, "m_chkVMProActive").Enabled);
            }
        }
    }
}
