/*
 * Three 16-bit flag words in which each set bit marks the module named by its member, and several
 * bits can be set at once. The first word leaves bits 7 and 15 undefined, the second uses all
 * sixteen bits, and the third leaves bits 7 and 11 to 15 undefined. For example, 0x0101 in the
 * first word is FaultyIpcTerminalDI1 plus FaultyMeasurement1Coupler.
 */
using System;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
	[Flags]
	public enum HardwareStatus1FcuE2 : ushort
	{
		FaultyIpcTerminalDI1       = 1 << 0,
		FaultyIpcTerminalDI2       = 1 << 1,
		FaultyIpcTerminalDO1       = 1 << 2,
		FaultyIpcTerminalDO2       = 1 << 3,
		FaultyIpcTerminalPt100     = 1 << 4,
		FaultyIpcTerminalLicense   = 1 << 5,
		FaultyIpcEtherCatCoupler   = 1 << 6,
		/// <summary>
		/// Bit 7 is skipped, so these flags start in the high byte at 0x0100.
		/// </summary>
		FaultyMeasurement1Coupler  = 1 << 8,
		FaultyMeasurement1Terminal = 1 << 9,
		FaultyMeasurement2Coupler  = 1 << 10,
		FaultyMeasurement2Terminal = 1 << 11,
		FaultyComIntCoupler        = 1 << 12,
		FaultyComTerminalWfBus     = 1 << 13,
		FaultyComTerminalScadaBus  = 1 << 14,
	}

	[Flags]
	public enum HardwareStatus2FcuE2 : ushort
	{
		FaultyComExtCouplerIec101       = 1 << 0,
		FaultyComTerminalFieldBusIec101 = 1 << 1,
		FaultyComExtCouplerModbus       = 1 << 2,
		FaultyComTerminalFieldBusModbus = 1 << 3,
		FaultyComExtCouplerDnp3         = 1 << 4,
		FaultyComTerminalFieldBusDnp3   = 1 << 5,
		FaultyDigitalCouplerDIO1        = 1 << 6,
		FaultyDigitalTerminalDI1_1      = 1 << 7,
		FaultyDigitalTerminalDI1_2      = 1 << 8,
		FaultyDigitalTerminalDO1_1      = 1 << 9,
		FaultyDigitalTerminalDO1_2      = 1 << 10,
		FaultyDigitalCouplerDIO2        = 1 << 11,
		FaultyDigitalTerminalDI2_1      = 1 << 12,
		FaultyDigitalTerminalDI2_2      = 1 << 13,
		FaultyDigitalTerminalDO2_1      = 1 << 14,
		/// <summary>
		/// 1 &lt;&lt; 15 is 32768, the top bit, which still fits the ushort base.
		/// </summary>
		FaultyDigitalTerminalDO2_2      = 1 << 15,
	}

	[Flags]
	public enum HardwareStatus3FcuE2 : ushort
	{
		FaultyAnalogCouplerAIO                         = 1 << 0,
		FaultyAnalogTerminalAI1                        = 1 << 1,
		FaultyAnalogTerminalAI2                        = 1 << 2,
		FaultyAnalogTerminalAI3                        = 1 << 3,
		FaultyAnalogTerminalAO1                        = 1 << 4,
		FaultyAnalogTerminalAO2                        = 1 << 5,
		FaultyAnalogTerminalAO3                        = 1 << 6,
		/// <summary>
		/// Bit 7 is skipped, and the three DeveloperInterface flags take 0x0100 to 0x0400.
		/// </summary>
		FaultyDeveloperInterfaceCouplerDeviceInterface = 1 << 8,
		FaultyDeveloperInterfaceDigitalOutputTerminal  = 1 << 9,
		FaultyDeveloperInterfaceCANDeviceInterface     = 1 << 10
	}
}
