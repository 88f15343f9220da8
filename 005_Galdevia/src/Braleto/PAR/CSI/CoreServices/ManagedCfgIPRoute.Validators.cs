using System.Runtime.InteropServices;

namespace Braleto.PAR.CSI.CoreServices
{
    // The validators of the IP route addresses: they register the fields for validation from
    // version 2.1 on, so that Validate runs the route's own checks of them.
    public unsafe partial class ManagedCfgIPRoute
    {
        private static readonly char* Version21 = (char*)Marshal.StringToHGlobalUni("2.1");

        private class IPAddrValidator2v1 : ValidatorBase
        {
            public IPAddrValidator2v1() : base(Version21, ValidationErrorType.Error) { }
        }

        private class IPMaskValidator2v1 : ValidatorBase
        {
            public IPMaskValidator2v1() : base(Version21, ValidationErrorType.Error) { }
        }

        private class GatewayValidator2v1 : ValidatorBase
        {
            public GatewayValidator2v1() : base(Version21, ValidationErrorType.Error) { }
        }
    }
}
