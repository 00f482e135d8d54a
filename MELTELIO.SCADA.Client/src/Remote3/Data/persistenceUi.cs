/*
 * Holds a set of selected chart keys as a serializable object; a new instance starts with a fixed
 * default selection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
  [Serializable]
  [Obfuscation(Exclude = true)]
  public class persistenceUi
  {
    /// <summary>
    /// Default keys of a new instance. Being a HashSet, a repeated key is stored once, and the
    /// default comparer is case-sensitive, so keys must match exactly.
    /// </summary>
    public persistenceUi()
    {
      KeysChartSel = new HashSet<string>() { "rtuPwVal", "rtuRePwVal", "rtuRePw_PwVal", "WMET1/Met1.WdSpd", "WGEN1/Gn1.RotSpd", "WGRI1/Gri1.WMeas",
        "arsmAbFreq", "arsmAbU1", "arsoP", "arawNRot", "arawP", "arucAbP", "arucAbQ", "aruuAbP", "aruuAbQ", "aruwAbP", "aruwAbQ", "arfcAbP", "arfcAbQ", "aruiAbP", "aruiAbQ",
        "armAbV1", "arwAbW", "mrwSmpVWi", "prwSmpVWi", "mr82A0", "mr112A0", "lrsmSmpU1", "mrsmSmpU1", "prsmSmpU1", "arsoW", "mrawP", "arawW", "arucAbWpr", "arucAbWcm",
        "mruuSmpP", "aruuAbW", "mruwSmpP", "aruwAbWpr", "aruwAbWcm", "mrfcSmpP", "mruiSmpP", "aruiAbWpr", "aruiAbWcm", "mrmtSmpTmp", "lrmSmpV1", "mrmSmpV1", "prmSmpV1",
        "mrmtSmpTm2", "mrfuP1", "mrfuP2", "crwPOptNom", "crwNoiOp", "crwUover", "crwFrequ", "crwScaPara", "crwFaFault", "crwScaReg1", "crwScaReg2", "crwPconv", "crwFci",
        "crwTrRoTem", "crwStatTem", "crwRotTem", "crwConvTem", "crwRectTem", "crwTrafTem", "crwAmbTem", "crwUunder", "crwSector", "crwQ", "crwLoad", "crwStorm", "crwDirNsol",
        "crwDirAmin", "crwDirAmi2", "crwNAmin", "crwTowOsc", "crwPresAmi", "crwNoiOpAm", "crwSecAmin" };
    }

    /// <summary>
    /// The private setter lets only this class replace the set, but callers can still add or remove
    /// keys in it.
    /// </summary>
    public HashSet<string> KeysChartSel { get;  private set; }
  }
}
