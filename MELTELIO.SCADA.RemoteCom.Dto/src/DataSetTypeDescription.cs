/*
 * Names a data set type by class name and instance name, with an action id.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class DataSetTypeDescription
    {
        public string NameClass { get; set; }

        public string NameInstance { get; set; }

        public byte IdAction { get; set; }
    }
}
