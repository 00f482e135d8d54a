/*
 * Online state of one navigation light; its NavLightCtrl is created at construction and is never
 * replaced, so parsers write into it in place.
 */
namespace MELTELIO.SCADA.Client.Protocol
{
    public class NavLight
    {
        public NavLight()
        {
            NavLightCtrl = new NavLightCtrl();
        }

        public byte PlantId { get; set; }
        public NavLightCtrl NavLightCtrl { get; private set; }
        public bool IsValueInit { get; set; }
        public byte IlluminationInst { get; set; }
        public byte IlluminationQual { get; set; }
        public byte IlluminationErrorCnt { get; set; }
        public byte VisibilityInst { get; set; }
        public byte VisibilityQual { get; set; }
        public byte VisibilitySampleCnt { get; set; }
        public double VisibilityValue { get; set; }
    }
}
