/*
 * Declares the read-only contracts for a hardlock, which has a serial number, a name and an
 * optional user level, and for a manager that holds a range collection of hardlocks.
 */
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.Util;

namespace MELTELIO.SCADA.Hardlock
{
    public interface IHardlock
    {
        int Serial { get; }

        string Name { get; }

        UserLevel? Level { get; }
    }

    public interface IMgmtHardlock
    {
        ObservCollRange<IHardlock> Hardlocks { get; }
    }
}
