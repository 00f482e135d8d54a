/*
 * Each byte value is the ASCII code of a letter; for example, Win32 is 'W', which is 87 (0x57).
 * The name matches System.OperatingSystem, so code that imports both namespaces must qualify it.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public enum OperatingSystem : byte
    {
        Dos         = (byte)'D',
        Esdd        = (byte)'E',
        Esld        = (byte)'L',
        Win32       = (byte)'W',
        STL         = (byte)'S',
        Smp_Os_Vxworks6 = (byte)'V',
        Scada       = (byte)'C'
    }
}
