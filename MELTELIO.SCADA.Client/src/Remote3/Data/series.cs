/*
 * Serializable display settings for a chart series: visibility, vertical-axis index and color.
 * Both constructors copy the color, so a new series does not share the color object it was given.
 */
using System;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    [Serializable]
    public class series
    {
        public series(color objColor)
        {
            this.objColor = new color(objColor);
        }
        public series(series objSeries)
        {
            oIsShown = objSeries.oIsShown;
            bIdxVerticalAxis = objSeries.bIdxVerticalAxis;
            this.objColor = new color(objSeries.objColor);
        }
        public bool oIsShown { get; set; }
        public byte bIdxVerticalAxis { get; set; }
        public color objColor { get; set; }
    }
}
