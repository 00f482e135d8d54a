using MELTELIO.SCADA.RemoteCom.Dto;

namespace MELTELIO.SCADA.Client.Remote3
{
    /// <summary>
    /// Dialog model for editing the parameters of one wind energy converter; read-only for users
    /// who may not write.
    /// </summary>
    public class paramWec
    {
        public paramWec(ParameterWec parameterWec, bool isReadOnly)
        {
            ParameterWec = parameterWec;
            IsReadOnly = isReadOnly;
        }

        public ParameterWec ParameterWec { get; }

        public bool IsReadOnly { get; }
    }
}
