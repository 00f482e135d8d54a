/*
 * Names the three certificate authority roles a metadata entry can hold.
 */
namespace MELTELIO.SCADA.Commons.ScadaPki.Model
{
    public enum CaType
    {
        RootCa,
        CommCa,
        AuthCa
    }
}
