/*
 * Sync step of a record; Finished is 0, the default value.
 */
namespace MELTELIO.SCADA.Commons.Enum
{
    public enum SyncState : uint
    {
        Finished = 0,
        Create = 1,
        Update = 2,
        Delete = 3,
        PasswordUpdate = 4
    }
}
