/*
 * Serializable ARGB color stored as four byte channels. The default constructor gives opaque blue,
 * with red and green at 0, and the copy constructor copies all four channels.
 */
namespace MELTELIO.SCADA.Client.Remote3.Data
{
    [System.Serializable]
    public class color
    {
        public color()
        {
            this.bAlpha = 255;
            this.bBlue = 255;
        }

        public color(color objColor)
        {
            this.bAlpha = objColor.bAlpha;
            this.bRed = objColor.bRed;
            this.bGreen = objColor.bGreen;
            this.bBlue = objColor.bBlue;
        }

        public byte bAlpha { get; set; }

        public byte bRed { get; set; }

        public byte bGreen { get; set; }

        public byte bBlue { get; set; }
    }
}
