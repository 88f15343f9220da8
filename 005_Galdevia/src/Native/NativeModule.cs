namespace CoreServices
{
	/// <summary>
	/// Frees the native buffers that the manager utilities hand to their native caller (the
	/// configuration and error texts), given by their address.
	/// </summary>
	public static unsafe class NativeModule
	{
		public static void delete(nuint memory)
		{
			Module1.delete((void*)memory);
		}
	}
}
