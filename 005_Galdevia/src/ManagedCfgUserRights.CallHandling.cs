/*
 * Presents per-feature user rights as single flags packed into the preserved2 and preserved3
 * fields of a native restrictions record, reached through the _cfgUserRestrictions pointer. Most
 * features get three linked members. A template_ property tests its bit against a mask and sets or
 * clears it in place. An unlocked_ property is simply the negation of that same test. A
 * _conditions property turns the bit into an RCTemplate or RCNone condition id and writes back
 * only through the template_ setter. Each bit access dereferences the pointer directly, so the
 * record must exist before any of these members is touched. Voice recording and off-hook operation
 * return fixed values with no backing bit.
 */
using System.Linq;
using System.Diagnostics;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security; 
using System.Diagnostics.Contracts;

using System.Xml.Serialization;


    #region class ManagedCfgUserRights
    /// <summary>
    /// Configure User's right to perform certain operations
    /// </summary>
    /// <remarks>
    /// <para>
    /// This allows you to block users from being able to perform certain operations. 
    /// In some cases, access can be granted or denied depending on feature conditions.
    /// </para>
    /// </remarks>
    public partial class ManagedCfgUserRights : ManagedRecord
    {        
		/// <summary>
		/// Getter is true only when every bit of the mask is set in preserved2; setter changes just
		/// those mask bits and leaves the rest of the field as it was.
		/// </summary>
		public unsafe bool template_cannot_be_intruded
		{
			get { return ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_CANNOT_BE_INTRUDED) == UserRights.TEMPLATE_CANNOT_BE_INTRUDED); }
			set
			{
			    // Example with a mask of 0x02 and preserved2 = 0x09: setting ORs in the mask to
			    // give 0x0B, and clearing ANDs with the complement, turning 0x0B back into 0x09.
			    if (value)
			        _cfgUserRestrictions->preserved2 |= UserRights.TEMPLATE_CANNOT_BE_INTRUDED;
			    else
			        _cfgUserRestrictions->preserved2 &= ~UserRights.TEMPLATE_CANNOT_BE_INTRUDED;
			}
		}

        /// <summary>
        /// Read-only inverse of template_cannot_be_intruded: true exactly when the template bit is
        /// not fully set. To change it, write the template_ property or the _conditions property.
        /// </summary>
        public unsafe bool unlocked_cannot_be_intruded
        {
            get { return ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_CANNOT_BE_INTRUDED) != UserRights.TEMPLATE_CANNOT_BE_INTRUDED); }
        }

		/// <summary>
		/// Getter tests for any mask bit (!= 0) while template_cannot_be_intruded requires all of
		/// them; for a single-bit mask the two agree.
		/// </summary>
		public unsafe ManagedUserRightConditionId cannot_be_intruded_conditions
		{
			get
			{
				if ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_CANNOT_BE_INTRUDED) != 0)
					return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate);
				else
					return new ManagedUserRightConditionId(UserRightConditionType.RCNone);
			}
			set 
			{
				// Only RCTemplate sets the bit; RCNone, RCLocked or any other type clears it, so
				// writing RCLocked reads back as RCNone.
				if (value.Native == UserRightConditionType.RCTemplate)
					template_cannot_be_intruded = true;
				else
					template_cannot_be_intruded = false;
			}
		}
		/// <summary>
		/// Same set/clear pattern as the preserved2 flags, but this bit is in preserved3, so the
		/// mask constant must be applied to preserved3 in all three AutoIntDeny members.
		/// </summary>
		public unsafe bool template_AutoIntDeny
		{
			get { return ((_cfgUserRestrictions->preserved3 & UserRights.TEMPLATE_AUTOINT_DENY) == UserRights.TEMPLATE_AUTOINT_DENY); }
			set
			{
			    if (value)
			        _cfgUserRestrictions->preserved3 |= UserRights.TEMPLATE_AUTOINT_DENY;
			    else
			        _cfgUserRestrictions->preserved3 &= ~UserRights.TEMPLATE_AUTOINT_DENY;
			}
		}

        /// <summary>
        /// True when the AutoIntDeny bit in preserved3 is clear; it is always the exact opposite of
        /// template_AutoIntDeny.
        /// </summary>
        public unsafe bool unlocked_AutoIntDeny
        {
            get { return ((_cfgUserRestrictions->preserved3 & UserRights.TEMPLATE_AUTOINT_DENY) != UserRights.TEMPLATE_AUTOINT_DENY); }
        }

		/// <summary>
		/// Maps the preserved3 bit to RCTemplate when any mask bit is set, else RCNone; the setter
		/// goes through template_AutoIntDeny, so only the one bit changes.
		/// </summary>
		public unsafe ManagedUserRightConditionId AutoIntDeny_conditions
		{
			get
			{
				if ((_cfgUserRestrictions->preserved3 & UserRights.TEMPLATE_AUTOINT_DENY) != 0)
					return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate);
				else
					return new ManagedUserRightConditionId(UserRightConditionType.RCNone);
			}
			set 
			{
				if (value.Native == UserRightConditionType.RCTemplate)
					template_AutoIntDeny = true;
				else
					template_AutoIntDeny = false;
			}
		}
		/// <summary>
		/// Also stored in preserved3, next to AutoIntDeny and acw_control. Every read and write
		/// here must use preserved3, or a different flag in preserved2 would be toggled instead.
		/// </summary>
		public unsafe bool template_BlockForwarding
		{
			get { return ((_cfgUserRestrictions->preserved3 & UserRights.TEMPLATE_BLOCKFORWARD) == UserRights.TEMPLATE_BLOCKFORWARD); }
			set
			{
			    if (value)
			        _cfgUserRestrictions->preserved3 |= UserRights.TEMPLATE_BLOCKFORWARD;
			    else
			        _cfgUserRestrictions->preserved3 &= ~UserRights.TEMPLATE_BLOCKFORWARD;
			}
		}

        /// <summary>
        /// Negation of the BlockForwarding test on preserved3; it has no setter of its own.
        /// </summary>
        public unsafe bool unlocked_BlockForwarding
        {
            get { return ((_cfgUserRestrictions->preserved3 & UserRights.TEMPLATE_BLOCKFORWARD) != UserRights.TEMPLATE_BLOCKFORWARD); }
        }

		/// <summary>
		/// Any set mask bit yields RCTemplate and a clear bit yields RCNone. On write, every
		/// condition except RCTemplate clears the flag.
		/// </summary>
		public unsafe ManagedUserRightConditionId BlockForwarding_conditions
		{
			get
			{
				if ((_cfgUserRestrictions->preserved3 & UserRights.TEMPLATE_BLOCKFORWARD) != 0)
					return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate);
				else
					return new ManagedUserRightConditionId(UserRightConditionType.RCNone);
			}
			set 
			{
				if (value.Native == UserRightConditionType.RCTemplate)
					template_BlockForwarding = true;
				else
					template_BlockForwarding = false;
			}
		}
		/// <summary>
		/// Call-waiting flag in preserved2; the getter uses the full-mask comparison, so a
		/// partially set mask would read as false.
		/// </summary>
		public unsafe bool template_call_waiting
		{
			get { return ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_CALL_WAITING) == UserRights.TEMPLATE_CALL_WAITING); }
			set
			{
			    if (value)
			        _cfgUserRestrictions->preserved2 |= UserRights.TEMPLATE_CALL_WAITING;
			    else
			        _cfgUserRestrictions->preserved2 &= ~UserRights.TEMPLATE_CALL_WAITING;
			}
		}

        /// <summary>
        /// Used by call_waiting_conditions as its second test, so changing how it is computed
        /// changes what that getter returns.
        /// </summary>
        public unsafe bool unlocked_call_waiting
        {
            get { return ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_CALL_WAITING) != UserRights.TEMPLATE_CALL_WAITING); }
        }

		/// <summary>
		/// Checks the template bit first and then falls back to unlocked_call_waiting. Because
		/// unlocked_call_waiting is true whenever the bit is clear, a clear bit yields RCNone.
		/// </summary>
		public unsafe ManagedUserRightConditionId call_waiting_conditions
		{
			get
			{
				if ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_CALL_WAITING) != 0)
					return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate);
				else if (unlocked_call_waiting)
					return new ManagedUserRightConditionId(UserRightConditionType.RCNone);
				else
					return new ManagedUserRightConditionId(UserRightConditionType.RCLocked);
			}
			set 
			{
				// Round trip: assigning RCLocked clears the bit, and the getter then reports
				// RCNone.
				if (value.Native == UserRightConditionType.RCTemplate)
					template_call_waiting = true;
				else
					template_call_waiting = false;
			}
		}
		/// <summary>
		/// Busy-on-held flag in preserved2, set and cleared in place through the record pointer.
		/// </summary>
		public unsafe bool template_busy_on_held
		{
			get { return ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_BUSY_ON_HELD) == UserRights.TEMPLATE_BUSY_ON_HELD); }
			set
			{
			    if (value)
			        _cfgUserRestrictions->preserved2 |= UserRights.TEMPLATE_BUSY_ON_HELD;
			    else
			        _cfgUserRestrictions->preserved2 &= ~UserRights.TEMPLATE_BUSY_ON_HELD;
			}
		}

        public unsafe bool unlocked_busy_on_held
        {
            get { return ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_BUSY_ON_HELD) != UserRights.TEMPLATE_BUSY_ON_HELD); }
        }

		/// <summary>
		/// Same two-step test as call_waiting_conditions: the template bit first, then
		/// unlocked_busy_on_held. With the bit clear, the result is RCNone.
		/// </summary>
		public unsafe ManagedUserRightConditionId busy_on_held_conditions
		{
			get
			{
				if ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_BUSY_ON_HELD) != 0)
					return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate);
				else if (unlocked_busy_on_held)
					return new ManagedUserRightConditionId(UserRightConditionType.RCNone);
				else
					return new ManagedUserRightConditionId(UserRightConditionType.RCLocked);
			}
			set 
			{
				// Any condition other than RCTemplate, including RCLocked, clears the busy-on-held
				// bit.
				if (value.Native == UserRightConditionType.RCTemplate)
					template_busy_on_held = true;
				else
					template_busy_on_held = false;
			}
		}
		/// <summary>
		/// Account-code flag in preserved2. The _conditions setter below drives this property, so
		/// both stay consistent through the single bit.
		/// </summary>
		public unsafe bool template_force_account_code
		{
			get { return ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_FORCE_ACCT_CODE) == UserRights.TEMPLATE_FORCE_ACCT_CODE); }
			set
			{
			    if (value)
			        _cfgUserRestrictions->preserved2 |= UserRights.TEMPLATE_FORCE_ACCT_CODE;
			    else
			        _cfgUserRestrictions->preserved2 &= ~UserRights.TEMPLATE_FORCE_ACCT_CODE;
			}
		}

        public unsafe bool unlocked_force_account_code
        {
            get { return ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_FORCE_ACCT_CODE) != UserRights.TEMPLATE_FORCE_ACCT_CODE); }
        }

		/// <summary>
		/// Only two outcomes here: RCTemplate when the bit is set, RCNone otherwise.
		/// </summary>
		public unsafe ManagedUserRightConditionId force_account_code_conditions
		{
			get
			{
				if ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_FORCE_ACCT_CODE) != 0)
					return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate);
				else
					return new ManagedUserRightConditionId(UserRightConditionType.RCNone);
			}
			set 
			{
				if (value.Native == UserRightConditionType.RCTemplate)
					template_force_account_code = true;
				else
					template_force_account_code = false;
			}
		}
		/// <summary>
		/// Authorization-code flag in preserved2, using the same OR / AND-NOT update that leaves
		/// neighbouring bits unchanged.
		/// </summary>
		public unsafe bool template_force_auth_code
		{
			get { return ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_FORCE_AUTH_CODE) == UserRights.TEMPLATE_FORCE_AUTH_CODE); }
			set
			{
			    if (value)
			        _cfgUserRestrictions->preserved2 |= UserRights.TEMPLATE_FORCE_AUTH_CODE;
			    else
			        _cfgUserRestrictions->preserved2 &= ~UserRights.TEMPLATE_FORCE_AUTH_CODE;
			}
		}

        public unsafe bool unlocked_force_auth_code
        {
            get { return ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_FORCE_AUTH_CODE) != UserRights.TEMPLATE_FORCE_AUTH_CODE); }
        }

		public unsafe ManagedUserRightConditionId force_auth_code_conditions
		{
			get
			{
				if ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_FORCE_AUTH_CODE) != 0)
					return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate);
				else
					return new ManagedUserRightConditionId(UserRightConditionType.RCNone);
			}
			set 
			{
				if (value.Native == UserRightConditionType.RCTemplate)
					template_force_auth_code = true;
				else
					template_force_auth_code = false;
			}
		}
		/// <summary>
		/// csr flag in preserved2; template_csr and unlocked_csr can never both be true or both be
		/// false.
		/// </summary>
		public unsafe bool template_csr
		{
			get { return ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_CSR) == UserRights.TEMPLATE_CSR); }
			set
			{
			    if (value)
			        _cfgUserRestrictions->preserved2 |= UserRights.TEMPLATE_CSR;
			    else
			        _cfgUserRestrictions->preserved2 &= ~UserRights.TEMPLATE_CSR;
			}
		}

        public unsafe bool unlocked_csr
        {
            get { return ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_CSR) != UserRights.TEMPLATE_CSR); }
        }

		public unsafe ManagedUserRightConditionId csr_conditions
		{
			get
			{
				if ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_CSR) != 0)
					return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate);
				else
					return new ManagedUserRightConditionId(UserRightConditionType.RCNone);
			}
			set 
			{
				if (value.Native == UserRightConditionType.RCTemplate)
					template_csr = true;
				else
					template_csr = false;
			}
		}
		/// <summary>
		/// acw_time flag in preserved2. It is a separate bit from template_acw_auto and
		/// template_acw_control, so each can be set on its own.
		/// </summary>
		public unsafe bool template_acw_time
		{
			get { return ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_ACW_TIME) == UserRights.TEMPLATE_ACW_TIME); }
			set
			{
			    if (value)
			        _cfgUserRestrictions->preserved2 |= UserRights.TEMPLATE_ACW_TIME;
			    else
			        _cfgUserRestrictions->preserved2 &= ~UserRights.TEMPLATE_ACW_TIME;
			}
		}

        public unsafe bool unlocked_acw_time
        {
            get { return ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_ACW_TIME) != UserRights.TEMPLATE_ACW_TIME); }
        }

		public unsafe ManagedUserRightConditionId acw_time_conditions
		{
			get
			{
				if ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_ACW_TIME) != 0)
					return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate);
				else
					return new ManagedUserRightConditionId(UserRightConditionType.RCNone);
			}
			set 
			{
				if (value.Native == UserRightConditionType.RCTemplate)
					template_acw_time = true;
				else
					template_acw_time = false;
			}
		}
		/// <summary>
		/// acw_auto flag in preserved2, independent of acw_time even though the names are close.
		/// </summary>
		public unsafe bool template_acw_auto
		{
			get { return ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_ACW_AUTO) == UserRights.TEMPLATE_ACW_AUTO); }
			set
			{
			    if (value)
			        _cfgUserRestrictions->preserved2 |= UserRights.TEMPLATE_ACW_AUTO;
			    else
			        _cfgUserRestrictions->preserved2 &= ~UserRights.TEMPLATE_ACW_AUTO;
			}
		}

        public unsafe bool unlocked_acw_auto
        {
            get { return ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_ACW_AUTO) != UserRights.TEMPLATE_ACW_AUTO); }
        }

		public unsafe ManagedUserRightConditionId acw_auto_conditions
		{
			get
			{
				if ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_ACW_AUTO) != 0)
					return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate);
				else
					return new ManagedUserRightConditionId(UserRightConditionType.RCNone);
			}
			set 
			{
				if (value.Native == UserRightConditionType.RCTemplate)
					template_acw_auto = true;
				else
					template_acw_auto = false;
			}
		}
		/// <summary>
		/// Unlike the other acw flags, this one lives in preserved3, so the mask must be applied to
		/// preserved3.
		/// </summary>
		public unsafe bool template_acw_control
		{
			get { return ((_cfgUserRestrictions->preserved3 & UserRights.TEMPLATE_ACW_CONTROL) == UserRights.TEMPLATE_ACW_CONTROL); }
			set
			{
			    if (value)
			        _cfgUserRestrictions->preserved3 |= UserRights.TEMPLATE_ACW_CONTROL;
			    else
			        _cfgUserRestrictions->preserved3 &= ~UserRights.TEMPLATE_ACW_CONTROL;
			}
		}

        public unsafe bool unlocked_acw_control
        {
            get { return ((_cfgUserRestrictions->preserved3 & UserRights.TEMPLATE_ACW_CONTROL) != UserRights.TEMPLATE_ACW_CONTROL); }
        }

		/// <summary>
		/// Reads preserved3, matching template_acw_control, and returns RCTemplate when any mask
		/// bit is set.
		/// </summary>
		public unsafe ManagedUserRightConditionId acw_control_conditions
		{
			get
			{
				if ((_cfgUserRestrictions->preserved3 & UserRights.TEMPLATE_ACW_CONTROL) != 0)
					return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate);
				else
					return new ManagedUserRightConditionId(UserRightConditionType.RCNone);
			}
			set 
			{
				if (value.Native == UserRightConditionType.RCTemplate)
					template_acw_control = true;
				else
					template_acw_control = false;
			}
		}
		/// <summary>
		/// DTMF call-control flag in preserved2, updated in place through the pointer.
		/// </summary>
		public unsafe bool template_dtmf_call_ctrl
		{
			get { return ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_DTMF_CALL_CTRL) == UserRights.TEMPLATE_DTMF_CALL_CTRL); }
			set
			{
			    if (value)
			        _cfgUserRestrictions->preserved2 |= UserRights.TEMPLATE_DTMF_CALL_CTRL;
			    else
			        _cfgUserRestrictions->preserved2 &= ~UserRights.TEMPLATE_DTMF_CALL_CTRL;
			}
		}

        public unsafe bool unlocked_dtmf_call_ctrl
        {
            get { return ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_DTMF_CALL_CTRL) != UserRights.TEMPLATE_DTMF_CALL_CTRL); }
        }

		public unsafe ManagedUserRightConditionId dtmf_call_ctrl_conditions
		{
			get
			{
				if ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_DTMF_CALL_CTRL) != 0)
					return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate);
				else
					return new ManagedUserRightConditionId(UserRightConditionType.RCNone);
			}
			set 
			{
				if (value.Native == UserRightConditionType.RCTemplate)
					template_dtmf_call_ctrl = true;
				else
					template_dtmf_call_ctrl = false;
			}
		}
		/// <summary>
		/// Constant true with no backing bit, so no change to the restrictions record affects it.
		/// </summary>
		public        bool unlocked_voice_recording
        {
        	get { return true; }
        }
		/// <summary>
		/// Coverage flag in preserved2; the coverage_conditions setter below writes through this
		/// property.
		/// </summary>
		public unsafe bool template_coverage
		{
			get { return ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_COVERAGE) == UserRights.TEMPLATE_COVERAGE); }
			set
			{
			    if (value)
			        _cfgUserRestrictions->preserved2 |= UserRights.TEMPLATE_COVERAGE;
			    else
			        _cfgUserRestrictions->preserved2 &= ~UserRights.TEMPLATE_COVERAGE;
			}
		}

        public unsafe bool unlocked_coverage
        {
            get { return ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_COVERAGE) != UserRights.TEMPLATE_COVERAGE); }
        }

		public unsafe ManagedUserRightConditionId coverage_conditions
		{
			get
			{
				if ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_COVERAGE) != 0)
					return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate);
				else
					return new ManagedUserRightConditionId(UserRightConditionType.RCNone);
			}
			set 
			{
				if (value.Native == UserRightConditionType.RCTemplate)
					template_coverage = true;
				else
					template_coverage = false;
			}
		}
		/// <summary>
		/// Outgoing-call-bar flag in preserved2, set and cleared with the same mask.
		/// </summary>
		public unsafe bool template_outgoing_call_bar
		{
			get { return ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_OUT_CALL_BAR) == UserRights.TEMPLATE_OUT_CALL_BAR); }
			set
			{
			    if (value)
			        _cfgUserRestrictions->preserved2 |= UserRights.TEMPLATE_OUT_CALL_BAR;
			    else
			        _cfgUserRestrictions->preserved2 &= ~UserRights.TEMPLATE_OUT_CALL_BAR;
			}
		}

        public unsafe bool unlocked_outgoing_call_bar
        {
            get { return ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_OUT_CALL_BAR) != UserRights.TEMPLATE_OUT_CALL_BAR); }
        }

		public unsafe ManagedUserRightConditionId outgoing_call_bar_conditions
		{
			get
			{
				if ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_OUT_CALL_BAR) != 0)
					return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate);
				else
					return new ManagedUserRightConditionId(UserRightConditionType.RCNone);
			}
			set 
			{
				if (value.Native == UserRightConditionType.RCTemplate)
					template_outgoing_call_bar = true;
				else
					template_outgoing_call_bar = false;
			}
		}
		/// <summary>
		/// Constant false with no backing bit: off-hook operation is always reported as not
		/// unlocked, whatever the record holds.
		/// </summary>
		public bool			unlocked_off_hook_operation
		{
			get { return false; }
		}
		/// <summary>
		/// Getter always returns false and the setter discards its value, so assigning true reads
		/// back false and leaves the record unchanged.
		/// </summary>
		public bool template_off_hook_operation
		{
			get { return false; }
			set
			{
			}
		}
		
		/// <summary>
		/// Always RCLocked; this is consistent with unlocked_off_hook_operation being fixed at
		/// false.
		/// </summary>
		public ManagedUserRightConditionId off_hook_operation_conditions
		{
			get
			{
				return new ManagedUserRightConditionId(UserRightConditionType.RCLocked);
			}
			set 
			{
			    // Debug.Assert(false) reports a failure in builds with DEBUG defined; in other
			    // builds the call is compiled out and the assignment does nothing.
			    System.Diagnostics.Debug.Assert(false);
			}
		}
		/// <summary>
		/// Wrap-up-time flag in preserved2, updated in place without touching other bits.
		/// </summary>
		public unsafe bool template_wrap_up_time
		{
			get { return ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_WRAP_UP_TIME) == UserRights.TEMPLATE_WRAP_UP_TIME); }
			set
			{
			    if (value)
			        _cfgUserRestrictions->preserved2 |= UserRights.TEMPLATE_WRAP_UP_TIME;
			    else
			        _cfgUserRestrictions->preserved2 &= ~UserRights.TEMPLATE_WRAP_UP_TIME;
			}
		}

        public unsafe bool unlocked_wrap_up_time
        {
            get { return ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_WRAP_UP_TIME) != UserRights.TEMPLATE_WRAP_UP_TIME); }
        }

		/// <summary>
		/// Three-way getter like call_waiting_conditions: the template bit is checked first, then
		/// unlocked_wrap_up_time. A clear bit yields RCNone.
		/// </summary>
		public unsafe ManagedUserRightConditionId wrap_up_time_conditions
		{
			get
			{
				if ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_WRAP_UP_TIME) != 0)
					return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate);
				else if (unlocked_wrap_up_time)
					return new ManagedUserRightConditionId(UserRightConditionType.RCNone);
				else
					return new ManagedUserRightConditionId(UserRightConditionType.RCLocked);
			}
			set 
			{
				// Writing RCLocked or RCNone clears the wrap-up-time bit; only RCTemplate sets it.
				if (value.Native == UserRightConditionType.RCTemplate)
					template_wrap_up_time = true;
				else
					template_wrap_up_time = false;
			}
		}
		/// <summary>
		/// No-answer-time flag in preserved2.
		/// </summary>
		public unsafe bool template_no_answer_time
		{
			get { return ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_NO_ANSWER_TIME) == UserRights.TEMPLATE_NO_ANSWER_TIME); }
			set
			{
			    if (value)
			        _cfgUserRestrictions->preserved2 |= UserRights.TEMPLATE_NO_ANSWER_TIME;
			    else
			        _cfgUserRestrictions->preserved2 &= ~UserRights.TEMPLATE_NO_ANSWER_TIME;
			}
		}

        public unsafe bool unlocked_no_answer_time
        {
            get { return ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_NO_ANSWER_TIME) != UserRights.TEMPLATE_NO_ANSWER_TIME); }
        }

		public unsafe ManagedUserRightConditionId no_answer_time_conditions
		{
			get
			{
				if ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_NO_ANSWER_TIME) != 0)
					return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate);
				else
					return new ManagedUserRightConditionId(UserRightConditionType.RCNone);
			}
			set 
			{
				if (value.Native == UserRightConditionType.RCTemplate)
					template_no_answer_time = true;
				else
					template_no_answer_time = false;
			}
		}
		/// <summary>
		/// Transfer-return-time flag in preserved2, set and cleared with its own mask.
		/// </summary>
		public unsafe bool template_transfer_return_time
		{
			get { return ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_TRANSFER_RETURN_TIME) == UserRights.TEMPLATE_TRANSFER_RETURN_TIME); }
			set
			{
			    if (value)
			        _cfgUserRestrictions->preserved2 |= UserRights.TEMPLATE_TRANSFER_RETURN_TIME;
			    else
			        _cfgUserRestrictions->preserved2 &= ~UserRights.TEMPLATE_TRANSFER_RETURN_TIME;
			}
		}

        public unsafe bool unlocked_transfer_return_time
        {
            get { return ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_TRANSFER_RETURN_TIME) != UserRights.TEMPLATE_TRANSFER_RETURN_TIME); }
        }

		public unsafe ManagedUserRightConditionId transfer_return_time_conditions
		{
			get
			{
				if ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_TRANSFER_RETURN_TIME) != 0)
					return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate);
				else
					return new ManagedUserRightConditionId(UserRightConditionType.RCNone);
			}
			set 
			{
				if (value.Native == UserRightConditionType.RCTemplate)
					template_transfer_return_time = true;
				else
					template_transfer_return_time = false;
			}
		}
		/// <summary>
		/// Button-programming flag in preserved2; it backs both unlocked_button_programming and
		/// button_programming_conditions.
		/// </summary>
		public unsafe bool template_button_programming
		{
			get { return ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_BUTTON_PROGRAMMING) == UserRights.TEMPLATE_BUTTON_PROGRAMMING); }
			set
			{
			    if (value)
			        _cfgUserRestrictions->preserved2 |= UserRights.TEMPLATE_BUTTON_PROGRAMMING;
			    else
			        _cfgUserRestrictions->preserved2 &= ~UserRights.TEMPLATE_BUTTON_PROGRAMMING;
			}
		}

        public unsafe bool unlocked_button_programming
        {
            get { return ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_BUTTON_PROGRAMMING) != UserRights.TEMPLATE_BUTTON_PROGRAMMING); }
        }		

        /// <summary>
        /// Bit set gives RCTemplate, bit clear gives RCNone; the setter writes only through
        /// template_button_programming.
        /// </summary>
        public unsafe ManagedUserRightConditionId button_programming_conditions
		{
			get
			{
				if ((_cfgUserRestrictions->preserved2 & UserRights.TEMPLATE_BUTTON_PROGRAMMING) != 0)
					return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate);
				else
					return new ManagedUserRightConditionId(UserRightConditionType.RCNone);
			}
			set 
			{
				if (value.Native == UserRightConditionType.RCTemplate)
					template_button_programming = true;
				else
					template_button_programming = false;
			}
		}
	}
	#endregion
