/*
 * Names the user actions that end a location's connection.
 */
namespace MELTELIO.SCADA.Remote3
{
    public enum LocationAction
    {
        Remove = 0,
        Disconnect = 1
    }
}
