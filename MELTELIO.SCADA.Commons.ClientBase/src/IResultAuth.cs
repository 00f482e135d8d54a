/*
 * Contract for an authentication outcome: success, access denied, error texts and an attached
 * exception.
 */
using System;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Commons.ClientBase
{
    public interface IResultAuth
    {
        bool IsAuthenticated();

        bool IsAccessDenied();

        List<string> GetTxtsError();

        Exception Exception { get; set; }
    }
}
