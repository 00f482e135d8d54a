using System;

namespace MELTELIO.SCADA.Commons.Enum.Authorities
{
    /// <summary>
    /// This is a bit mask, unlike the older AuthDefSMD, which numbers the same rights 0 to 6. Do
    /// not mix their values.
    /// </summary>
    [Flags]
    public enum MasterDataEditorAuthority: int
    {
        BasicAccess = 0x0001,// "menue: file";
        DbaseExport = 0x0002,// "menue: file->export to dabse";
        ManualSapImport= 0x0004,// "menue: file->import form sap";

        PlantParameter = 0x0008,// "search for plant"; "menue: edit"; "penel:Plant Parameter Settings";
        AvaManagement = 0x0010,// "search for plant" 
        CreateTestWindfarms = 0x0020,// "search for plant";
        /// <summary>
        /// Most SCADA services need this bit to load master data.
        /// </summary>
        ScadaAdministrator=0x0040,//"button: mails add remove;penel:Plant Parameter Settings->SCADA; dieses recht wird durch die meisten Scada-Services benötigt um die Masterdata zu laden
        ImportPlantProgramNames=0x0080,
        ScadaServices=0x0100
    }
}
