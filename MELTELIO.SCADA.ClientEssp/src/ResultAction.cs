/*
 * Outcome of a service call, holding an authentication result, an exception, or both, with an
 * error test and a list of error texts for display.
 */
using System.Collections.Generic;

namespace MELTELIO.SCADA.ClientEssp
{
    public class ResultAction
    {
        public IResultAuth ResultAuth { get; set; }
        public System.Exception Exception { get; set; }

        public bool GetIsError()
        {
            return (ResultAuth != null && !ResultAuth.IsAuthenticated()) || Exception != null;
        }
        public List<string> GetTxtsError()
        {
            List<string> txts = new List<string>();

            // The exception wins, so authentication texts are left out whenever Exception is set;
            // with no error the list is empty.
            if (Exception != null)
            {
                txts.Add(Exception.Message);
            }
            else if (ResultAuth != null && !ResultAuth.IsAuthenticated())
            {
                txts.AddRange(ResultAuth.GetTxtsError());
            }

            return txts;
        }
    }
}
