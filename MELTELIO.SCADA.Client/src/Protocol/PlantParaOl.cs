using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Base class for online get or val plant para communication objects.
    /// </summary>
    public class PlantParaOl : Com
    {
        /// <summary>
        /// Creates a new object.
        /// </summary>
        /// <param name="bActionId"></param>
        public PlantParaOl(byte bActionId)
            : base("PLANTPAR", bActionId)
        {
        }

        /// <summary>
        /// Gets the param at the given position of an array of 8-bit unsigned integers.
        /// </summary>
        /// 
        /// <param name="bytes">array of 8-bit unsigned integers</param>
        /// <param name="iIdx">position inside the array</param>
        /// 
        /// <returns>new plant param</returns>
        protected Param GetParam(List<byte> bytes, ref int iIdx)
        {
            Param pParam = new Param();
            pParam.wKey = System.BitConverter.ToUInt16(bytes.ToArray(), iIdx);
            iIdx = iIdx + sizeof(ushort);
            // The timestamp takes seven bytes; the following extra byte of the eight-byte field is
            // skipped unread.
            pParam.DateTimeChange = ToDateTime(bytes, iIdx);
            iIdx = iIdx + 7;
            iIdx = iIdx + 1;
            // A zero error byte leaves bProcessErrCode null, which means no error.
            if(bytes[iIdx] != 0)
            {
                pParam.bProcessErrCode = (processErrCode)bytes[iIdx];
            }
            iIdx = iIdx + 1;
            pParam.bPlantId = bytes[iIdx];
            iIdx = iIdx + 1;
            // The user name is a 21-byte field, and ToString advances iIdx past it.
            pParam.UserName = ToString(bytes, ref iIdx, 21);
            pParam.bDataPointQuality = bytes[iIdx];
            iIdx = iIdx + 1;
            pParam.bControlType = (MELTELIO.SCADA.Commons.Enum.ControlType)bytes[iIdx];
            iIdx = iIdx + 1;
            // Reserved
            iIdx = iIdx + 5;
            // Record size is 2 + 8 + 1 + 1 + 21 + 1 + 1 + 5 + 8 = 48 bytes, and iIdx ends at the
            // next record.
            pParam.dValue = System.BitConverter.ToDouble(bytes.ToArray(), iIdx);
            iIdx = iIdx + sizeof(double);
            return pParam;
        }
    }
}
