/*
 * Fetches the text of an event for display by calling DataApp.ReadEventText with a control type,
 * an event kind, a ushort number and an optional fourth ushort. The event kind may be bound as an
 * evtType or as a ReqEvtStats type, which is first folded onto evtType.
 */
using MELTELIO.SCADA.Client.Protocol;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using static MELTELIO.SCADA.Client.Protocol.ReqEvtStats;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class txtEvtConv : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            // Any other type in the first slot, a second value that is not a ControlType, or a
            // third value that is not a ushort returns null. The fourth argument is passed only
            // when exactly four values are bound and the last one is a ushort; otherwise
            // ReadEventText receives null.
            if (values[0] is evtType || values[0] is type)
            { if (values[1] is Commons.Enum.ControlType && values[2] is ushort)
                { 
// DEFINITION
                    evtType? eventType = null;
                    // A ReqEvtStats type is folded onto evtType: the status statistics read as
                    // Status, the info statistics as Info.
                    if (values[0] is type evtStat)
                    switch (evtStat)
                    {
                        case type.StatusMonth:
                        case type.StatusYear: eventType = evtType.Status;
                            break;
                        case type.InfoMonth:
                        case type.InfoYear: eventType = evtType.Info;
                            break;
                    }
                    else eventType = (evtType)values[0];
// RETURN
                    return (Application.Current as applicationRemote).DataApp.ReadEventText((Commons.Enum.ControlType)values[1], (evtType)eventType,(ushort)values[2], values.Length == 4 && values[3] is ushort? (ushort?)(ushort)values[3] : null);
                }
            }
            return null;
        }

        public object[] ConvertBack(object values, Type[] targetTypes, object parameter, CultureInfo cultureInfo) => throw new NotSupportedException();
    }
}
