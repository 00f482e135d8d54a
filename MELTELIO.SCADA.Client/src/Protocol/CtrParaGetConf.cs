/*
 * Decodes a reply into a list of exactly five control-device configuration records. SetPayload
 * reads the payload with one shared index that every read advances. Each record takes ten bytes:
 * eight single bytes, then a two-byte sample rate. The five records therefore use the first fifty
 * bytes of the payload.
 */
using System;
using System.Collections.Generic;
using static MELTELIO.SCADA.Client.Protocol.ConfigSetCtrlDevice;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class CtrParaGetConf : Com
    {
        /// <summary>
        /// Changing this changes how many bytes SetPayload consumes, which is ten per record.
        /// </summary>
        public const Int32   CNT_CONFIG_SETS_CTRL_DEVICE    = 5; // Anzahl der Ctrl.Devices

        public CtrParaGetConf   () : base ("CTRPARA", 84)
        {
            this.ConfigSetsCtrlDevice           = new List<ConfigSetCtrlDevice>();
        }

        protected override void SetPayload(List<Byte> payload, UInt32 negEntryCntPerBlock, UInt16 negDataCntPerEntry)
        {
            this.ConfigSetsCtrlDevice.Clear();

            Int32 idxPayload = 0;

            this.ConfigSetsCtrlDevice.Clear();
            // The list is rebuilt on every reply, so records from an earlier reply never mix with
            // new ones.
            for(Int32 idxConfigSetCtrlDevice = 0; idxConfigSetCtrlDevice < CNT_CONFIG_SETS_CTRL_DEVICE; idxConfigSetCtrlDevice++)
            {
                // The initializer order is the wire order. Each ToByte or ToUInt16 call advances
                // idxPayload by ref, so moving a line shifts every later field. Casting a byte to
                // an enum keeps any value, including values with no named member.
                this.ConfigSetsCtrlDevice.Add (new ConfigSetCtrlDevice
                {
                    TypeScadaCtrlFaceVal        = (TypeScadaCtrlFace?)  ToByte  (payload, ref idxPayload, (Byte) 0),
                    IdPlant                     = ToByte                (payload, ref idxPayload),
                    TypeCtrlPowerActVal         = (TypeCtrlPowerAct?)   ToByte  (payload, ref idxPayload, (Byte) 0),
                    TypeCtrlPowerReactVal       = (TypeCtrlPowerReact?) ToByte  (payload, ref idxPayload, (Byte) 0),
                    TypePowerReactPowerActVal   = (TypeCtrlPowerReactAct?)ToByte(payload, ref idxPayload, (Byte) 0),
                    TypeCtrlVoltageVal          = (TypeCtrlVoltage?)    ToByte  (payload, ref idxPayload, (Byte) 0),
                    TypeCtrlFreqPowerVal        = (TypeCtrlPowerFreq?)  ToByte  (payload, ref idxPayload, (Byte) 0),
                    TypeModeVal                 = (TypeMode?)           ToByte  (payload, ref idxPayload, (Byte) 0),
                    SampleRate                  = ToUInt16              (payload, ref idxPayload)
                });
            }

        }

        /// <summary>
        /// Only SetPayload fills this list. The private setter stops callers from replacing the
        /// list, but they can still change its contents.
        /// </summary>
        public List<ConfigSetCtrlDevice>        ConfigSetsCtrlDevice
        {
            get;
            private set;
        }

    }
}
