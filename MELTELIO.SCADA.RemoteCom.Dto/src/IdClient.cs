/*
 * Client identifiers whose values sit in the high byte, 0x0100 to 0x0E00. FileDownloaderCustomer
 * instead adds one to FileDownloader, giving 0x0601.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
	public enum IdClient : ushort
	{
		Remote2                 = 0x0100,
		AutomaticDataRequest2   = 0x0200,
		FaultMessage2           = 0x0300,
		MessageReceive          = 0x0500,
		FileDownloader          = 0x0600,
		FileDownloaderCustomer  = FileDownloader+1,
		Remote3                 = 0x0A00,
		WindfarmDashboard       = 0x0B00,
		UserSync                = 0x0C00,		
		Proxy                   = 0x0D00,
		OperationProxy          = 0x0E00
	}
}
