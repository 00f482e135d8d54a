using MELTELIO.SCADA.Commons.Enum;

namespace MELTELIO.SCADA.Client.Remote3
{
    /// <summary>
    /// User levels that open a function; a user passes at the level or above (lower values).
    /// </summary>
    public static class AccessRightsLevel
    {
        /// <summary>
        /// Viewing data: every customer level.
        /// </summary>
        public const UserLevel Viewing = UserLevel.Customer3;

        /// <summary>
        /// Plant administration (plant parameters and configuration): first customer level.
        /// </summary>
        public const UserLevel PlantAdmin = UserLevel.Customer1;

        /// <summary>
        /// Service functions: every service level.
        /// </summary>
        public const UserLevel Service = UserLevel.Service2;
    }
}
