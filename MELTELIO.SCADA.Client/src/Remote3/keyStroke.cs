/*
 * Holds one key press: a key code and a hold time, starting as NoKey with duration zero.
 */
using MELTELIO.SCADA.Client.Protocol;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class keyStroke
    {
        public keyStroke()
        {
            eKeyCode = KeyCode.NoKey;
            lDuration = 0;
        }

        public keyStroke(KeyCode eKeyCode)
        {
            this.eKeyCode = eKeyCode;
            lDuration = 0;
        }

        public KeyCode eKeyCode { get; set; }

        /// <summary>
        /// * 20 ms
        /// </summary>
        public uint lDuration { get; set; }
    }
}
