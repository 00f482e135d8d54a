/*
 * Kinds of data set that Subscription.DataType selects; values are implicit from 0, so reordering
 * the members renumbers them.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public enum DataSetType
    {
        DeviceMeasurement,
        DeviceEvent,
        DeviceParameter,
        DeviceAvailabilityCurrent,
        ScheduleWecCtrlItem,
        ClusterSpt,
        IndividualSpt,
        ScheduleSetpoint,

        /// <summary>
        /// Used for Legacy Services.
        /// </summary>
        DeviceMeasurementLegacy
    }
}
