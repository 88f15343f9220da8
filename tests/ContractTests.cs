using IPOConfigService.Service.FaultContracts;
using Xunit;

namespace Tests
{
    public class ContractTests
    {
        [Fact]
        public void DefaultConnectivityFaultIsAGeneralError()
        {
            Assert.Equal(FaultCode.GENERAL_ERROR, new ConnectivityFault().ProblemType);
        }
    }
}
