using MELTELIO.SCADA.RemoteCom.Dto;

namespace MELTELIO.SCADA.Client.Remote3
{
    /// <summary>
    /// Dialog model for editing the parameters of one wind energy converter; with isEditAll (user
    /// level above Customer1) every parameter may be changed, else the dialog is read-only.
    /// </summary>
    public class paramWec
    {
        public paramWec(ParameterWec parameterWec, bool isEditAll)
        {
            ParameterWec = parameterWec;
            IsEditAll = isEditAll;
        }

        public ParameterWec ParameterWec { get; }

        public bool IsEditAll { get; }

        public bool IsReadOnly => !IsEditAll;
    }
}
