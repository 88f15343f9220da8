namespace CoreServices
{
	// The construction of the partner settings of an incoming call route over their native data,
	// and the native memory of the ICR targets and partner settings.
	public partial class ManagedPartnerICR
	{
		/// <summary>
		/// Wraps the partner settings held by the route record; they belong to the route.
		/// </summary>
		public unsafe ManagedPartnerICR(PartnerICR* partnerICR, ManagedRecord parent) : base(parent)
		{
			_partnerICR = partnerICR;
		}

		public unsafe ManagedPartnerICR(void* partnerICR, ManagedRecord parent) : this((PartnerICR*)partnerICR, parent)
		{
		}

		private static unsafe void* ALLOC(int size)
		{
			return Module1.@new((uint)size);
		}
	}

	public partial class ManagedICRTarget
	{
		// The target this wrapper allocated itself (the parameterless constructor); a wrapped
		// target belongs to its route and is not freed here.
		private unsafe ICRTarget* _allocated;

		private unsafe void* ALLOC(int size)
		{
			_allocated = (ICRTarget*)Module1.@new((uint)size);
			return _allocated;
		}

		/// <summary>
		/// ICRTarget constructor: every text empty (the block comes zeroed).
		/// </summary>
		private static unsafe void icrtarget_ctor(ICRTarget* target)
		{
		}

		private unsafe void Free()
		{
			if ((_allocated != null) && (m_icrtarget == _allocated))
			{
				Module1.delete(_allocated);
				m_icrtarget = null;
			}
			_allocated = null;
		}
	}

	/// <summary>
	/// Copies native records whole.
	/// </summary>
	public static unsafe class Assistant
	{
		public static void Copy(PartnerICR* destination, PartnerICR* source)
		{
			*destination = *source;
		}
	}
}
