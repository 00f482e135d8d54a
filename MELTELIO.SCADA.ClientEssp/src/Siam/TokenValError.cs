/*
 * Defines the TokenValError codes, with int values assigned implicitly from zero in declaration
 * order.
 */
namespace MELTELIO.SCADA.ClientEssp.Siam
{
    public enum TokenValError : int
    {
        /// <summary>
        /// This member is 0 and each later one adds 1, so inserting or reordering members renumbers
        /// the rest.
        /// </summary>
        IdGroupNotAvailable,
        GroupStatusInvalid,
        IdPlantNotAvailable,
        ProtocolActionNotAvailable,
        DurationInvalid,
        UserNameInvalid,
        UserLevelInvalid,
        IdLocationInvalid,
        TokenVersionInvalid,
     }
}
