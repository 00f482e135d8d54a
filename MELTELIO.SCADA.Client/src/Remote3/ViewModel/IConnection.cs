/*
 * Common contract for connection view models, exposing only a display text.
 */
namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public interface IConnection
    {
        string  Txt { get; }
    }
}
