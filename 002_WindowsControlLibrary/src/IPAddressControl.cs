/*
 * Edits an IPv4 address as four numeric text boxes laid out with dot labels in a table panel, each
 * box wired to the same key, validation and text-change handlers. Keystrokes are filtered to
 * digits with a 0 to 255 cap. The caret jumps between boxes on '.', the arrow keys, Delete or
 * Backspace, and after a third digit. ToString joins the boxes into a dotted string that
 * GetIPAddress parses, while SetAddress writes an address back with suspendEvents keeping
 * TextChanged silent. Range errors from ValidationHelpers appear through the EP error provider,
 * and while EP holds one, the Text and IPAddress getters fall back to last_good_addr.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Net;
using System.Diagnostics;
using CoreServices.Validation;
using OfficeServ.Services.CoreServicesInterface;

namespace WindowsControlLibrary
{
    [
    DefaultProperty("Text"),
    DefaultEvent("TextChanged")
    ]
    public class IPAddressControl : System.Windows.Forms.UserControl
    {
        // Fields
        [Description("Raised when the text associated with the control changes")]
        public event EventHandler TextChanged
        {
            add
            {
                // Handlers are kept in onTextChanged and raised by OnTextChanged, not by the base
                // control's text-change mechanism.
                this.onTextChanged = (EventHandler)Delegate.Combine(this.onTextChanged, value);
            }
            remove
            {
                this.onTextChanged = (EventHandler)Delegate.Remove(this.onTextChanged, value);
            }
        }
        /// <summary>
        /// Passed to ValidateIPAddressEntry on every validation; it is set through
        /// AllowNetmaskInput and by IPNetMaskControl.
        /// </summary>
        internal bool allowNetMasks;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Read by panel1_Paint to choose between drawing a text-box style frame and setting a
        /// white background.
        /// </summary>
        internal bool drawBorder;
        /// <summary>
        /// EP's error text for this control is what HasError reports; txtField_Validating sets it
        /// on octet range errors.
        /// </summary>
        internal System.Windows.Forms.ErrorProvider EP;
        internal System.Windows.Forms.ErrorProvider IP;
        /// <summary>
        /// Changed only by SetAddress, and null until SetAddress is first called.
        /// </summary>
        private System.Net.IPAddress last_good_addr;
        private System.EventHandler onTextChanged;
        /// <summary>
        /// True only while SetAddress rewrites the four boxes, so OnTextChanged drops the resulting
        /// events.
        /// </summary>
        internal bool suspendEvents;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        internal System.Windows.Forms.TextBox txtField0;
        internal System.Windows.Forms.TextBox txtField1;
        internal System.Windows.Forms.TextBox txtField2;
        internal System.Windows.Forms.TextBox txtField3;
        internal System.Windows.Forms.ErrorProvider WP;

        // Properties
        [
        Bindable(true),
        Category("Appearance"),
        Description("The text associated with the control")
        ]
        public override string Text
        {
            get
            {
                if (this.HasError && this.last_good_addr != null)
                {
                    // last_good_addr changes only in SetAddress, so once an address has been set,
                    // typed values are ignored while an error is shown.
                    return this.last_good_addr.ToString();
                }
                // With no error, or if no address was ever set, the boxes' current contents are
                // returned.
                return this.ToString();
            }
            set
            {
                this.SetAddress(value);
            }
        }

        [Bindable(true)]
        public IPAddress IPAddress
        {
            get
            {
                // Returns null when EP shows an error before any SetAddress call. Otherwise it
                // returns the parsed boxes, or IPAddress.Any when they do not parse.
                if (this.HasError)
                {
                    return this.last_good_addr;
                }
                return this.GetIPAddress();
            }
            set
            {
                this.SetAddress(value);
            }
        }

        public bool AllowNetmaskInput
        {
            get
            {
                return this.allowNetMasks;
            }
            set
            {
                this.allowNetMasks = value;
            }
        }

        public bool ReadOnly
        {
            get
            {
                // Only txtField0 is read, because the setter keeps all four boxes in step.
                return this.txtField0.ReadOnly;
            }
            set
            {
                this.txtField0.ReadOnly = value;
                this.txtField1.ReadOnly = value;
                this.txtField2.ReadOnly = value;
                this.txtField3.ReadOnly = value;
                // The background mirrors the state: Control grey when read-only, Window when
                // editable.
                if (value)
                {
                    this.BackColor = SystemColors.Control;
                }
                else
                {
                    this.BackColor = SystemColors.Window;
                }
            }
        }

        public bool HasError
        {
            get
            {
                // Errors are attached to the control itself rather than to a box, so one lookup
                // covers all four boxes.
                return !string.IsNullOrEmpty(this.EP.GetError(this));
            }
        }

        [Browsable(false)]
        public bool DrawBorder
        {
            get
            {
                return this.drawBorder;
            }
            set
            {
                this.drawBorder = value;
            }
        }

        // Methods
        public IPAddressControl()
        {
            this.InitializeComponent();
            FixupControls(this);
            this.drawBorder = true;
        }

        public static void FixupControls(System.Windows.Forms.Control parent)
        {
            // The recursion reaches children of children, such as the text boxes inside
            // tableLayoutPanel1.
            foreach (System.Windows.Forms.Control c in parent.Controls)
            {
                FixupControls(c);
            }
        }

        private System.Net.IPAddress GetIPAddress()
        {
            System.Net.IPAddress result;
            if (System.Net.IPAddress.TryParse(this.ToString(), out result))
            {
                return result;
            }
            return System.Net.IPAddress.Any;
        }

        public virtual void SetAddress(System.Net.IPAddress ipAddr)
        {
            // Clearing EP and WP first leaves HasError false afterwards, and the new
            // last_good_addr becomes the fallback for later errors.
            this.EP.Clear();
            this.WP.Clear();
            if (ipAddr == null)
            {
                ipAddr = System.Net.IPAddress.Any;
            }
            this.last_good_addr = ipAddr;
            byte[] addressBytes = ipAddr.GetAddressBytes();
            // suspendEvents wraps the four writes so their TextChanged events do not reach
            // subscribers of this control.
            this.suspendEvents = true;
            this.txtField0.Text = Convert.ToString(addressBytes[0], 10);
            this.txtField1.Text = Convert.ToString(addressBytes[1], 10);
            this.txtField2.Text = Convert.ToString(addressBytes[2], 10);
            this.txtField3.Text = Convert.ToString(addressBytes[3], 10);
            this.suspendEvents = false;
        }

        public void SetAddress(string address)
        {
            System.Net.IPAddress ipAddr = null;
            // An empty string, or text that TryParse rejects, leaves ipAddr null, so the other
            // overload writes 0.0.0.0. For example, SetAddress("abc") sets every box to 0.
            if (!string.IsNullOrEmpty(address))
            {
                System.Net.IPAddress.TryParse(address, out ipAddr);
            }
            this.SetAddress(ipAddr);
        }

        public override string ToString()
        {
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            System.Windows.Forms.TextBox[] fields = new TextBox[] { this.txtField0, this.txtField1, this.txtField2, this.txtField3 };
            foreach (System.Windows.Forms.TextBox f in fields)
            {
                string str = f.Text.TrimStart(new char[] { '0' });
                if (string.IsNullOrEmpty(str))
                {
                    result.Append("0");
                }
                else
                {
                    result.Append(str);
                }
                // No dot is added after the box named txtField3, so that box must stay last in the
                // array.
                if (f.Name != "txtField3")
                {
                    result.Append(".");
                }
            }
            return result.ToString();
        }

        protected virtual void OnTextChanged(System.EventArgs e)
        {
            // Events are dropped while SetAddress is rewriting the boxes and when no handler is
            // attached.
            if ((!this.suspendEvents && (this.onTextChanged != null)))
            {
                this.onTextChanged(this, e);
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The error providers were created inside components, so components.Dispose releases
			// them after their icons. Any exception from icon disposal is swallowed so that this
			// still happens.
			if( disposing && (components != null) )
			{
                //Reclaim unmanaged resources held by the error provider icons
                try
                {
                    this.EP.Icon.Dispose();
                    this.WP.Icon.Dispose();
                    this.IP.Icon.Dispose();
                }
                catch { }

				components.Dispose();
			}
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WindowsControlLibrary.IPAddressControl));
            this.EP = new System.Windows.Forms.ErrorProvider(this.components);
            this.WP = new System.Windows.Forms.ErrorProvider(this.components);
            this.IP = new System.Windows.Forms.ErrorProvider(this.components);
            this.txtField3 = new System.Windows.Forms.TextBox();
            this.txtField2 = new System.Windows.Forms.TextBox();
            this.txtField0 = new System.Windows.Forms.TextBox();
            this.txtField1 = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.EP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IP)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // EP
            // 
            this.EP.BlinkRate = 500;
            this.EP.ContainerControl = this;
            resources.ApplyResources(this.EP, "EP");
            // 
            // WP
            // 
            this.WP.BlinkRate = 500;
            this.WP.ContainerControl = this;
            resources.ApplyResources(this.WP, "WP");
            // 
            // IP
            // 
            this.IP.BlinkRate = 500;
            this.IP.ContainerControl = this;
            resources.ApplyResources(this.IP, "IP");
            // 
            // txtField3
            // 
            this.txtField3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.txtField3, "txtField3");
            this.txtField3.Name = "txtField3";
            this.txtField3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtField_KeyUp);
            this.txtField3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtField_KeyPress);
            this.txtField3.Validating += new System.ComponentModel.CancelEventHandler(this.txtField_Validating);
            this.txtField3.TextChanged += new System.EventHandler(this.txtField_TextChanged);
            this.txtField3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtField_KeyDown);
            // 
            // txtField2
            // 
            this.txtField2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.txtField2, "txtField2");
            this.txtField2.Name = "txtField2";
            this.txtField2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtField_KeyUp);
            this.txtField2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtField_KeyPress);
            this.txtField2.Validating += new System.ComponentModel.CancelEventHandler(this.txtField_Validating);
            this.txtField2.TextChanged += new System.EventHandler(this.txtField_TextChanged);
            this.txtField2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtField_KeyDown);
            // 
            // txtField0
            // 
            this.txtField0.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.txtField0, "txtField0");
            this.txtField0.Name = "txtField0";
            this.txtField0.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtField_KeyUp);
            this.txtField0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtField_KeyPress);
            this.txtField0.Validating += new System.ComponentModel.CancelEventHandler(this.txtField_Validating);
            this.txtField0.TextChanged += new System.EventHandler(this.txtField_TextChanged);
            this.txtField0.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtField_KeyDown);
            // 
            // txtField1
            // 
            this.txtField1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.txtField1, "txtField1");
            this.txtField1.Name = "txtField1";
            this.txtField1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtField_KeyUp);
            this.txtField1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtField_KeyPress);
            this.txtField1.Validating += new System.ComponentModel.CancelEventHandler(this.txtField_Validating);
            this.txtField1.TextChanged += new System.EventHandler(this.txtField_TextChanged);
            this.txtField1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtField_KeyDown);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1", 
                                     System.Globalization.CultureInfo.InvariantCulture);
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.Controls.Add(this.Label3, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtField2, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtField3, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtField0, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.Label1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.Label2, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtField1, 2, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.TabStop = true;
            // 
            // Label3
            // 
            resources.ApplyResources(this.Label3, "Label3");
            this.Label3.BackColor = System.Drawing.Color.Black;
            this.Label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Label3.ForeColor = System.Drawing.Color.Black;
            this.Label3.Name = "Label3";
            this.Label3.UseMnemonic = false;
            // 
            // Label1
            // 
            resources.ApplyResources(this.Label1, "Label1");
            this.Label1.BackColor = System.Drawing.Color.Black;
            this.Label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Label1.ForeColor = System.Drawing.Color.Black;
            this.Label1.Name = "Label1";
            this.Label1.UseMnemonic = false;
            // 
            // Label2
            // 
            resources.ApplyResources(this.Label2, "Label2");
            this.Label2.BackColor = System.Drawing.Color.Black;
            this.Label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Label2.ForeColor = System.Drawing.Color.Black;
            this.Label2.Name = "Label2";
            this.Label2.UseMnemonic = false;
            // 
            // IPAddressControl
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tableLayoutPanel1);
            this.ForeColor = System.Drawing.SystemColors.Highlight;
            this.Name = "IPAddressControl";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.EP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IP)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

        #region Event Handlers
        /// <summary>
        /// Handles Delete, Backspace, Left and Right to move between boxes; other keys pass through
        /// untouched.
        /// </summary>
        internal virtual void txtField_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            System.Windows.Forms.TextBox textBox = (TextBox)sender;
            if ((e.KeyCode == System.Windows.Forms.Keys.Delete) || (e.KeyCode == System.Windows.Forms.Keys.Back))
            {
                this.EP.Clear();
                this.WP.Clear();
                // Acts only when the box is empty or fully selected, meaning the key would blank
                // it. The box is reset to "0" instead of being left empty.
                if ((textBox.TextLength == 0) || (textBox.SelectionLength >= textBox.TextLength))
                {
                    // processingTxtField0 is false for txtField0 and true for the other three
                    // boxes. It also supplies the nested and wrap arguments below.
                    bool processingTxtField0 = true;

                    if (textBox.Name == "txtField0")
                    {
                        processingTxtField0 = false;
                    }

                    textBox.Text = Convert.ToString(0, System.Globalization.CultureInfo.CurrentCulture);
                    // For boxes after the first, focus moves back to the previous box, and its
                    // text is selected so the next key overwrites it. For example, Backspace on an
                    // empty txtField2 lands in txtField1 with all of it selected.
                    if (processingTxtField0)
                    {
                        //Did it move somewhere else?
                        if (this.SelectNextControl(textBox, false, true, processingTxtField0, processingTxtField0))
                        {
                            textBox = this.ActiveControl as System.Windows.Forms.TextBox;

                            if (textBox != null)
                            {
                                textBox.SelectionStart = 0;
                                textBox.SelectionLength = textBox.TextLength;
                            }

                            e.Handled = true;
                            return;
                        }
                    }
                    else
                    {
                        // From txtField0, the search starts at the table panel and goes backward
                        // without nesting or wrapping, and the key is not marked handled.
                        this.SelectNextControl(textBox.Parent, false, true, processingTxtField0, processingTxtField0);
                        return;
                    }
                }
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Left)
            {
                // Left at caret position 0 jumps to the previous box and puts the selection start
                // at the end of its text.
                if (textBox.SelectionStart == 0)
                {
                    this.SelectNextControl(textBox, false, true, true, true);

                    textBox = this.ActiveControl as System.Windows.Forms.TextBox;

                    if (textBox != null)
                    {
                        textBox.SelectionStart = textBox.TextLength;
                        textBox.SelectionLength = textBox.TextLength;
                    }
                    return;
                }
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Right)
            {
                // Right jumps when the caret is at or just before the end, or the selection covers
                // all but at most one character. With "192", a caret at 2 gives 3 >= 3 and jumps,
                // while a caret at 1 stays; an empty box always jumps.
                if ((textBox.SelectionStart + 1 >= textBox.TextLength) ||
                    ((textBox.SelectionLength + 1) >= textBox.TextLength))
                {
                    // Only if focus actually moved is the caret put at the start of the new box
                    // and the key marked handled.
                    if (this.SelectNextControl(textBox, true, true, true, true))
                    {
                        textBox = this.ActiveControl as System.Windows.Forms.TextBox;

                        if (textBox != null)
                        {
                            textBox.SelectionStart = 0;
                            textBox.SelectionLength = 0;
                        }

                        e.Handled = true;
                    }
                }
            }
        }


        internal virtual void txtField_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // A '.' advances to the next box without wrapping and selects its text. It is never
            // inserted; in txtField3 it is simply swallowed.
            if (e.KeyChar == '.')
            {
                System.Windows.Forms.TextBox textBox = (TextBox)sender;

                if (textBox.Name != "txtField3")
                {
                    this.SelectNextControl(textBox, true, true, true, false);

                    textBox = this.ActiveControl as System.Windows.Forms.TextBox;

                    if (textBox != null)
                    {
                        textBox.SelectionStart = 0;
                        textBox.SelectionLength = textBox.TextLength;
                    }
                }

                e.Handled = true;
                return;
            }
            else if (!Char.IsNumber(e.KeyChar) && (e.KeyChar != '\b'))
            {
                // Only digits and backspace get through; letters, spaces and other punctuation are
                // discarded.
                e.Handled = true;
                return;
            }

            if (Char.IsNumber(e.KeyChar) && (sender is TextBox))
            {
                TextBox tb = (sender as TextBox);
                // newText predicts the box contents after the key, replacing any selection. For
                // example, "25" with the caret at the end plus '6' gives "256", which is rejected,
                // while '5' gives "255", which is allowed.
                string newText = tb.Text;

                if (tb.SelectionLength > 0)
                {
                    newText = newText.Remove(tb.SelectionStart, tb.SelectionLength);
                    newText = newText.Insert(tb.SelectionStart, e.KeyChar.ToString());
                }
                else
                {
                    newText = newText.Insert(tb.SelectionStart, e.KeyChar.ToString());
                }

                try
                {
                    // Characters that Char.IsNumber accepts but Convert.ToInt16 cannot parse, and
                    // digit strings too long for a short, throw and are rejected in the catch.
                    short val = Convert.ToInt16(newText);

                    if (val > 255)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                    e.Handled = true;
                }
            }
        }

        internal virtual void txtField_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Keys.D0 through D9 share their values with the characters '0' to '9', so the char
            // cast catches top-row digits. Numpad digits and Backspace are checked directly.
            if ((Char.IsNumber((char)e.KeyCode)) || (e.KeyCode == Keys.Back)
                || ((int)e.KeyCode >= (int)Keys.NumPad0 && (int)e.KeyCode <= (int)Keys.NumPad9))
            {
                System.Windows.Forms.TextBox textBox = (TextBox)sender;
                // A third digit typed with no selection completes the octet. The box is then
                // validated and, unless cancelled, focus moves to the next box with its text
                // selected; txtField3 keeps focus.
                if ((textBox.TextLength == 3) && (e.KeyCode != Keys.Back)
                    && textBox.SelectionLength == 0)
                {
                    System.ComponentModel.CancelEventArgs cancelEventArgs = new CancelEventArgs();
                    // Cancel is set only when the box holds a character that is neither a digit
                    // nor a control character. Range errors go to EP without cancelling.
                    this.txtField_Validating(sender, cancelEventArgs);

                    //If an invalid octet range wasn't entered, continue
                    if (cancelEventArgs.Cancel != true)
                    {
                        if (textBox.Name != "txtField3")
                        {
                            this.SelectNextControl(textBox, true, true, true, false);

                            textBox = this.ActiveControl as System.Windows.Forms.TextBox;
                            if (textBox != null)
                            {
                                textBox.SelectionStart = 0;
                                textBox.SelectionLength = textBox.TextLength;
                            }
                        }
                    }
                }
                else
                {
                    // Shorter entries, Backspace or an active selection clear any shown error
                    // while the user is still typing.
                    EP.Clear();
                    WP.Clear();
                }
            }
        }

        /// <summary>
        /// Runs both as the boxes' Validating handler and directly from txtField_KeyUp. A box
        /// containing any character other than a digit or control character is reset to "0" and
        /// cancelled; in a real Validating event, that keeps focus in the box.
        /// </summary>
        internal virtual void txtField_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            System.Windows.Forms.TextBox ipTextBox = (System.Windows.Forms.TextBox)sender;
            string input = ipTextBox.Text;

            char ch;
            for (int i = 0; i < input.Length; ++i)
            {
                ch = input[i];
                if (!char.IsDigit(ch) && !char.IsControl(ch))
                {
                    e.Cancel = true;
                    break;
                }
            }

            if (e.Cancel)
            {
                ipTextBox.Text = "0";
                return;
            }

            // octetCount is the box's position, 0 to 3, taken from its Name; txtField0 and any
            // other name give 0.
            int octetCount = 0;
            if (ipTextBox.Name == "txtField1")
            {
                octetCount = 1;
            }
            else if (ipTextBox.Name == "txtField2")
            {
                octetCount = 2;
            }
            else if (ipTextBox.Name == "txtField3")
            {
                octetCount = 3;
            }

            EP.Clear();
            WP.Clear();

            // The helper receives the current dotted address, the octet position, the box text and
            // whether netmasks are allowed. The ErrorType of its result decides what is shown.
            ValidationErrorInfo errorInfo = ValidationHelpers.ValidateIPAddressEntry(null, string.Empty,
                this.GetIPAddress(), octetCount, ipTextBox.Text, allowNetMasks, false);

            if (errorInfo != null)
            {
                switch (errorInfo.ErrorType)
                {
                    // Only an octet range error is displayed, on the whole control at its middle
                    // right with 3 pixels of padding, which makes HasError true. Other error types
                    // leave EP and WP clear.
                    case ValidationErrorType.InvalidOctetRangeError:
                        this.EP.SetIconPadding(this, 3);
                        this.EP.SetIconAlignment(this, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
                        this.EP.SetError(this, errorInfo.Error);
                        break;
                }
            }
        }

        private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // With drawBorder on, the themed TextEdit background is drawn over the client area
            // when visual styles are active and define that element; otherwise a sunken 3D border
            // is drawn on all four sides. With drawBorder off, nothing is drawn and the background
            // is set to white.
            if (this.drawBorder)
            {
                VisualStyleElement visualStyle =
                    VisualStyleElement.TextBox.TextEdit.Normal;
                if (Application.RenderWithVisualStyles &&
                    VisualStyleRenderer.IsElementDefined(visualStyle))
                {
                    VisualStyleRenderer renderer = new VisualStyleRenderer(visualStyle);
                    if (renderer != null)
                    {
                        renderer.DrawBackground(e.Graphics, this.ClientRectangle);
                    }
                    renderer = null;
                    return;
                }
                ControlPaint.DrawBorder3D(e.Graphics, this.ClientRectangle,
                    Border3DStyle.Sunken,
                    Border3DSide.Left | Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom);
                return;
            }
            this.BackColor = Color.White;
        }

        private void txtField_TextChanged(object sender, System.EventArgs e)
        {
            // Every box's text change is forwarded as this control's TextChanged, subject to the
            // suspendEvents check in OnTextChanged.
            this.OnTextChanged(e);
        }
        #endregion // Event Handlers

    }
}
