/*
 * Holds a list of control types and one selected control type. The list starts empty, and the
 * selected value starts at the enum default.
 */
namespace MELTELIO.SCADA.Client.Remote3.Data
{
    using System.Collections.Generic;
    using MELTELIO.SCADA.Commons.Enum;

    public class controlTypeGet
    {
        public controlTypeGet()
        {
            this.objControlTypes = new List<ControlType>();
        }

        public List<ControlType> objControlTypes { get; set; }

        public ControlType objControlType { get; set; }
    }
}
