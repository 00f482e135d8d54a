/*
 * Describes one user's rights: an id and a name, boolean permission flags, an Opc session byte, a
 * PlantDevCtrlAuthority value and an optional control parameter group.
 */
using MELTELIO.SCADA.Commons.Enum;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class AuthorizationCustomer
    {
        /// <summary>
        /// Makes a shallow copy typed as object, so callers must cast it back; the bool, number and
        /// string members of the copy are independent of the original.
        /// </summary>
        public object Clone() => MemberwiseClone();

        public uint Id { get; set; }

        public string NameUser { get; set; }

        public bool IsAdmin { get; set; }

        public bool IsControls { get; set; }

        public bool IsReset { get; set; }

        public bool IsResetIceAccDetect { get; set; }

        public bool IsSetParameter { get; set; }

        public bool IsSetPowerConsumption { get; set; }

        public bool IsStartStop { get; set; }

        public byte OpcSessionCtrl { get; set; }

        public PlantDevCtrlAuthority PlantDevCtrlAuthority { get; set; }

        public byte? GroupControlParameter { get; set; }
    }
}
