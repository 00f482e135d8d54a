/*
 * Describes one control log entry by control type and byte id, with name, unit and description
 * texts; the class is marked serializable.
 */
using System.Reflection;
using MELTELIO.SCADA.Commons.Enum;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    [Obfuscation(Exclude = true)]
    [System.Serializable]
    public class ControlLogDescription
    {
        public ControlType ControlType { get; set; }

        public byte Id { get; set; }

        public string Name { get; set; }

        public string Unit { get; set; }

        public string Description { get; set; }
    }
}
