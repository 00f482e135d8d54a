/*
 * Three 16-bit flag words: the first marks faulty channels, the second which interfaces are
 * selected, and the third which are faulty. The second and third words share bit positions, so a
 * mask taken from one tests the other; for example, 0x0004 is ModbusTcp in both.
 */
using System;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
	[Flags]
	public enum InfoInterface1FcuE2 : ushort
	{
		PModeFaulty            = 1 << 0,
		P1Faulty               = 1 << 1,
		P2Faulty               = 1 << 2,
		P3Faulty               = 1 << 3,
		P4Faulty               = 1 << 4,
		P_F_Faulty             = 1 << 7,

		/// <summary>
		/// Bits 5, 6, 8 and 9 have no member, so these flags start at 0x0400.
		/// </summary>
		QModeFaulty            = 1 << 10,
		QDynamicFaulty         = 1 << 11,
		QFaulty                = 1 << 12,
		UFaulty                = 1 << 13,
		StopCommandFaulty      = 1 << 14,
		RestartLockFaulty      = 1 << 15
	}

	[Flags]
	public enum InfoInterface2FcuE2 : ushort
	{
		HWInterfaceSelected    = 1 << 0,
		ModbusTcpSelected      = 1 << 2,
		ModbusRtuSelected      = 1 << 3,
		IEC_60870_5_101Selected= 1 << 6,
		IEC_60870_5_104Selected= 1 << 7,
		DNP3SerialSelected     = 1 << 13,
		OpcUaSelected          = 1 << 14,
		OpcXmlSelected         = 1 << 15

	}

    [Flags]
	public enum InfoInterface3FcuE2 : ushort
    {
		HWInterfaceFaulty      = 1 << 0,
		ModbusTcpFaulty        = 1 << 2,
		ModbusRtuFaulty        = 1 << 3,
		IEC_60870_5_101Faulty  = 1 << 6,
		IEC_60870_5_104Faulty  = 1 << 7,
		DNP3SerialFaulty       = 1 << 13,
		OpcUaFaulty            = 1 << 14,
		OpcXmlFaulty           = 1 << 15
    }
}
