/*
 * Wraps a hardware status DTO for display. The HardwareStatus1 to HardwareStatus3 words become one
 * boolean fault property per flag, and the HardwareState1 to HardwareState6 words become eight-bit
 * BitArray views of their terminal channels. Every property is evaluated on each read against the
 * DTO in HardwareFcuE2M, which only the constructor sets. The boolean properties use Enum.HasFlag.
 * All twelve BitArray properties split a ushort into its two bytes through the private GetBitArray
 * helper.
 */
using System;
using System.Collections;
using System.Text;
using MELTELIO.SCADA.RemoteCom.Dto;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class HardwareFcuE2
    {
        public HardwareFcuE2(MELTELIO.SCADA.RemoteCom.Dto.HardwareFcuE2 hardwareFcuE2)
        {
            // No null check is made here; a null DTO leaves the instance constructed but makes
            // every property throw NullReferenceException on first read.
            HardwareFcuE2M = hardwareFcuE2;
        }

        /// <summary>
        /// Only the constructor uses the private setter, so the DTO reference stays fixed for the
        /// life of the view model.
        /// </summary>
        public MELTELIO.SCADA.RemoteCom.Dto.HardwareFcuE2 HardwareFcuE2M { get; private set; }

        #region HardwareSTatus1

        /// <summary>
        /// HasFlag returns true only when all bits of the tested member are set in HardwareStatus1;
        /// unrelated bits are ignored.
        /// </summary>
        public bool IsFaultyIpcTerminalDI1 => HardwareFcuE2M.HardwareStatus1.HasFlag(HardwareStatus1FcuE2.FaultyIpcTerminalDI1);

        public bool IsFaultyIpcTerminalDI2 => HardwareFcuE2M.HardwareStatus1.HasFlag(HardwareStatus1FcuE2.FaultyIpcTerminalDI2);

        public bool IsFaultyIpcTerminalDO1 => HardwareFcuE2M.HardwareStatus1.HasFlag(HardwareStatus1FcuE2.FaultyIpcTerminalDO1);

        public bool IsFaultyIpcTerminalDO2 => HardwareFcuE2M.HardwareStatus1.HasFlag(HardwareStatus1FcuE2.FaultyIpcTerminalDO2);

        public bool IsFaultyIpcTerminalPt100 => HardwareFcuE2M.HardwareStatus1.HasFlag(HardwareStatus1FcuE2.FaultyIpcTerminalPt100);

        public bool IsFaultyIpcTerminalLicense => HardwareFcuE2M.HardwareStatus1.HasFlag(HardwareStatus1FcuE2.FaultyIpcTerminalLicense);

        public bool IsFaultyIpcEtherCatCoupler => HardwareFcuE2M.HardwareStatus1.HasFlag(HardwareStatus1FcuE2.FaultyIpcEtherCatCoupler);

        public bool IsFaultyComIntCoupler => HardwareFcuE2M.HardwareStatus1.HasFlag(HardwareStatus1FcuE2.FaultyComIntCoupler);

        public bool IsFaultyComTerminalWfBus => HardwareFcuE2M.HardwareStatus1.HasFlag(HardwareStatus1FcuE2.FaultyComTerminalWfBus);

        public bool IsFaultyComTerminalScadaBus => HardwareFcuE2M.HardwareStatus1.HasFlag(HardwareStatus1FcuE2.FaultyComTerminalScadaBus);

        #endregion HardwareSTatus1

        #region HardwareStatus2

        /// <summary>
        /// Properties in this region do not all read the same word: the IEC 101, Modbus and DNP3
        /// coupler and terminal flags and the digital DIO flags test HardwareStatus2, but the four
        /// measurement properties below test HardwareStatus1.
        /// </summary>
        public bool IsFaultyComExtCouplerIec101 => HardwareFcuE2M.HardwareStatus2.HasFlag(HardwareStatus2FcuE2.FaultyComExtCouplerIec101);

        public bool IsFaultyComTerminalFieldBusIec101 => HardwareFcuE2M.HardwareStatus2.HasFlag(HardwareStatus2FcuE2.FaultyComTerminalFieldBusIec101);

        public bool IsFaultyComExtCouplerModbus => HardwareFcuE2M.HardwareStatus2.HasFlag(HardwareStatus2FcuE2.FaultyComExtCouplerModbus);

        public bool IsFaultyComTerminalFieldBusModbus => HardwareFcuE2M.HardwareStatus2.HasFlag(HardwareStatus2FcuE2.FaultyComTerminalFieldBusModbus);

        public bool IsFaultyComExtCouplerDnp3 => HardwareFcuE2M.HardwareStatus2.HasFlag(HardwareStatus2FcuE2.FaultyComExtCouplerDnp3);

        public bool IsFaultyComTerminalFieldBusDnp3 => HardwareFcuE2M.HardwareStatus2.HasFlag(HardwareStatus2FcuE2.FaultyComTerminalFieldBusDnp3);

        /// <summary>
        /// This and the next three properties use HardwareStatus1 with HardwareStatus1FcuE2
        /// members; if one is moved, keep the word and the enum type in step.
        /// </summary>
        public bool IsFaultyMeasurement1Coupler => HardwareFcuE2M.HardwareStatus1.HasFlag(HardwareStatus1FcuE2.FaultyMeasurement1Coupler);

        public bool IsFaultyMeasurement1Terminal => HardwareFcuE2M.HardwareStatus1.HasFlag(HardwareStatus1FcuE2.FaultyMeasurement1Terminal);

        public bool IsFaultyMeasurement2Coupler => HardwareFcuE2M.HardwareStatus1.HasFlag(HardwareStatus1FcuE2.FaultyMeasurement2Coupler);

        public bool IsFaultyMeasurement2Terminal => HardwareFcuE2M.HardwareStatus1.HasFlag(HardwareStatus1FcuE2.FaultyMeasurement2Terminal);

        public bool IsFaultyDigitalCouplerDIO1 => HardwareFcuE2M.HardwareStatus2.HasFlag(HardwareStatus2FcuE2.FaultyDigitalCouplerDIO1);

        public bool IsFaultyDigitalTerminalDI1_1 => HardwareFcuE2M.HardwareStatus2.HasFlag(HardwareStatus2FcuE2.FaultyDigitalTerminalDI1_1);

        public bool IsFaultyDigitalTerminalDI1_2 => HardwareFcuE2M.HardwareStatus2.HasFlag(HardwareStatus2FcuE2.FaultyDigitalTerminalDI1_2);

        public bool IsFaultyDigitalTerminalDO1_1 => HardwareFcuE2M.HardwareStatus2.HasFlag(HardwareStatus2FcuE2.FaultyDigitalTerminalDO1_1);

        public bool IsFaultyDigitalTerminalDO1_2 => HardwareFcuE2M.HardwareStatus2.HasFlag(HardwareStatus2FcuE2.FaultyDigitalTerminalDO1_2);

        public bool IsFaultyDigitalCouplerDIO2 => HardwareFcuE2M.HardwareStatus2.HasFlag(HardwareStatus2FcuE2.FaultyDigitalCouplerDIO2);

        public bool IsFaultyDigitalTerminalDI2_1 => HardwareFcuE2M.HardwareStatus2.HasFlag(HardwareStatus2FcuE2.FaultyDigitalTerminalDI2_1);

        public bool IsFaultyDigitalTerminalDI2_2 => HardwareFcuE2M.HardwareStatus2.HasFlag(HardwareStatus2FcuE2.FaultyDigitalTerminalDI2_2);

        public bool IsFaultyDigitalTerminalDO2_1 => HardwareFcuE2M.HardwareStatus2.HasFlag(HardwareStatus2FcuE2.FaultyDigitalTerminalDO2_1);

        public bool IsFaultyDigitalTerminalDO2_2 => HardwareFcuE2M.HardwareStatus2.HasFlag(HardwareStatus2FcuE2.FaultyDigitalTerminalDO2_2);

        #endregion HardwareStatus2

        #region HardwareStatus3

        /// <summary>
        /// The analog coupler and terminal flags, together with the developer-interface flags
        /// below, are all tested against HardwareStatus3.
        /// </summary>
        public bool IsFaultyAnalogCouplerAIO => HardwareFcuE2M.HardwareStatus3.HasFlag(HardwareStatus3FcuE2.FaultyAnalogCouplerAIO);

        public bool IsFaultyAnalogTerminalAI1 => HardwareFcuE2M.HardwareStatus3.HasFlag(HardwareStatus3FcuE2.FaultyAnalogTerminalAI1);

        public bool IsFaultyAnalogTerminalAI2 => HardwareFcuE2M.HardwareStatus3.HasFlag(HardwareStatus3FcuE2.FaultyAnalogTerminalAI2);

        public bool IsFaultyAnalogTerminalAI3 => HardwareFcuE2M.HardwareStatus3.HasFlag(HardwareStatus3FcuE2.FaultyAnalogTerminalAI3);

        public bool IsFaultyAnalogTerminalAO1 => HardwareFcuE2M.HardwareStatus3.HasFlag(HardwareStatus3FcuE2.FaultyAnalogTerminalAO1);

        public bool IsFaultyAnalogTerminalAO2 => HardwareFcuE2M.HardwareStatus3.HasFlag(HardwareStatus3FcuE2.FaultyAnalogTerminalAO2);

        public bool IsFaultyAnalogTerminalAO3 => HardwareFcuE2M.HardwareStatus3.HasFlag(HardwareStatus3FcuE2.FaultyAnalogTerminalAO3);

        /// <summary>
        /// The names of these three developer-interface enum members start with FaultyDeveloperInterface;
        /// do not shorten them when you bind the properties.
        /// </summary>
        public bool IsFaultyDeveloperInterfaceCouplerDeviceInterface =>
            HardwareFcuE2M.HardwareStatus3.HasFlag(HardwareStatus3FcuE2.FaultyDeveloperInterfaceCouplerDeviceInterface);

        public bool IsFaultyDeveloperInterfaceDigitalOutputTerminal =>
            HardwareFcuE2M.HardwareStatus3.HasFlag(HardwareStatus3FcuE2.FaultyDeveloperInterfaceDigitalOutputTerminal);

        public bool IsFaultyDeveloperInterfaceCANDeviceInterface =>
            HardwareFcuE2M.HardwareStatus3.HasFlag(HardwareStatus3FcuE2.FaultyDeveloperInterfaceCANDeviceInterface);

        #endregion HardwareStatus3

        #region HardwareState1

        /// <summary>
        /// Each state word carries two channels, byte index 0 for the first terminal and 1 for the
        /// second. BitConverter.GetBytes uses the machine byte order, so on a little-endian machine
        /// index 0 is the low byte. For HardwareState1 = 0x0305 the DI1 array holds the bits of
        /// 0x05 (elements 0 and 2 true) and DI2 holds those of 0x03 (elements 0 and 1 true), with
        /// element 0 as the least significant bit.
        /// </summary>
        public BitArray IpcTerminalDI1 => GetBitArray(HardwareFcuE2M.HardwareState1, 0);

        /// <summary>
        /// A fresh BitArray is built on each read, so changing its elements alters neither the DTO
        /// nor later reads.
        /// </summary>
        public BitArray IpcTerminalDI2 => GetBitArray(HardwareFcuE2M.HardwareState1, 1);

        #endregion HardwareState1

        #region HardwareState2

        /// <summary>
        /// The same split applies to every state word. HardwareState2 holds the two IpcTerminalDO
        /// channels, and HardwareState3 to HardwareState6 hold the Ext terminals two per word,
        /// inputs before outputs.
        /// </summary>
        public BitArray IpcTerminalDO1 => GetBitArray(HardwareFcuE2M.HardwareState2, 0);

        public BitArray IpcTerminalDO2 => GetBitArray(HardwareFcuE2M.HardwareState2, 1);

        #endregion HardwareState2

        #region HardwareState3

        public BitArray ExtTerminalDI1 => GetBitArray(HardwareFcuE2M.HardwareState3, 0);

        public BitArray ExtTerminalDI2 => GetBitArray(HardwareFcuE2M.HardwareState3, 1);

        #endregion HardwareState3

        #region HardwareState4

        public BitArray ExtTerminalDI3 => GetBitArray(HardwareFcuE2M.HardwareState4, 0);

        public BitArray ExtTerminalDI4 => GetBitArray(HardwareFcuE2M.HardwareState4, 1);

        #endregion HardwareState4

        #region HardwareState5

        public BitArray ExtTerminalDO1 => GetBitArray(HardwareFcuE2M.HardwareState5, 0);

        public BitArray ExtTerminalDO2 => GetBitArray(HardwareFcuE2M.HardwareState5, 1);

        #endregion HardwareState5

        #region HardwareState6

        public BitArray ExtTerminalDO3 => GetBitArray(HardwareFcuE2M.HardwareState6, 0);

        /// <summary>
        /// The index passed to GetBitArray must stay 0 or 1, because GetBytes of a ushort returns
        /// exactly two bytes and any other index throws IndexOutOfRangeException.
        /// </summary>
        public BitArray ExtTerminalDO4 => GetBitArray(HardwareFcuE2M.HardwareState6, 1);

        #endregion HardwareState6

        /// <summary>
        /// Hilfsmethode für die Konvertierung von Integerwert auf BitArrayHilfsmethode
        /// for converting Integer to BitArray
        /// </summary>
        /// <param name="value"> input value</param>
        /// <param name="indexByte">index of the byte within value (0 or 1)</param>
        /// <returns> return array with the flags of one byte of an unsigned short</returns>
        private BitArray GetBitArray(ushort value, int indexByte) => new BitArray(new byte[] { BitConverter.GetBytes(value)[indexByte] });
    }
}
