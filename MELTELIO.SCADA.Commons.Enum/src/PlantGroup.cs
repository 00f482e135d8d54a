/*
 * Plant groups; GetPlantGroup returns Wec through Actuator, but never All or WecExtended.
 */
namespace MELTELIO.SCADA.Commons.Enum
{
    public enum PlantGroup
    {
        All = 0,
        Wec = 1,
        WecExtended = 2,
        Sensor = 3,
        Other = 4,
        Controller = 5,
        Meteo = 6,
        Actuator = 7,
    }
}
