/*
 * Defines what an authentication result reports: success, denied access, error texts and a
 * settable exception.
 */
using System;
using System.Collections.Generic;

namespace MELTELIO.SCADA.ClientEssp
{
    public interface IResultAuth
    {
        bool IsAuthenticated();
        bool IsAccessDenied();
        List<string> GetTxtsError();
        Exception Exception { get; set; }
    }
}
