using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;

namespace IPOConfigService.Service
{
    /// <summary>
    /// Hosts IPOfficeService on the endpoint that App.config names (system.serviceModel) and serves
    /// until the process is stopped (Ctrl+C or a kill). It reads no console input, so it also runs
    /// in the background.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            using (ServiceHost host = new ServiceHost(typeof(IPOfficeService)))
            {
                host.Open();
                foreach (ServiceEndpoint endpoint in host.Description.Endpoints)
                {
                    Console.WriteLine("IPOfficeService listening on " + endpoint.Address);
                }
                Console.WriteLine("Press Ctrl+C to stop.");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
