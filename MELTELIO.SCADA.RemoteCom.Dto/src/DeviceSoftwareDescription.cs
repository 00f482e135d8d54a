/*
 * Pairs a software name with an index used for display.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class DeviceSoftwareDescription
    {
        public string Name { get; set; }

        public ushort IdxDisplay { get; set; }
    }
}
