/*
 * Holds the user-role information result given at construction for binding. The public setter lets
 * callers replace it later; no change notification is raised.
 */
using MELTELIO.SCADA.ClientEssp.ServiceSiam;
using MELTELIO.SCADA.Commons;
using MELTELIO.SCADA.Commons.Enum;

#pragma warning disable CS8618 // Non-nullable-Feld muss beim Beenden des Konstruktors einen Wert ungleich NULL enthalten. Erwägen Sie die Deklaration als Nullable.

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class UserLimits
    {
        public UserLimits(GetUserRoleInfoResult roleUsage)
        {
            RoleUsage = roleUsage;
        }

        public GetUserRoleInfoResult RoleUsage { get; set; }
    }
}
