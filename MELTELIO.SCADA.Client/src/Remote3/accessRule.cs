using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.Remote3;

namespace MELTELIO.SCADA.Client.Remote3
{
  public class accessRule
  {
    /// <summary>
    /// Any rule that never sets a level requires at least Customer3.
    /// </summary>
    public accessRule() => this.eMinUserLevel = UserLevel.Customer3;

    public UserLevel eMinUserLevel { get; set; }

    public string pstrProcessClassName { get; set; }

    public string pstrProcessInstName { get; set; }

    public PlantGroup bPlantGroup { get; set; }
  }
}
