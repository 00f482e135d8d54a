namespace MELTELIO.SCADA.ClientEssp.UserMan
{
    /// <summary>
    /// Enum of authorities the user-management has
    /// </summary>
    [System.Flags]
    public enum Authority : uint
    {
        /// <summary>
        /// No authority
        /// </summary>
        None = 0x00000000,

        /// <summary>
        /// The basic access
        /// </summary>
        BasicAccess = 0x00000001,

        /// <summary>
        /// The fulladmin
        /// </summary>
        FullAdmin = 0x00000002,

        /// <summary>
        /// The basic administration
        /// </summary>
        SetAuthorities = 0x00000004,

        /// <summary>
        /// The roles
        /// </summary>
        Roles = 0x00000008,

        /// <summary>
        /// The limit exception
        /// </summary>
        LimitException = 0x00000010,

        /// <summary>
        /// The user customer read
        /// </summary>
        UserCustomerRead = 0x00000020,

        /// <summary>
        /// The user customer edit
        /// </summary>
        UserCustomerEdit = 0x00000040,

        /// <summary>
        /// The user meltelio read
        /// </summary>
        UserMeltelioRead = 0x00000080,

        /// <summary>
        /// The user meltelio edit
        /// </summary>
        UserMeltelioEdit = 0x00000100,

        /// <summary>
        /// The user service code read
        /// </summary>
        UserServiceCodeRead = 0x00000200,

        /// <summary>
        /// The user service code edit
        /// </summary>
        UserServiceCodeEdit = 0x00000400
    }
}
