using System;

namespace MELTELIO.SCADA.Util;

/// <summary>
/// Marks that a polling loop of <see cref="Reader.ReadLoopingAsync"/> runs, so that only one
/// loop runs per lock, and holds the condition of the newest request that the loop reads under.
/// </summary>
public class LockRead
{
    public bool IsReading { get; set; }

    public Func<bool> IsRequested { get; set; }
}
