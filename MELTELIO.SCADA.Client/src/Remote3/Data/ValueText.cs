/*
 * Pairs an integer value with the text shown for it.
 */
namespace MELTELIO.SCADA.Client.Remote3.Data;

public class ValueText
{
    public int Value { get; set; }
    public string Text { get; set; }
}
