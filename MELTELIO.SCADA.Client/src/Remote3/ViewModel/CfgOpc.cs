using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.RemoteCom.Dto;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    /// <summary>
    /// ViewModel wrapping the OPC configuration DTO. TypeOpc and UserLevel are set independently of
    /// the wrapped DTO.
    /// </summary>
    public class CfgOpc
    {
        public CfgOpc(RemoteCom.Dto.CfgOpc cfgOpc)
        {
            CfgOpcM = cfgOpc;
                    }
        /// <summary>
        /// Cfg item of Opc as internal storage.
        /// </summary>
        public RemoteCom.Dto.CfgOpc CfgOpcM { get; private set; }

        /// <summary>
        /// Name of OpcClient
        /// </summary>
        public string TypeOpc { get; set; }

        /// <summary>
        /// User level assigned to owner on machine
        /// </summary>
        public string UserLevel { get; set; } 
    }
}
