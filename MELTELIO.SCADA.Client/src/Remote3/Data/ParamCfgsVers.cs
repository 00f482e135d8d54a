/*
 * Pairs a Version with parameter configurations keyed by a ushort number; the dictionary starts
 * empty, never null.
 */
using System;
using System.Collections.Generic;
using MELTELIO.SCADA.RemoteCom.Dto;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
  [Serializable]
  public class ParamCfgsVers
  {
    public ParamCfgsVers()
    {
      CfgsParameter = new Dictionary<ushort, CfgParameter>();
    }

    public Version Version { get; set; }

    public Dictionary<ushort, CfgParameter> CfgsParameter { get; set; }
  }
}
