/*
 * Pairs a name with a double Value for a given control type and byte id; the class is marked
 * serializable.
 */
using System.Reflection;
using MELTELIO.SCADA.Commons.Enum;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    [Obfuscation(Exclude = true)]
    [System.Serializable]
    public class ControlLogEnum
    {
        public ControlType ControlType { get; set; }

        public byte Id { get; set; }

        public string Name { get; set; }

        public double Value { get; set; }
    }
}
