/*
 * Maps a direction in degrees to a translated 16-point compass name such as NNE or SW, with each
 * sector 22.5 degrees wide and centred on its point. The sectors are tested in a fixed order
 * against a running boundary, and a final test assigns N to the sector that wraps around zero.
 * Null input, and any value that no test matches, give null.
 */
using MELTELIO.SCADA.Client.Remote3.Data;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class convTxtDir : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            string str = null;

            // A null value fails the pattern and the method returns null; any other value must be
            // a boxed double, since the cast throws for other boxed types.
            if ((double?)value is double _value)
            {
                // The first boundary is half a sector, which puts each named point at the centre
                // of its sector; the N test reuses widthSector / 2 for the same 11.25.
                double boundary = 11.25;
                double widthSector = 22.5;

                // Each test advances boundary by one sector, so the boundaries run 11.25, 33.75,
                // 56.25 and so on. For example, 100 falls in [78.75, 101.25) and gives E. Keep the
                // sector order, because every line depends on boundary having been advanced by the
                // lines above it.
                if (_value >= boundary && _value < (boundary += widthSector)) str = (Application.Current as applicationRemote).DataApp.GetTransl("NNE");
                // Because && short-circuits, boundary only advances while the value lies at or
                // above it. At the first sector whose upper edge exceeds the value, that sector
                // wins, and every later test fails without moving boundary; for 100, boundary
                // stops at 101.25.
                if (_value >= boundary && _value < (boundary += widthSector)) str = (Application.Current as applicationRemote).DataApp.GetTransl("NE");
                if (_value >= boundary && _value < (boundary += widthSector)) str = (Application.Current as applicationRemote).DataApp.GetTransl("ENE");
                if (_value >= boundary && _value < (boundary += widthSector)) str = (Application.Current as applicationRemote).DataApp.GetTransl("E");
                if (_value >= boundary && _value < (boundary += widthSector)) str = (Application.Current as applicationRemote).DataApp.GetTransl("ESE");
                if (_value >= boundary && _value < (boundary += widthSector)) str = (Application.Current as applicationRemote).DataApp.GetTransl("SE");
                if (_value >= boundary && _value < (boundary += widthSector)) str = (Application.Current as applicationRemote).DataApp.GetTransl("SSE");
                if (_value >= boundary && _value < (boundary += widthSector)) str = (Application.Current as applicationRemote).DataApp.GetTransl("S");
                if (_value >= boundary && _value < (boundary += widthSector)) str = (Application.Current as applicationRemote).DataApp.GetTransl("SSW");
                if (_value >= boundary && _value < (boundary += widthSector)) str = (Application.Current as applicationRemote).DataApp.GetTransl("SW");
                if (_value >= boundary && _value < (boundary += widthSector)) str = (Application.Current as applicationRemote).DataApp.GetTransl("WSW");
                if (_value >= boundary && _value < (boundary += widthSector)) str = (Application.Current as applicationRemote).DataApp.GetTransl("W");
                if (_value >= boundary && _value < (boundary += widthSector)) str = (Application.Current as applicationRemote).DataApp.GetTransl("WNW");
                if (_value >= boundary && _value < (boundary += widthSector)) str = (Application.Current as applicationRemote).DataApp.GetTransl("NW");
                if (_value >= boundary && _value < (boundary += widthSector)) str = (Application.Current as applicationRemote).DataApp.GetTransl("NNW");

                // After 15 steps boundary is 348.75, so N covers [348.75, 360) and [0, 11.25). Any
                // value of 360 or more, and any negative value, also ends up as N.
                if (_value >= boundary || _value < widthSector / 2) str = (Application.Current as applicationRemote).DataApp.GetTransl("N");
            }

            // NaN fails every comparison, the N test included, so it returns null.
            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo) => throw new NotSupportedException();
    }
}
