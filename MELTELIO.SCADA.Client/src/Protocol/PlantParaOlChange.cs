/*
 * Reuses PlantParaOlVal entirely, only supplying its own base constructor arguments.
 */
namespace MELTELIO.SCADA.Client.Protocol
{
    public class PlantParaOlChange : PlantParaOlVal
    {
        public PlantParaOlChange()
            : base("PLANTPAR", 131)
        {
        }
    }
}
