/*
 * Builds a drop-down date picker from a read-only combo box and a calendar panel, where the
 * control's own size is the open or closed state. Opening the combo enlarges the control to
 * MaximumSize. Picking a day, checking the null-date box, leaving the control or pressing Escape
 * shrinks it back to MinimumSize. The date is held in m_dtSelectedDate, with a default DateTime
 * (zero ticks) meaning no date, and UpdateData mirrors it into the combo's single item and the
 * checkbox. m_bInternalUpdate marks programmatic changes, so the change handlers skip refreshing
 * the display and raising DateChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsControlLibrary
{

    [DefaultProperty("Date"), DefaultEvent("DateChanged")]
    public class DatePickerEx : UserControl
    {
        #region Members

	    [Description("Raised when the Date associated with the control changes")]
	    public event EventHandler DateChanged
	    {
		    add { onDateChanged+=value; }
		    remove { onDateChanged-=value; }
	    }
	    /// <summary>
	    /// Backing delegate for DateChanged; it is null while no handler is attached, hence the
	    /// null checks before it is invoked.
	    /// </summary>
	    private EventHandler onDateChanged;

        /// <summary>
        /// The default value (Ticks 0) is the no-date state, which UpdateData shows as the
        /// placeholder item with chkNullDate checked.
        /// </summary>
        private DateTime m_dtSelectedDate = new DateTime();
        /// <summary>
        /// True while the constructor or the Date setter runs.
        /// </summary>
        private bool m_bInternalUpdate = false;
        private Size designSize = new Size();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox cboDateText;
        private PanelEx pnlCalendar;
        private System.Windows.Forms.MonthCalendar CalendarView;
        private System.Windows.Forms.CheckBox chkNullDate;

        #endregion

        #region Properties

		/// <summary>
		/// Setting Date raises no DateChanged. The flag stays set across UpdateData, so the
		/// checkbox toggle made there is ignored by chkNullDate_CheckedChanged; for example, Date =
		/// new DateTime() shows the placeholder and checks the box without disabling the calendar.
		/// </summary>
		public DateTime Date
		{
            get { return m_dtSelectedDate; }
			set 
            { 
                m_bInternalUpdate = true;
                m_dtSelectedDate = value;

                UpdateData();

                m_bInternalUpdate = false;
            }
		}
        #endregion

        #region Constructors and initialization
        public DatePickerEx()
        {
            //do not refresh control before the control shows up
            m_bInternalUpdate = true;
            InitializeComponent();
	        // The combo's own list is shrunk to one pixel because dropping it down opens the
	        // calendar panel instead, through cboDateText_DropDown.
	        cboDateText.DropDownHeight = 1;

            designSize = this.Size;

            //control is loaded, reset flag
	        m_bInternalUpdate = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The calendar and the null-date box sit inside pnlCalendar with TabStop off. MaximumSize
        /// 255x214 and MinimumSize 255x23 are the two sizes OpenControl and CloseControl switch
        /// between, with the width fixed at 255.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatePickerEx));
            this.cboDateText = new System.Windows.Forms.ComboBox();
            this.pnlCalendar = new PanelEx();
            this.CalendarView = new System.Windows.Forms.MonthCalendar();
            this.chkNullDate = new System.Windows.Forms.CheckBox();
            this.pnlCalendar.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboDateText
            // 
            resources.ApplyResources(this.cboDateText, "cboDateText");
            this.cboDateText.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDateText.FormattingEnabled = true;
            this.cboDateText.Name = "cboDateText";
            this.cboDateText.DropDown += new System.EventHandler(this.cboDateText_DropDown);
            // 
            // pnlCalendar
            // 
            this.pnlCalendar.BackColor = System.Drawing.SystemColors.Window;
            this.pnlCalendar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCalendar.Controls.Add(this.CalendarView);
            this.pnlCalendar.Controls.Add(this.chkNullDate);
            resources.ApplyResources(this.pnlCalendar, "pnlCalendar");
            this.pnlCalendar.Name = "pnlCalendar";
            // 
            // CalendarView
            // 
            resources.ApplyResources(this.CalendarView, "CalendarView");
            this.CalendarView.MaxSelectionCount = 1;
            this.CalendarView.Name = "CalendarView";
            this.CalendarView.TabStop = false;
            this.CalendarView.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.CalendarView_DateChanged);
            this.CalendarView.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.CalendarView_DateSelected);
            this.CalendarView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CalendarView_KeyPress);
            // 
            // chkNullDate
            // 
            resources.ApplyResources(this.chkNullDate, "chkNullDate");
            this.chkNullDate.ForeColor = System.Drawing.Color.Black;
            this.chkNullDate.Name = "chkNullDate";
            this.chkNullDate.TabStop = false;
            this.chkNullDate.UseVisualStyleBackColor = true;
            this.chkNullDate.CheckedChanged += new System.EventHandler(this.chkNullDate_CheckedChanged);
            // 
            // DatePickerEx
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pnlCalendar);
            this.Controls.Add(this.cboDateText);
            this.ForeColor = System.Drawing.Color.Transparent;
            this.MaximumSize = new System.Drawing.Size(255, 214);
            this.MinimumSize = new System.Drawing.Size(255, 23);
            this.Name = "DatePickerEx";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DatePickerEx_KeyDown);
            this.Leave += new System.EventHandler(this.DatePickerEx_Leave);
            this.pnlCalendar.ResumeLayout(false);
            this.pnlCalendar.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Customs API

        internal void CloseControl()
        {
            // Shrinking to MinimumSize hides the calendar panel, and IsDropedDown reads this size
            // as closed.
            this.Size = this.MinimumSize;
        }

        private void OpenControl()
        {
            this.Size = this.MaximumSize;

            // The panel fills the width less one pixel and the height below the combo less four.
            // For example, a 21-pixel combo gives a panel of 254 by 189.
            this.pnlCalendar.Size = new Size((this.MaximumSize.Width - 1),
                                             (this.MaximumSize.Height - this.cboDateText.Height - 4));
            this.pnlCalendar.BringToFront();
            this.pnlCalendar.Focus();
        }

        private bool IsDropedDown()
        {
            // Any size other than MinimumSize counts as open, so the open state needs no separate
            // flag.
            if (this.Size != this.MinimumSize)
                return true;

            return false;
        }

        private void UpdateData()
        {
            this.SuspendLayout();
	        // The combo always ends up with exactly one item, the date or the placeholder,
	        // selected at index 0.
	        this.cboDateText.Items.Clear();

	        if (this.m_dtSelectedDate.Ticks == 0)
	        {
		        string text =  string.Format("<{0}>", Properties.Resources.SELECT_NONE);
		        this.cboDateText.Items.Add(text);
		        // Setting Checked raises CheckedChanged only when the value actually changes.
		        // Inside the Date setter, that handler does nothing because m_bInternalUpdate is
		        // set.
		        this.chkNullDate.Checked = true;
	        }
	        else
	        {
		        this.chkNullDate.Checked = false;
		        // ToShortDateString follows the current culture's short date pattern.
		        this.cboDateText.Items.Add(this.m_dtSelectedDate.ToShortDateString());
	        }

	        this.cboDateText.SelectedIndex = 0;

            this.ResumeLayout();
        }

	    #endregion

	    #region Control Events Handlers
	    private void cboDateText_DropDown(object sender, EventArgs e)
	    {
		    this.OpenControl();
	    }

	    private void DatePickerEx_Leave(object sender, EventArgs e)
	    {
		    this.CloseControl();
	    }

	    private void CalendarView_DateChanged(object sender, DateRangeEventArgs e)
	    {
	    }

	    /// <summary>
	    /// Acts only while the panel is open, so it must run before CloseControl. The selection is
	    /// copied into m_dtSelectedDate before the m_bInternalUpdate check; only the refresh and
	    /// the event are skipped.
	    /// </summary>
	    private void CalendarViewDateChanged(object sender)
	    {
		    if (this.IsDropedDown())
		    {
			    // With MaxSelectionCount 1, SelectionStart is the one selected day.
			    MonthCalendar calendar = sender as MonthCalendar;
			    this.m_dtSelectedDate = calendar.SelectionStart;

			    if(this.m_bInternalUpdate)
				    return;

			    this.UpdateData();
			    EventArgs args = new EventArgs();
			    if(onDateChanged != null) { onDateChanged(this,args); }
		    }
	    }

	    /// <summary>
	    /// Checking the box resets the date to zero ticks, disables the calendar and closes the
	    /// panel. Unchecking takes the calendar's current selection again and re-enables it. Both
	    /// paths refresh the combo and raise DateChanged.
	    /// </summary>
	    private void chkNullDate_CheckedChanged(object sender, EventArgs e)
	    {
		    if (!this.m_bInternalUpdate)
		    {
			    CheckBox box = sender as CheckBox;

			    if (box.Checked)
			    {
				    this.m_dtSelectedDate = new DateTime();
				    this.CalendarView.Enabled = false;
				    this.CloseControl();
			    }
			    else
			    {
				    this.m_dtSelectedDate = this.CalendarView.SelectionStart;
				    this.CalendarView.Enabled = true;
			    }

			    this.UpdateData();
			    EventArgs args = new EventArgs();
			    if(onDateChanged != null) { onDateChanged(this,args); }
		    }
	    }

	    private void CalendarView_DateSelected(object sender, DateRangeEventArgs e)
	    {
		    // The order matters: CalendarViewDateChanged checks IsDropedDown, which would already
		    // be false after CloseControl.
		    this.CalendarViewDateChanged(sender);
		    this.CloseControl();
	    }

	    private void DatePickerEx_KeyDown(object sender, KeyEventArgs e)
	    {
		    if (e.KeyCode == Keys.Escape)
		    {
			    CloseControl();
		    }
	    }

        private void CalendarView_KeyPress(object sender, KeyPressEventArgs e)
        {
	    }
	    #endregion
    }
}
