/*
 * Builds one window for trying the controls by hand. On the left is a fixed-width, single-column
 * strip of captioned controls, and a LegacyApplicationSettings control fills the rest. Caption
 * makes the small label that heads each control, and Application.Run keeps the form up until it is
 * closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IPO3p2Controls;
using WindowsControlLibrary;

namespace ControlsExample
{
    /// <summary>
    /// One form with the controls of WindowsControlLibrary (002) on the left and the
    /// application-rights control of IPO3p2Controls (003) on the right.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on its UI thread for services such as
        /// the clipboard and drag and drop.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Form form = new Form();
            form.Text = "Controls example";
            form.Size = new Size(1000, 640);

            CheckBox linked = new CheckBox();
            linked.Text = "Ticked by the label above";
            linked.AutoSize = true;
            CheckboxLabel clickMe = new CheckboxLabel();
            clickMe.Text = "Click this label";
            clickMe.AutoSize = true;
            clickMe.LinkedCheckBox = linked;

            FlowLayoutPanel left = new FlowLayoutPanel();
            left.FlowDirection = FlowDirection.TopDown;
            left.WrapContents = false;
            left.Dock = DockStyle.Left;
            left.Width = 320;
            left.Controls.AddRange(new Control[] {
                Caption("IP address"), new IPAddressControl(),
                Caption("Netmask"), new IPNetMaskControl(),
                Caption("Numbers only"), new TextBoxNumericEx(),
                Caption("User rights"), new UserRightsOptions(),
                Caption("Checkbox label"), clickMe, linked,
                Caption("Date (or none)"), new DatePickerEx() });

            LegacyApplicationSettings settings = new LegacyApplicationSettings();
            settings.Dock = DockStyle.Fill;

            // Docking is laid out from the last added control back. So left takes its strip first,
            // and settings then fills only what remains; added the other way round, the strip
            // would cover part of the filled area.
            form.Controls.Add(settings);
            form.Controls.Add(left);
            Application.Run(form);
        }

        static Label Caption(string text)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            // The top margin of 10 sets each caption apart from the control above it in the
            // top-down flow.
            label.Margin = new Padding(3, 10, 3, 0);
            return label;
        }
    }
}
