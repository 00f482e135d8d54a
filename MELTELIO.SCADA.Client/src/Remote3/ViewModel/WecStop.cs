/*
 * Wraps a stop record from the remote side, fixed at construction. WecStopSource and Control are
 * plain settable strings that callers fill in afterwards, without change notification.
 */
using MELTELIO.SCADA.Util;
using System;
using System.Windows;
using MELTELIO.SCADA.Client.Protocol;


#pragma warning disable CS8618 // Non-nullable-Feld muss beim Beenden des Konstruktors einen Wert ungleich NULL enthalten. Erwägen Sie die Deklaration als Nullable.

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class WecStop
    {
        public SCADA.RemoteCom.Dto.WecStop WecStopM { get;}

        public string WecStopSource { get; set; }

        public string Control { get; set; }

        public WecStop(SCADA.RemoteCom.Dto.WecStop wecStopM)
        {
            this.WecStopM = wecStopM;
        }
    }
}
