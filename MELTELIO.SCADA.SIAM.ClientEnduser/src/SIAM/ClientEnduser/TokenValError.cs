/*
 * Declares TokenValError, an enum whose nine members take implicit values 0 to 8 in declaration
 * order.
 */
namespace MELTELIO.SCADA.SIAM.ClientEnduser
{
    #region NestedTypeDefinitions

    public enum TokenValError
    {
        /// <summary>
        /// Inserting or reordering members changes the numeric value of every member after it.
        /// </summary>
        IdGroupNotAvailable,
        GroupStatusInvalid,
        IdPlantNotAvailable,
        ProtocolActionNotAvailable,
        DurationInvalid,
        UserNameInvalid,
        UserLevelInvalid,
        IdLocationInvalid,
        TokenVersionInvalid
    }

    #endregion
}
