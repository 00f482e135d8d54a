/*
 * Manufacturer and model strings that identify a UPS; both are null until set.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class UpsVendor
    {
        public string Manufacturer { get; set; }

        public string Model { get; set; }
    }
}
