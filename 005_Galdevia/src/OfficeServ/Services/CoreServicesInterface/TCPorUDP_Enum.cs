/*
 * Enum for TCP, UDP, both or neither, where Both equals UDPOnly plus TCPOnly, 1 + 2.
 */
namespace OfficeServ.Services.CoreServicesInterface
{
	public enum TCPorUDP_Enum: int
{
	TCPorUDP_Neither = 0,
	TCPorUDP_UDPOnly = 1,
	TCPorUDP_TCPOnly = 2,
	TCPorUDP_Both = 3
};

}
