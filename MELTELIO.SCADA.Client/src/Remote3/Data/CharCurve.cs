/*
 * Base data for a characteristic curve: a control type and a display name, both serializable and
 * inherited by derived curve types.
 */
namespace MELTELIO.SCADA.Client.Remote3.Data
{
    using System;
    using MELTELIO.SCADA.Commons.Enum;
    using MELTELIO.SCADA.RemoteCom.Dto;

    [Serializable]
    public class CharCurve
    {
        public ControlType ControlType { get; set; }

        public string Name { get; set; }
    }
}
