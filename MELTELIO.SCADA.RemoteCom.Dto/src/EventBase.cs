/*
 * Base event record derived from TimeBased, with optional main and additional status and info
 * codes and optional error and warning flags; it is marked serializable, and Event and EventScada
 * derive from it.
 */
using System.Reflection;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    [Obfuscation(Exclude = true)]
    [System.Serializable]
    public class EventBase : TimeBased
    {
        public ushort? StatusMain { get; set; }

        public ushort? StatusAdditional
        {
            get; set;
        }

        public ushort? InfoMain { get; set; }

        public ushort? InfoAdditional { get; set; }

        public bool? IsErrorMsg { get; set; }

        public bool? IsWarnMsg { get; set; }
    }
}
