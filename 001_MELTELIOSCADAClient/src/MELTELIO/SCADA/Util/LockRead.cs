namespace MELTELIO.SCADA.Util;

/// <summary>
/// Marks that a polling loop of <see cref="Reader.ReadLoopingAsync"/> runs, so that only one
/// loop runs per lock.
/// </summary>
public class LockRead
{
    public bool IsReading { get; set; }
}
