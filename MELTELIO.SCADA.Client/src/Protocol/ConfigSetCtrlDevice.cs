/*
 * Holds one device control configuration as plain settable properties: a plant id byte, a ushort
 * sample rate, and one nullable selector for each control kind. Each selector is typed by one of
 * the nested byte-backed enums, and a null selector carries no value.
 */
namespace MELTELIO.SCADA.Client.Protocol
{
    public class ConfigSetCtrlDevice
    {
        public TypeScadaCtrlFace? TypeScadaCtrlFaceVal { get; set; }
        public byte IdPlant { get; set; }
        public TypeCtrlPowerAct? TypeCtrlPowerActVal { get; set; }
        public TypeCtrlPowerReact? TypeCtrlPowerReactVal { get; set; }
        public TypeCtrlPowerReactAct? TypePowerReactPowerActVal { get; set; }
        public TypeCtrlVoltage? TypeCtrlVoltageVal { get; set; }
        public TypeCtrlPowerFreq? TypeCtrlFreqPowerVal { get; set; }
        public TypeMode? TypeModeVal { get; set; }
        public ushort SampleRate { get; set; }


        /// <summary>
        /// Each nested enum is backed by byte and starts at 1, so none of them names the value 0
        /// that default(T) would produce.
        /// </summary>
        public enum TypeScadaCtrlFace : byte
        {
            Type1 = 1,
        }

        public enum TypeCtrlPowerAct : byte
        {
            Type1 = 1,
        }

        public enum TypeCtrlPowerReact : byte
        {
            Type1 = 1,
        }

        /// <summary>
        /// This is the only enum with more than one member, covering the values 1 to 3.
        /// </summary>
        public enum TypeCtrlPowerReactAct : byte
        {
            Q_P = 1,
            Phi = 2,
            CosPhi = 3,
        }

        public enum TypeCtrlVoltage : byte
        {
            Type1 = 1,
        }

        public enum TypeCtrlPowerFreq : byte
        {
            Type1 = 1,
        }

        public enum TypeMode : byte
        {
            Type1 = 1,
        }
    }
}
