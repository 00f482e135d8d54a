using System;
using Enum = MELTELIO.SCADA.Commons.Enum;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    /// <summary>
    /// Helpers for control types and dictionary keys.
    /// </summary>
    public class Calculator
    {
        #region Methods

        //Reduce ControlType to plant group and compare it with plant group
        public static bool GetIsCtrlTypeInPlantGroup(Enum.ControlType controlType, PlantGroup plantGroup)
        {
            //Reduce ControlType to 4 bits
            var bCtrlTypeRed = (byte)((byte)controlType & 0x0F);

            //Reduce OD to 4 bits
            if (bCtrlTypeRed == (byte)PlantGroup.Wec2)
                bCtrlTypeRed = (byte)PlantGroup.Wec;

            //Get 8 bit plant group
            var bPlantGroup = (byte)plantGroup;

            //Check plant group or ControlType
            return ((bPlantGroup & 0xF0) == 0 && bPlantGroup == bCtrlTypeRed) || (bPlantGroup == (byte)controlType);
        }

        public static UInt16 ToKey(byte byte1, Commons.Enum.ControlType controlType)
        {
            return ToKey(byte1, ((byte)controlType));
        }

        /// <summary>
        /// BitConverter follows machine byte order; on little-endian, byte1 is the low byte, so
        /// (0x01, 0x02) gives 0x0201.
        /// </summary>
        public static UInt16 ToKey(byte byte1, byte byte2)
        {
            return BitConverter.ToUInt16(new byte[] { byte1, byte2 }, 0);
        }

        #endregion Methods
    }
}
