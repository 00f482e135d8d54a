using System;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Represents an online communication object to load a plant para. <br />
    /// [From LogProcessInfo 2013-09-16]
    /// </summary>
    public class PlantParaOlGet : PlantParaOl
    {
        /// <summary>
        /// Action id 139 asks for the one parameter whose key is set in KeyParameterRequested.
        /// </summary>
        public PlantParaOlGet() : base(139) 
        {
        }

        /// <summary>
        /// Gets or sets the key of the requested parameter.
        /// </summary>
        public ushort KeyParameterRequested { get; set; }

        /// <summary>
        /// Gets or sets the requested parameter.
        /// </summary>
        public Param Param { get; set; }

        /// <summary>
        /// Gets the payload.
        /// </summary>
        /// 
        /// <returns>the payload as an array of 8-bit unsigned integers</returns>
        protected override List<byte> GetPayload()
        {
            List<byte> payload = new List<byte>();
            payload.AddRange(BitConverter.GetBytes(KeyParameterRequested));
            return payload;
        }

        /// <summary>
        /// Sets the payload.
        /// </summary>
        /// 
        /// <param name="payload">the payload as an array of 8-bit unsigned integers</param>
        protected override void SetPayload(List<byte> payload, uint lNegEntryCntPerBlock, ushort wNegDataCntPerEntry)
        {
            int iIdx = 0;
            ushort wKey = BitConverter.ToUInt16(payload.ToArray(), iIdx);
            iIdx = iIdx + 2;
            // A reply for another key is ignored, and Param keeps its earlier value.
            if (wKey == KeyParameterRequested)
            {
                // A payload of three bytes or fewer is taken as the key plus an error byte instead
                // of a 48-byte record.
                if(payload.Count > 3)
                {
                    Param = GetParam(payload, ref iIdx);
                }
                else
                {
                    ProcessErrCode = (processErrCode)payload[iIdx];
                }
            }
        }
    }
}
