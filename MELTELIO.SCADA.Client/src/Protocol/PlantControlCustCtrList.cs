/*
 * Reads a user list: one count byte, then 33 bytes per user, made of a 21-byte name, an 11-byte
 * password and a 1-byte level. Example: two users take 1 + 66 = 67 bytes. AuthsUserDos is cleared
 * on each reply.
 */
using System.Collections.Generic;
using MELTELIO.SCADA.Commons.Enum;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class PlantControlCustCtrList : Com
    {
        public PlantControlCustCtrList()
            : base("PLANTCTR", 131)
        {
            AuthsUserDos = new List<User>();
        }

        protected override void SetPayload(List<byte> payload, uint lNegEntryCntPerBlock, ushort wNegDataCntPerEntry)
        {
            int idx = 0;
            AuthsUserDos.Clear();
            byte custCtrCount = payload[idx];
            idx++;
            for (byte b = 0; b < custCtrCount; b++)
            {
                User user = new User();
                user.Name = ToString(payload, idx);
                idx += 21;
                user.Password = ToString(payload, idx);
                idx += 11;
                // Casting a byte to the nullable enum always gives a value, never null.
                user.Level = (UserLevel?)payload[idx];
                idx++;
                AuthsUserDos.Add(user);
            }
        }

        public List<User> AuthsUserDos { get; set; }
    }
}
