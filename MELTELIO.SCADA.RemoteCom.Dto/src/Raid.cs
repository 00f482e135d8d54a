/*
 * Holds an active flag, a raw Status byte and free-text Info.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class Raid
    {
        public bool IsActive { get; set; }

        public byte Status { get; set; }

        public string Info { get; set; }
    }
}
