// Native functions of the SIP trunk channels.

public static unsafe partial class NativeMethods
{
	public static void* New(uint size)
	{
		return NativeHeap.New(size);
	}

	public static void Delete(void* block)
	{
		NativeHeap.Delete(block);
	}

	/// <summary>
	/// Constructs a channel in place: every field zero.
	/// </summary>
	public static CfgSIPTrunkChannel* ConstructSIPTrunkChannel(CfgSIPTrunkChannel* channel)
	{
		NativeHeap.Clear(channel, sizeof(CfgSIPTrunkChannel));
		return channel;
	}

	/// <summary>
	/// Copies the channel's fields from one record to another; each keeps its own header.
	/// </summary>
	public static void CopySIPTrunkChannel(CfgSIPTrunkChannel* to, CfgSIPTrunkChannel* from)
	{
		NativeHeap.CopyBytes(to, from, NativeHeap.RecordHeaderSize, sizeof(CfgSIPTrunkChannel));
	}
}
