/// <summary>
/// The template flags of a user rights record: each marks a setting as taken from the template.
/// Most are bits of the general template word (CfgUserRestrictions.preserved2, word 243);
/// AUTOINT_DENY, BLOCKFORWARD and ACW_CONTROL are bits of the advanced word (preserved3, word
/// 245). Each takes a bit no other flag of its word uses.
/// </summary>
public static class UserRights
{
	// Word 243 (preserved2)
	public const int TEMPLATE_CANNOT_BE_INTRUDED = 1 << 0;
	public const int TEMPLATE_CALL_WAITING = 1 << 6;
	public const int TEMPLATE_BUSY_ON_HELD = 1 << 7;
	public const int TEMPLATE_FORCE_ACCT_CODE = 1 << 8;
	public const int TEMPLATE_FORCE_AUTH_CODE = 1 << 10;
	public const int TEMPLATE_CSR = 1 << 11;
	public const int TEMPLATE_ACW_TIME = 1 << 12;
	public const int TEMPLATE_ACW_AUTO = 1 << 13;
	public const int TEMPLATE_DTMF_CALL_CTRL = 1 << 14;
	public const int TEMPLATE_COVERAGE = 1 << 15;
	public const int TEMPLATE_OUT_CALL_BAR = 1 << 17;
	public const int TEMPLATE_WRAP_UP_TIME = 1 << 19;
	public const int TEMPLATE_NO_ANSWER_TIME = 1 << 20;
	public const int TEMPLATE_TRANSFER_RETURN_TIME = 1 << 21;
	public const int TEMPLATE_BUTTON_PROGRAMMING = 1 << 23;

	// Word 245 (preserved3)
	public const int TEMPLATE_AUTOINT_DENY = 1 << 7;
	public const int TEMPLATE_BLOCKFORWARD = 1 << 8;
	public const int TEMPLATE_ACW_CONTROL = 1 << 9;
}
