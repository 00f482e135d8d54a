/*
 * Describes one parameter: key, data type and presentation, a write flag with separate read and
 * write user levels, discontinued and deprecated flags, a group and a visible key, scale and
 * offset, and short name, description and unit texts.
 */
using System.Reflection;
using MELTELIO.SCADA.Commons.Enum;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    /// <summary>
    /// The Serializable attribute lets runtime serializers accept instances of this class.
    /// </summary>
    [Obfuscation(Exclude = true)]
    [System.Serializable]
    public class CfgParameter
    {
        public ushort Key { get; set; }

        public byte DataType { get; set; }

        public Presentation Presentation { get; set; }

        public bool IsWrite { get; set; }

        public UserLevel UserLevelRead { get; set; }

        public UserLevel UserLevelWrite { get; set; }

        public bool IsDiscontinued { get; set; }

        public bool IsDeprecated { get; set; }

        public ushort IdGroup { get; set; }

        public ushort VisibleKey { get; set; }

        public double Scale { get; set; }

        public double Offset { get; set; }

        public string NameShort { get; set; }

        public string Description { get; set; }

        public string Unit { get; set; }
    }
}
