namespace MELTELIO.SCADA.RemoteCom.Service
{
	/// <summary>
	/// Used Tcp connection
	/// </summary>
	public class ConnectionTcp
	{
		/// <summary>
		/// IP adresse
		/// </summary>
		public string NameHost { get; set; }

		/// <summary>
		/// Port number
		/// </summary>
		public int Port { get; set; }
	}
}
