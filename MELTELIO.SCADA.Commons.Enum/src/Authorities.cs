using System;

namespace MELTELIO.SCADA.Commons.Enum
{
    /// <summary>
    /// Same numbers as ScadaUserLevel, but backed by uint, so convert by casting the number.
    /// </summary>
    [Obsolete("transfered to Authorities.ScadaUserLevel", false)]
    public enum UserLevel : uint
    {
        Supervisor1 = 0x01,
        Supervisor2 = 0x02,
        Developer = 0x04,
        Service0 = 0x07,
        Service1 = 0x08,
        Service2 = 0x10,
        Customer1 = 0x20,
        Customer2 = 0x40,
        Customer3 = 0x80,
        Undefined = 0xFF
    }



    /// <summary>
    /// BasicAccess is 0 here, so treating this as a bit mask would make it always look set.
    /// </summary>
    [Obsolete("transfered to Authorities.SdbmsDataCorrectionAuthority", false)]
    public enum AuthDefSdbmsDataCorrection : byte
    {
        BasicAccess = 0x0000,
        FileAdmin = 0x0001
    }


    /// <summary>
    /// Plain ordinals, not bits. There is no ScadaAdministrator or ScadaServices entry.
    /// </summary>
    [Obsolete("transfered to Authorities.MasterDataEditorAuthority", false)]
    public enum AuthDefSMD : byte
    {
        BasicAccess=0,// "menue: file";
        DbaseExport=1,// "menue: file->export to dabse";
        ManualSapImport=2,// "menue: file->import form sap";

        PlantParameter=3,// "search for plant"; "menue: edit"; "penel:Plant Parameter Settings";
        AvaManagement=4,// "search for plant" 
        CreateTestWindfarms=5,// "search for plant";
        ImportPlantProgramNames=6

    }

}
