using System.Collections;
using System.Net;
using System.Runtime.InteropServices;

namespace ManagedCS.CoreServices
{
	// The addresses the location requests go to, and the validator of the LRQ timeout (1 to 255
	// seconds from version 4.0 on).
	public unsafe partial class ManagedCfgH323LRQSettings
	{
		private static readonly char* Version40 = (char*)Marshal.StringToHGlobalUni("4.0");

		private class LRQTimeoutErrIntValidator4v0 : IntValidatorBase
		{
			public LRQTimeoutErrIntValidator4v0() : base(Version40, ValidationErrorType.Error, 1, 255) { }
		}

		/// <summary>
		/// The IP addresses, in order; setting more than the record holds keeps the first ones.
		/// </summary>
		public ArrayList LRQAddressList
		{
			get
			{
				ArrayList addresses = new ArrayList();
				for (int i = 0; i < _lrqSettings->lrq_address_count; i++)
					addresses.Add(new IPAddress((long)(uint)IPAddress.NetworkToHostOrder(_lrqSettings->lrq_addresses[i])));
				return addresses;
			}
			set
			{
				int count = 0;
				foreach (IPAddress address in value)
				{
					if (count == CfgH323LRQSettings.MaxAddresses)
						break;
					_lrqSettings->lrq_addresses[count++] = IPAddress.HostToNetworkOrder((int)address.Address);
				}
				_lrqSettings->lrq_address_count = count;
			}
		}
	}
}
