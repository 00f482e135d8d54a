/*
 * User kinds numbered 1 to 3; the default value 0 names no member.
 */
using System;

namespace MELTELIO.SCADA.Commons.Enum
{
    public enum UserType : uint
    {
        Meltelio = 3,
        Customer = 2,
        ServiceCode = 1
    }
}
