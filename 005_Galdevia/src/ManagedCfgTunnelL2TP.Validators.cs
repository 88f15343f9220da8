using System.Runtime.InteropServices;

// The validators of the L2TP tunnel addresses: they register the fields for validation from
// version 2.1 on, so that Validate runs the record's own checks of them.
public partial class ManagedCfgTunnelL2TP
{
    private static readonly unsafe char* Version21 = (char*)Marshal.StringToHGlobalUni("2.1");

    private class LocalIPAddressValidator2v1 : ValidatorBase
    {
        public unsafe LocalIPAddressValidator2v1() : base(Version21, ValidationErrorType.Error) { }
    }

    private class RemoteIPAddressValidator2v1 : ValidatorBase
    {
        public unsafe RemoteIPAddressValidator2v1() : base(Version21, ValidationErrorType.Error) { }
    }
}
