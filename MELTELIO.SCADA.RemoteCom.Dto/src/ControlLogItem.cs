/*
 * Holds one timestamped control log entry: source and controlled plant and process, each given as
 * an optional id and control type, an interface id, and the setpoint's control type, id and value.
 */
using MELTELIO.SCADA.Commons.Enum;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class ControlLogItem : TimeBased
    {
        /// <summary>
        /// Plant, process, error code, service code and group are nullable so an entry can omit
        /// them; the interface and setpoint fields are non-nullable.
        /// </summary>
        public byte? IdPlantSource { get; set; }

        public byte? IdPlantCtrl { get; set; }

        public ControlType? ControlTypePlantSource { get; set; }

        public ControlType? ControlTypePlantCtrl { get; set; }

        public byte IdInterface { get; set; }

        public byte? IdProcessSource { get; set; }

        public byte? IdProcessCtrl { get; set; }

        public ControlType ControlTypeSetpoint { get; set; }

        public byte IdSetpoint { get; set; }

        public ErrorCode? ErrorCode { get; set; }

        public string UserName { get; set; }

        public ushort? ServiceCode { get; set; }

        public ushort? IdGroup { get; set; }

        public double SetPoint { get; set; }
    }
}
