/*
 * Three independent bool flags for low, medium and high classes, with a shallow Clone that returns
 * object.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class PlantDevCtrlAuthority
    {
        public object Clone()
        {
            return MemberwiseClone();
        }

        public bool IsClassLow { get; set; }

        public bool IsClassMedium { get; set; }

        public bool IsClassHigh { get; set; }
    }
}
