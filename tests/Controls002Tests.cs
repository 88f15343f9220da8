/*
 * Tests the WindowsControlLibrary controls one behaviour at a time with xUnit facts and theories.
 * Except for the first test, each builds its control without a form. Tests reach inner parts by
 * control name through Find and drive them with Raise, then assert on public properties or on the
 * event arguments. The IP address cases keep the same octet limits as ValidateIPAddressEntry: a
 * first octet up to 223 for plain addresses and up to 255 for net masks.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using WindowsControlLibrary;
using Xunit;

namespace Tests
{
    // WinForms: run under xvfb-run. The controls' event handlers are reached by raising the
    // controls' own protected On* methods, as a keystroke or a click would.
    public class Controls002Tests
    {
        /// <summary>
        /// Looks up the non-public instance method whose single parameter is exactly the runtime
        /// type of e, and invokes it. The same e comes back, so a caller can read Handled or Cancel
        /// as the handler left them.
        /// </summary>
        private static EventArgs Raise(Control c, string method, EventArgs e)
        {
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null)
                .Invoke(c, new object[] { e });
            return e;
        }

        /// <summary>
        /// Searches all nested children and takes the first match; a missing name throws on the
        /// index, and a wrong type throws on the cast.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        [Fact]
        public void EveryControlOpensOnAForm()
        {
            using (Form form = new Form())
            {
                Control[] controls = { new IPAddressControl(), new IPNetMaskControl(), new DatePickerEx(),
                    new CheckboxLabel(), new TextBoxNumericEx(), new UserRightsOptions() };
                form.Controls.AddRange(controls);
                // Showing the form and pumping the message queue is what creates the window
                // handles the assertion checks.
                form.Show();
                Application.DoEvents();
                Assert.All(controls, c => Assert.True(c.IsHandleCreated));
            }
        }

        /// <summary>
        /// The fields are numbered from 0, so txtField1 holds the second octet. Typing 020 into the
        /// fourth field reads back as 20, so the leading zero is dropped.
        /// </summary>
        [Fact]
        public void IPAddressControlTextGoesInAndOutThroughTheFourFields()
        {
            IPAddressControl ip = new IPAddressControl();
            ip.Text = "192.168.0.1";
            Assert.Equal("168", Find<TextBox>(ip, "txtField1").Text);

            Find<TextBox>(ip, "txtField3").Text = "020";
            Assert.Equal("192.168.0.20", ip.Text);
            Assert.Equal(System.Net.IPAddress.Parse("192.168.0.20"), ip.IPAddress);
        }

        [Theory]
        [InlineData("not an address")]
        [InlineData("")]
        public void IPAddressControlTurnsTextThatIsNoAddressIntoZeros(string text)
        {
            IPAddressControl ip = new IPAddressControl();
            ip.Text = text;
            Assert.Equal("0.0.0.0", ip.Text);
        }

        /// <summary>
        /// The cursor is put at the end so the key is appended. For example, 25 then 5 makes 255
        /// and is taken, while 25 then 6 makes 256 and is refused; letters and the dot are refused
        /// in this field. Handled set to true means refused.
        /// </summary>
        [Theory]
        [InlineData("25", '5', false)]
        [InlineData("25", '6', true)]
        [InlineData("1", 'a', true)]
        [InlineData("1", '.', true)]
        public void IPAddressFieldRefusesKeysThatMakeNoOctet(string text, char key, bool refused)
        {
            IPAddressControl ip = new IPAddressControl();
            TextBox field = Find<TextBox>(ip, "txtField0");
            field.Text = text;
            field.SelectionStart = field.TextLength;
            KeyPressEventArgs e = (KeyPressEventArgs)Raise(field, "OnKeyPress", new KeyPressEventArgs(key));
            Assert.Equal(refused, e.Handled);
        }

        [Theory]
        [InlineData(false, "224", true)]
        [InlineData(false, "223", false)]
        [InlineData(true, "255", false)]
        public void FirstOctetAbove223IsAnErrorUnlessNetMasksAreAllowed(bool netMask, string octet, bool error)
        {
            IPAddressControl ip = netMask ? new IPNetMaskControl() : new IPAddressControl();
            ip.Text = "10.0.0.1";
            TextBox field = Find<TextBox>(ip, "txtField0");
            field.Text = octet;
            Raise(field, "OnValidating", new CancelEventArgs());

            Assert.Equal(error, ip.HasError);
            Assert.Equal(error ? "10.0.0.1" : octet + ".0.0.1", ip.Text);
            ip.Text = "10.0.0.2";
            Assert.False(ip.HasError);
        }

        /// <summary>
        /// With no earlier address to go back to, the refused 224 stays in the text.
        /// </summary>
        [Fact]
        public void OctetErrorBeforeAnyAddressWasSetKeepsTheTypedText()
        {
            IPAddressControl ip = new IPAddressControl();
            TextBox field = Find<TextBox>(ip, "txtField0");
            field.Text = "224";
            Raise(field, "OnValidating", new CancelEventArgs());

            Assert.True(ip.HasError);
            Assert.Equal("224.0.0.0", ip.Text);
        }

        /// <summary>
        /// Text that is not all digits cancels validation and puts 0 in the field.
        /// </summary>
        [Fact]
        public void IPAddressFieldWithOtherThanDigitsIsResetToZero()
        {
            IPAddressControl ip = new IPAddressControl();
            TextBox field = Find<TextBox>(ip, "txtField2");
            field.Text = "1x";
            CancelEventArgs e = (CancelEventArgs)Raise(field, "OnValidating", new CancelEventArgs());
            Assert.True(e.Cancel);
            Assert.Equal("0", field.Text);
        }

        [Fact]
        public void IPNetMaskControlKeepsItsAssociatedAddressAgainstNull()
        {
            // Setting null is ignored, so the earlier address stays.
            IPNetMaskControl mask = new IPNetMaskControl();
            mask.AssociatedIPAddress = System.Net.IPAddress.Loopback;
            mask.AssociatedIPAddress = null;
            Assert.Equal(System.Net.IPAddress.Loopback, mask.AssociatedIPAddress);
        }

        /// <summary>
        /// Date set in code never raises DateChanged. A DateTime with zero ticks counts as no date,
        /// showing &lt;None&gt; with the null-date box ticked.
        /// </summary>
        [Fact]
        public void DatePickerShowsTheDateOrTheNullDateWithoutRaisingDateChanged()
        {
            DatePickerEx picker = new DatePickerEx();
            int changes = 0;
            picker.DateChanged += delegate { changes++; };
            DateTime date = new DateTime(2024, 3, 5);

            picker.Date = date;
            Assert.Equal(date.ToShortDateString(), Find<ComboBox>(picker, "cboDateText").Text);
            Assert.False(Find<CheckBox>(picker, "chkNullDate").Checked);

            picker.Date = new DateTime();
            Assert.Equal("<None>", Find<ComboBox>(picker, "cboDateText").Text);
            Assert.True(Find<CheckBox>(picker, "chkNullDate").Checked);
            Assert.Equal(0, changes);
        }

        /// <summary>
        /// Each tick change raises DateChanged once, so two changes here. Unticking takes the
        /// calendar's current selection as the date.
        /// </summary>
        [Fact]
        public void DatePickerNullDateCheckboxClearsAndRestoresTheDate()
        {
            DatePickerEx picker = new DatePickerEx();
            int changes = 0;
            picker.DateChanged += delegate { changes++; };
            picker.Date = new DateTime(2024, 3, 5);
            CheckBox nullDate = Find<CheckBox>(picker, "chkNullDate");
            MonthCalendar calendar = Find<MonthCalendar>(picker, "CalendarView");

            nullDate.Checked = true;
            Assert.Equal(0, picker.Date.Ticks);
            Assert.False(calendar.Enabled);

            nullDate.Checked = false;
            Assert.Equal(calendar.SelectionStart, picker.Date);
            Assert.True(calendar.Enabled);
            Assert.Equal(2, changes);
        }

        /// <summary>
        /// Dropping down grows the picker to MaximumSize, and a selected date shrinks it back to
        /// MinimumSize. SetDate comes first so the calendar's own selection agrees with the date
        /// the event carries.
        /// </summary>
        [Fact]
        public void DatePickerDropsDownAndTakesTheDateSelectedOnTheCalendar()
        {
            DatePickerEx picker = new DatePickerEx();
            int changes = 0;
            picker.DateChanged += delegate { changes++; };
            MonthCalendar calendar = Find<MonthCalendar>(picker, "CalendarView");
            DateTime date = new DateTime(2023, 7, 14);

            Raise(Find<ComboBox>(picker, "cboDateText"), "OnDropDown", EventArgs.Empty);
            Assert.Equal(picker.MaximumSize, picker.Size);

            calendar.SetDate(date);
            Raise(calendar, "OnDateSelected", new DateRangeEventArgs(date, date));
            Assert.Equal(date, picker.Date);
            Assert.Equal(1, changes);
            Assert.Equal(picker.MinimumSize, picker.Size);
        }

        [Fact]
        public void DatePickerClosesOnEscape()
        {
            DatePickerEx picker = new DatePickerEx();
            Raise(Find<ComboBox>(picker, "cboDateText"), "OnDropDown", EventArgs.Empty);
            Raise(picker, "OnKeyDown", new KeyEventArgs(Keys.Escape));
            Assert.Equal(picker.MinimumSize, picker.Size);
        }

        /// <summary>
        /// A click toggles the linked box only when that box is enabled; a disabled one stays
        /// unchecked.
        /// </summary>
        [Theory]
        [InlineData(true, true)]
        [InlineData(false, false)]
        public void CheckboxLabelClickTogglesOnlyAnEnabledLinkedCheckbox(bool enabled, bool checkedAfter)
        {
            CheckBox box = new CheckBox();
            box.Enabled = enabled;
            CheckboxLabel label = new CheckboxLabel();
            label.LinkedCheckBox = box;
            Raise(label, "OnClick", EventArgs.Empty);
            Assert.Equal(checkedAfter, box.Checked);
        }

        /// <summary>
        /// Backspace is let through with the digits, while the minus sign is refused like any other
        /// character.
        /// </summary>
        [Theory]
        [InlineData('7', false)]
        [InlineData('\b', false)]
        [InlineData('a', true)]
        [InlineData('-', true)]
        public void TextBoxNumericExAcceptsDigitsOnly(char key, bool refused)
        {
            KeyPressEventArgs e = (KeyPressEventArgs)Raise(new TextBoxNumericEx(), "OnKeyPress", new KeyPressEventArgs(key));
            Assert.Equal(refused, e.Handled);
        }

        [Fact]
        public void UserRightsTemplateAlsoLocksAndClearingItKeepsTheLock()
        {
            // Setting the template option clears the unlocked option, and clearing the template
            // afterwards does not bring it back.
            UserRightsOptions options = new UserRightsOptions();
            options.TemplateOption = true;
            Assert.False(options.UnLockedOption);

            options.TemplateOption = false;
            Assert.False(options.TemplateOption);
            Assert.False(options.UnLockedOption);
        }

        /// <summary>
        /// After ReadOnly is set, only the first assignment takes effect. The later template false
        /// and unlocked true leave template true and unlocked false.
        /// </summary>
        [Fact]
        public void ReadOnlyUserRightsAreSetOnceAndTemplateUsesUpTheLock()
        {
            UserRightsOptions options = new UserRightsOptions();
            options.ReadOnly = true;
            options.TemplateOption = true;
            options.TemplateOption = false;
            options.UnLockedOption = true;

            Assert.True(options.TemplateOption);
            Assert.False(options.UnLockedOption);
        }
    }
}
