/*
 * Holds a service call's outcome: an authentication result, an exception and, in ResultFunc<T>,
 * the returned value.
 */
using System;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Commons.ClientBase
{
    public class ResultAction
    {
        public IResultAuth ResultAuth { get; set; }

        public Exception Exception { get; set; }

        public bool GetIsError()
        {
            // && binds tighter than ||, so any exception counts as an error, and so does a present
            // auth result that is not authenticated; with neither, the call succeeded.
            return (this.ResultAuth != null && !this.ResultAuth.IsAuthenticated() || this.Exception != null);
        }

        public List<string> GetTxtsError()
        {
            List<string> listRet = new List<string>();

            // The exception message wins; auth texts are added only when no exception is set, and
            // the list is empty on success.
            if (this.Exception != null)
            {
                listRet.Add(this.Exception.Message);
            }
            else if (this.ResultAuth != null && !this.ResultAuth.IsAuthenticated())
            {
                listRet.AddRange(this.ResultAuth.GetTxtsError());
            }

            return (listRet);
        }
    }

    public class ResultFunc<T> : ResultAction
    {
        public T Object { get; set; }
    }
}
