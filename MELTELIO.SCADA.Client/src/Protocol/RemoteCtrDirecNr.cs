/*
 * Encodes a REMOTECTR request carrying a value, a menu id or a bare query, and decodes the reply
 * into RmDisplayValueAbility. GetPayload always produces five bytes: one info byte of flag bits,
 * then four value bytes. Value is used once: GetPayload sets it back to null, so Value (and
 * IsIdMenu) must be assigned again before each send that should carry data.
 */
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class RemoteCtrDirecNr : Com
    {
        private const  byte BIT_MASK_DESCRIPTION_NOT_AVAILABLE = 255;
        /// <summary>
        /// Mask 3 covers the two low bits, so CntDecimalPlaces is 0 to 3; bit 4 is not used by any
        /// mask here.
        /// </summary>
        private const  byte BIT_MASK_DECIMAL_PLACES            =   3;
        private const  byte BIT_MASK_VALUE                     =   8;
        private const  byte BIT_MASK_ID_MENU                   =  16;
        private const  byte BIT_MASK_SERVICE_CODE              =  32;
        private const  byte BIT_MASK_REQUEST                   =  64;
        private const  byte BIT_MASK_IS_NEGATIVE               = 128;

        /// <summary>
        /// Real or integer value
        /// </summary>
        public uint? Value { get; set; }

        /// <summary>
        /// Id menu
        /// </summary>
        public bool IsIdMenu { get; set; }

        public RmDisplayValueAbility RmDisplayValueAbility { get; private set; }

        public RemoteCtrDirecNr() : base("REMOTECTR", 5)
        {
            RmDisplayValueAbility = new RmDisplayValueAbility();
        }

        protected override List<byte> GetPayload()
        {
            List<byte> payload = new List<byte>();
            byte bInfo = 0;
            if (Value != null)
            {
                // A present Value is tagged as a menu id (16) or as a plain value (8), never both.
                bInfo |= (byte)(IsIdMenu == true ? BIT_MASK_ID_MENU : BIT_MASK_VALUE);
            }
            else
            {
                // With no Value the frame becomes a request (64), and zero fills the four value
                // bytes so the length stays five.
                bInfo |= BIT_MASK_REQUEST;
                Value =  0;
            }
            
            payload.Add(bInfo);
            // Writes the value in platform byte order; e.g. Value 1234 with IsIdMenu false gives
            // 08 D2 04 00 00 on a little-endian machine.
            payload.AddRange(System.BitConverter.GetBytes((uint)Value));
            // Reset so that a later call without a new Value sends a request.
            Value = null;
            return payload;
        }

        protected override void SetPayload(List<byte> payload, uint negEntryCntPerBlock, ushort negDataCntPerEntry)
        {
            int iPayloadIdx = 0;
            // The flag is stored inverted: a false read means the feature is supported.
            RmDisplayValueAbility.IsSupported = ToBool(payload, ref iPayloadIdx) == false;

            byte bInfo = ToByte(payload, ref iPayloadIdx);
            // 255 disables both the value and the menu entry, and leaves CntDecimalPlaces,
            // IsServiceCode and CanNegative at their earlier values.
            if (bInfo == BIT_MASK_DESCRIPTION_NOT_AVAILABLE)
            {
                RmDisplayValueAbility.IsEnabledValue = false;
                RmDisplayValueAbility.IsEnabledIdMenu = false;
            }
            else
            {
                // E.g. bInfo 138 (128+8+2) gives 2 decimal places, value enabled, menu and service
                // code off, negatives allowed; bit 64 is not read back.
                RmDisplayValueAbility.CntDecimalPlaces = (byte)(bInfo & BIT_MASK_DECIMAL_PLACES);
                RmDisplayValueAbility.IsEnabledValue = (bInfo & BIT_MASK_VALUE) != 0;
                RmDisplayValueAbility.IsEnabledIdMenu = (bInfo & BIT_MASK_ID_MENU) != 0;
                RmDisplayValueAbility.IsServiceCode = (bInfo & BIT_MASK_SERVICE_CODE) != 0;
                RmDisplayValueAbility.CanNegative = (bInfo & BIT_MASK_IS_NEGATIVE) != 0;
            }
        }
    }
}
