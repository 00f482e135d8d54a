/*
 * Pairs a data set type and a plant or plant group with a callback that receives the byte plant
 * id.
 */
using MELTELIO.SCADA.Commons.Enum;
using System;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class Subscription
    {
        public DataSetType DataType { get; set; }

        public Plant Plant { get; set; }

        public PlantGroup PlantGroup { get; set; }

        public Action<byte/*IdPlant*/> Action { get; set; }
    }
}
