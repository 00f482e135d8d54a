namespace MELTELIO.SCADA.RemoteCom.Service
{
	/// <summary>
	/// Process class names as the requests name them; the same names as the constants of
	/// <see cref="CommunicationProtocol"/>.
	/// </summary>
	public static class ProtocolMessageName
	{
		public const string IFACEL = CommunicationProtocol.IFACEL;
		public const string SCADA = CommunicationProtocol.SCADA;
		public const string PLANTPAR = CommunicationProtocol.PLANTPAR;
		public const string PLANTVERS = CommunicationProtocol.PLANTVERS;
		public const string REMOTE_COM_INI = CommunicationProtocol.REMOTE_COM_INI;
	}
}
