/*
 * Holds the service's shared protocol bytes, temporary file extension, receive buffer size and
 * timeouts. The retry pair allows 120 attempts spaced 10000 ms apart, about 20 minutes of waiting
 * in total. The send/receive timeout is 601 * 1000 = 601000 ms.
 */
namespace MELTELIO.SCADA.RemoteCom.Service
{
	public class Constant
	{
		public const byte IdDownloadFile = 0x06;
		public const string FileExtensionTemp = "dl";

		// Remote communication protcol
		public const byte Dle = 0x10;
		public const byte Stx = 0x02;
		public const byte Etx = 0x03;

		public const byte SumSeperator = 37;

		/// <summary>
		/// Time in milliseconds describe how long between retries the download Process within Service.
		/// </summary>
		public const int MillisecondsRetryProcessAcquisition = 10000;
		
		/// <summary>
		/// Count retries describe how many repeats the download Process within Service.
		/// </summary>
		public const int CntRetryProcessAcquisition = 120;

		/// <summary>
		/// Count byte are created for receive buffer.
		/// </summary>
		public const int CntByteBuffer = 131072;

		/// <summary>
		/// Milliseconds untill SendReceiveTimeOut come.
		/// </summary>
		public const int MillisecondsSendReceiveTimeout = 601 * 1000;
	}
}
