/*
 * Holds login data: a name, a password and an optional UserLevel. Constants give byte-count bounds
 * of 1 to 20 for names and 1 to 10 for passwords.
 */
using MELTELIO.SCADA.Commons.Enum;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class User
    {
        public const byte bMIN_NAME_BYTE_CNT = 1;
        public const byte bMAX_NAME_BYTE_CNT = 20;
        public const byte bMIN_PWD_BYTE_CNT = 1;
        public const byte bMAX_PWD_BYTE_CNT = 10;
        public string Name { get; set; }
        public string Password { get; set; }
        public UserLevel? Level { get; set; }
    }
}
