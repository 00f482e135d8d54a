/*
 * Wraps a control log DTO for display. The DTO is kept read-only in ControlLogItemM, the text
 * columns are settable strings that callers fill in, and IsAlternation derives a three-state flag
 * from the DTO's group id.
 */
using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.RemoteCom.Dto;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class ControlLogItem
    {
        #region Properties

        public RemoteCom.Dto.ControlLogItem ControlLogItemM { get; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string PlantSource { get; set; }
        public string PlantCtrl { get; set; }
        public string Interface { get; set; }
        public string ProcessSource { get; set; }
        public string ProcessCtrl { get; set; }
        public string Unit { get; set; }
        public string Error { get; set; }
        public string Setpoint { get; set; }
        /// <summary>
        /// True for an even IdGroup, false for an odd one, and null when the item has no group; for
        /// example, IdGroup 4 gives true and IdGroup 3 gives false.
        /// </summary>
        public bool? IsAlternation
        {
            get
            {
                if (ControlLogItemM.IdGroup.HasValue)
                    return (ControlLogItemM.IdGroup % 2) == 0;
                return null;
            }
        }
        #endregion

        public ControlLogItem(RemoteCom.Dto.ControlLogItem controlLogItem)
        {
            ControlLogItemM = controlLogItem;
        }
    }
}
