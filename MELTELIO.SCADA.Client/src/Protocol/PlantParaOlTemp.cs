namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Represents an online communication object for the final plant parameters. <br />
    /// [From CFM 22.11.2021 LogPlantPara]
    /// </summary>
    public class PlantParaOlTemp : PlantParaOlVal
    {
        /// <summary>
        /// Creates a new object.
        /// </summary>
        public PlantParaOlTemp() : base("PLANTPAR", 130)
        {
        }
    }
}
