/*
 * Adds the value returned by a successful function call to ResultAction.
 */
namespace MELTELIO.SCADA.ClientEssp
{
    public class ResultFunc<T> : ResultAction
    {
        public T Object { get; set; }
    }
}
