using System;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    /// <summary>
    /// Quality of a signal: validity together with detailed flags.
    /// </summary>
    public class Quality
    {
        public Validity Validity { get; set; }
        public DetailedQuality DetailedQuality { get; set; }
    }

    /// <summary>
    /// Flags, so several conditions can be combined: Overflow plus OldData is 1 + 32 = 33.
    /// </summary>
    [Flags]
    public enum DetailedQuality
    {
        /// <summary>
        /// Zero means no detail flag is set; testing HasFlag(Good) is always true, so compare
        /// against Good with equality instead.
        /// </summary>
        Good = 0,
        /// <summary>
        /// The value is overflow.
        /// Note: This quality flag shall only be used to identify a counter overflow in a counter data point.
        /// Note: The meaning of this quality flag for other types of data points is unspecified.
        /// </summary>
        Overflow = 1 << 0,
        /// <summary>
        /// The value is out of the predefined operating range.
        /// Note: The description of the operating range for a given data point is an Application Layer issue.
        /// Note: Granularity of triggering is unspecified.
        /// </summary>
        OutofRange = 1 << 1,
        /// <summary>
        /// Timestamp or quality flags is/are inaccurate, or data are inaccurate due to inaccurate measurement.
        /// </summary>
        BadReference = 1 << 2,
        /// <summary>
        /// The value is oscillatory either due to unstable input to the sensor or due to the unstable behavior of the equipment.
        /// </summary>
        Oscillatory = 1 << 3,
        /// <summary>
        /// The value fails due to extremely high measurement inaccuracy.
        /// </summary>
        Failure = 1 << 4,
        /// <summary>
        /// The value is old because no update due to a missing update cycle or periodic calculation has occurred, or the timestamp of the update exceeds a predefined time interval, or the expected update from the remote device didn’t occur.
        /// </summary>
        OldData = 1 << 5,
        /// <summary>
        /// The value is flagged as inconsistent because it doesn’t match its complemental – e.g. the position indications of double point as Transient State.
        /// </summary>
        Inconsistent = 1 << 6,
        /// <summary>
        /// The value is assumed inaccurate due to at least one of the following reasons:
        /// - Inaccuracy in processing
        /// - Availability of inaccurate estimate(s) component
        /// - Measuring chain failure
        /// - Transducer failure
        /// A method to quantify accuracy can be incorporated in future versions of the protocol.
        /// </summary>
        Inaccurate = 1 << 7,
    }
}
