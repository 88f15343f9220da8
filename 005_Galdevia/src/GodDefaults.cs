/// <summary>
/// Holds a fixed set of default values as private read-only properties whose getters each return a
/// literal: eleven integers for the host, port, RAS, loss, lookup, retry and guard settings, two
/// booleans set to false, and three strings. Nothing is stored or computed, so every read yields
/// the same value.
/// </summary>
public class GodDefaults
{
	private int SOGDefaultHostIP
	{
		get
		{
			return 0;
		}
	}
	private int SOGDefaultHostEnable
	{
		get
		{
			return 1;
		}
	}
	private int SOGDefaultHostPort
	{
		get
		{
			return 1719;
		}
	}
	private int SOGDefaultRTPPort
	{
		get
		{
			return 49152;
		}
	}
	private int SOGDefaultREGPort
	{
		get
		{
			return 6000;
		}
	}
	private int SOGDefaultSIGPort
	{
		get
		{
			return 7000;
		}
	}
	private int SOGDefaultRAS
	{
		get
		{
			return 5;
		}
	}
	private int SOGDefaultHostLoss
	{
		get
		{
			return 10;
		}
	}
	private int SOGDefaultHostLookup
	{
		get
		{
			return 20;
		}
	}
	private int SOGDefaultTerminalRetry
	{
		get
		{
			return 30;
		}
	}
	private bool SOGDefaultVCM
	{
		get
		{
			return false;
		}
	}
	private string SOGDefaultDestination
	{
		get
		{
			return "1001";
		}
	}
	private int SOGDefaultGuard
	{
		get
		{
			return 4;
		}
	}
	private bool SOGDefaultControl
	{
		get
		{
			return false;
		}
	}
	private string SOGDefaultDisplay
	{
		get
		{
			return "";
		}
	}
	private string SOGDefaultReplacement
	{
		get
		{
			return "Non-mail-user";
		}
	}
}
