/*
 * Plant identity and control type, which Subscription uses to target a single plant.
 */
using MELTELIO.SCADA.Commons.Enum;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class Plant
    {
        public byte Id { get; set; }

        public ControlType ControlType { get; set ; }
    }
}
