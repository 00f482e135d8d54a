namespace MELTELIO.SCADA.RemoteCom.Service
{
	/// <summary>
	/// Requests named after the process that answers them: the value is the action code, the name
	/// (<c>nameof</c>) is the process class.
	/// </summary>
	public enum DevicePncId : byte
	{
		/// <summary>
		/// Notification shown at start.
		/// </summary>
		REMOTE_COM_INI = 0x5A,

		/// <summary>
		/// Measurements of a 1CS-EVSEa (same request as <see cref="CommunicationProtocol.FunctionCodeRequestMeasurements1CSEVSEa"/>).
		/// </summary>
		IFACEL = CommunicationProtocol.FunctionCodeRequestMeasurements1CSEVSEa,

		/// <summary>
		/// Power management time slots of a group.
		/// </summary>
		CONSUME = 0xB4,

		/// <summary>
		/// Schedule of the WEC control (ranged; the legacy PlantControlCron, 162). 0xA0 (160) is the
		/// immediate control command.
		/// </summary>
		PLANTCTR = 0xA2,

		/// <summary>
		/// Software version of a control type (same request as <see cref="CommunicationProtocol.code_PVERSION"/>).
		/// </summary>
		PLANTPAR = CommunicationProtocol.code_PVERSION
	}
}
