/*
 * Names a control log interface by its control type and byte id; the class is marked serializable.
 */
using MELTELIO.SCADA.Commons.Enum;
using System.Reflection;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    [Obfuscation(Exclude = true)]
    [System.Serializable]
    public class ControlLogInterface
    {
        public ControlType ControlType { get; set; }

        public byte Id { get; set; }

        public string Name { get; set; }
    }
}
