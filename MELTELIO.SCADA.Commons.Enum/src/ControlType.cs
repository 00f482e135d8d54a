/*
 * Gives every control type a number whose low four bits encode its plant group, and the
 * GetPlantGroup extension reads those bits back to classify a control. Higher bits only tell
 * members of one group apart, so values above 0xFF still classify, while Deinstalled and Undefined
 * end in 0xE and 0xF and belong to no group.
 */
using System;

namespace MELTELIO.SCADA.Commons.Enum
{
    public enum ControlType
    {
        CS82 = 0x11,         
        CS31a = 0x21,        
        CS30 = 0x31,         
        CS32 = 0x41,         
        CS40 = 0x51,        
        CS66 = 0x61,         
        CS44a = 0x71,       
        CS58a = 0x81,        
        CS70a = 0x91,        
        CS126 = 0xA1,        
        CS44b = 0xB1,        
        CS58b = 0xC1,        
        CS70b = 0xD1,        
        CS48 = 0xE1,         
        CS101 = 0xF1,       
        EP4_CS01 = 0x12,     
        EP3_CS02 = 0x22,     
        PICS = 0x32,          
        LP2_CS01 = 0xE2,    
        EP5_CS03 = 0xF2,   
        TransformerMonitor = 0x13,     
        MediumVoltageControl = 0x23,
        DesalinationControl = 0x14,
        DesalinationUnit = 0x24,
        Solar = 0x34,
        Hydro = 0x44,
        CS_BCSa = 0x54,
        CS_EVSEa = 0x64,
        FCtrl = 0x15,
        SubsStat1 = 0x25,
        SubsStat2 = 0x35,
        Fcu = 0x45,
        Rtu = 0x55,
        FcuE2 = 0x65,
        FcuE3 = 0x75,
        WindMeasuring = 0x16,
        Meteo1 = 0x26,
        Meteo2 = 0x36,
        Interface = 0x17,
        Sai = 0x27,
        /// <summary>
        /// Control units and turbines of other makers (plant group Wec), numbered above the byte range.
        /// </summary>
        Cu64 = 0x102,
        Cu2500 = 0x112,
        Buhler2500 = 0x122,
        Buhler3500 = 0x132,
        Gamesa = 0x142,
        Gamesa2 = 0x152,
        Gamesa3 = 0x162,
        GEAerogeneradors = 0x172,
        HSP2500 = 0x182,
        HSP3000 = 0x192,
        HSP3500 = 0x1A2,
        Made = 0x1B2,
        Mesa = 0x1C2,
        Nordex = 0x1D2,
        Nordex2 = 0x1E2,
        OWL = 0x1F2,
        OWL2 = 0x202,
        OWL3 = 0x212,
        OWL4 = 0x222,
        Repower = 0x232,
        /// <summary>
        /// WEC types that report no nacelle temperature.
        /// </summary>
        WecHsGT4 = 0x242,
        WecHsSpot = 0x252,
        /// <summary>
        /// Plant parameter sets beside the control types (plant group Other), numbered above the byte range.
        /// </summary>
        Actual = 0x304,
        Production = 0x314,
        Consumption = 0x324,
        /// <summary>
        /// A control removed from the plant; like Undefined it has no plant group.
        /// </summary>
        Deinstalled = 0xFE,
        Undefined = 0xFF
    }

    public static class Utils
    {
        /// <summary>
        /// Maps a control type to its plant group from its low nibble alone, so any int cast to
        /// ControlType, named or not, is classified the same way; nibbles 0 and 8 to 15 throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static PlantGroup GetPlantGroup(this ControlType controlType)
        {
            // Example: FcuE2 = 0x65 masks to 5 and gives Controller; Gamesa = 0x142 masks to 2 and
            // gives Wec; Consumption = 0x324 masks to 4 and gives Other.
            switch ((int)controlType & 0x0F)
            {
                case 1:
                // Nibble 2 also yields Wec, so this method never returns WecExtended.
                case 2:
                    return PlantGroup.Wec;
                case 3:
                    return PlantGroup.Sensor;
                case 4:
                    return PlantGroup.Other;
                case 5:
                    return PlantGroup.Controller;
                case 6:
                    return PlantGroup.Meteo;
                case 7:
                    return PlantGroup.Actuator;
                // Deinstalled 0xFE and Undefined 0xFF end here, as does default(ControlType),
                // whose value 0 masks to nibble 0.
                default:
                    throw new ArgumentOutOfRangeException(
                        $"Conversion to plant group failed. ControlType: {controlType}");
            }
        }
    }
}
