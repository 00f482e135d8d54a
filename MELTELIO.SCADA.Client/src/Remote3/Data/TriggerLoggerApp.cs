/*
 * Holds a display description and an executable path for a trigger logger application.
 */
namespace MELTELIO.SCADA.Client.Remote3.Data;

public class TriggerLoggerApp
{
    public string Description { get; set; }
    public string Executable { get; set; }
}
