/*
 * A Label that acts as the clickable caption of a separate CheckBox. Once LinkedCheckBox is
 * assigned, clicking or double-clicking the label flips that box's Checked state, but only while
 * the box is enabled.
 */
namespace WindowsControlLibrary
{
    using System;
    using System.Windows.Forms;

    public class CheckboxLabel : Label
    {
        // Fields
        private CheckBox chbLinked;
        private System.ComponentModel.IContainer components;

        // Properties
        public CheckBox LinkedCheckBox
        {
            get
            {
                return this.chbLinked;
            }
            set
            {
                this.chbLinked = value;
            }
        }

        // Methods
        public CheckboxLabel()
        {
            this.InitializeComponent();
            // Label leaves TabStop off by default, so the constructor turns it on.
            this.TabStop = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }

        protected override void OnClick(EventArgs e)
        {
            // A null link or a disabled box makes the click do nothing. base.OnClick is never
            // called, so the label's own Click event is not raised either.
            if ((this.chbLinked != null) && this.chbLinked.Enabled)
            {
                this.chbLinked.Checked = !this.chbLinked.Checked;
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            // Uses the same guard as OnClick. Because base is not called, the label's DoubleClick
            // event is not raised.
            if ((this.chbLinked != null) && this.chbLinked.Enabled)
            {
                this.chbLinked.Checked = !this.chbLinked.Checked;
            }
        }
    }
}
