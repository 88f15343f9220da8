// The validators of the location record (see Validation/SystemSettingsValidators.cs) and its
// civic address list.
namespace CoreServices
{
	public partial class ManagedCfgLocation
	{
		private unsafe class NameValidator9v0 : ValidatorBase
		{
			public NameValidator9v0() : base(SystemSettingsValidatorVersions.V90, ValidationErrorType.Error) { }
		}

		private unsafe class SubnetAddressValidator9v0 : ValidatorBase
		{
			public SubnetAddressValidator9v0() : base(SystemSettingsValidatorVersions.V90, ValidationErrorType.Error) { }
		}

		private unsafe class SubnetMaskValidator9v0 : ValidatorBase
		{
			public SubnetMaskValidator9v0() : base(SystemSettingsValidatorVersions.V90, ValidationErrorType.Error) { }
		}

		/// <summary>
		/// The civic address elements (ManagedCivicAddressElement), each over its slot in the
		/// record, so a change to an element is a change to the record. Setting copies up to 20
		/// elements into the slots.
		/// </summary>
		public unsafe System.Collections.ArrayList CivicAddressList
		{
			get
			{
				System.Collections.ArrayList list = new System.Collections.ArrayList();
				cCivicAddressElement* elements = (cCivicAddressElement*)&_cfgLocation->civicAddress;
				for (int i = 0; i < _cfgLocation->civicAddressCount; i++)
				{
					list.Add(new ManagedCivicAddressElement(elements + i));
				}
				return list;
			}
			set
			{
				cCivicAddressElement* elements = (cCivicAddressElement*)&_cfgLocation->civicAddress;
				int count = 0;
				foreach (ManagedCivicAddressElement element in value)
				{
					if (count == CfgCivicAddressElements.Count)
						break;
					elements[count++] = *element.CivicAddrData;
				}
				_cfgLocation->civicAddressCount = count;
			}
		}
	}
}
