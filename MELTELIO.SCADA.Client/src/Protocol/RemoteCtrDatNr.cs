using System;
using System.Collections.Generic;
using System.Text;

namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Represents a com object to control the remote device. <br />
    /// [From LogProcessInfo 2013-09-16]
    /// </summary>
    public class RemoteCtrDatNr : Com
    {
        public enum Duration : byte
        {
            Tiny = 0,
            Small = 2,
            Medium = 4,
            Large = 6
        };

        /// <summary>
        /// Creates a new object.
        /// </summary>
        public RemoteCtrDatNr()
            : base("REMOTECTR", 4)
        {
            KeyCodes = new Queue<byte>();
            Display = new Display();
        }

        /// <summary>
        /// Gets the key codes.
        /// </summary>
        public Queue<byte> KeyCodes { get; }

        /// <summary>
        /// Gets the display.
        /// </summary>
        public Display Display { get; }

        public void AddKeyCode(byte bKeyCode)
        {
            KeyCodes.Enqueue(bKeyCode);
        }

        /// <summary>
        /// Returns the payload.
        /// </summary>
        /// 
        /// <returns>the payload as an array of 8-bit unsigned integers</returns>
        protected override List<byte> GetPayload()
        {
            List<byte> payload = new List<byte>();
            if (KeyCodes.Count > 0)
            {
                // One queued key is sent per request; with none queued, 0 is sent.
                payload.Add(KeyCodes.Dequeue());
            }
            else
            {
                payload.Add(0);
            }
            return payload;
        }

        /// <summary>
        /// Sets the payload.
        /// </summary>
        /// 
        /// <param name="payload">the payload as an array of 8-bit unsigned integers</param>
        protected override void SetPayload(List<byte> payload, uint lNegEntryCntPerBlock, ushort wNegDataCntPerEntry)
        {
            string sContent = "";
            // Code page 850 is not built into .NET: its provider is registered first (as DBase does).
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
            System.Text.Encoding pCP850 = System.Text.Encoding.GetEncoding(850);
            foreach (byte bCharacterCode in payload)
            {
                switch (bCharacterCode)
                {
                    // These display codes map to fixed symbols, and each byte gives exactly one
                    // character so the row lengths hold.
                    case 0:
                        sContent += " ";
                        break;
                    case 2:
                        sContent += "↓";
                        break;
                    case 30:
                        sContent += "▲";
                        break;
                    case 31:
                        sContent += "▼";
                        break;
                    case 127:
                        sContent += "Δ";
                        break;
                    case 224:
                        sContent += "α";
                        break;
                    case 237:
                        sContent += "φ";
                        break;
                    case 244:
                        sContent += "Ω";
                        break;
                    default:
                        // Codepage 850
                        sContent += pCP850.GetString(new byte[1] { bCharacterCode });
                        break;
                }
            }
            switch (sContent.Length)
            {
                // 32 characters fill a 2 x 16 display and 80 characters a 4 x 20 display.
                case 32:
                    Display.Row1 = sContent.Substring(0, 16);
                    Display.Row2 = sContent.Substring(16, 16);
                    break;
                case 80:
                    Display.Row1 = sContent.Substring(0, 20);
                    Display.Row2 = sContent.Substring(20, 20);
                    Display.Row3 = sContent.Substring(40, 20);
                    Display.Row4 = sContent.Substring(60, 20);
                    break;
                default:
                    // Any other length except 0 throws; an empty payload leaves the display
                    // unchanged.
                    throw new ApplicationException(String.Format("The display content length of {0} is invalid.", sContent.Length));
                case 0:
                    break;
            }
        }
    }
}
