/*
 * Runs calls to a WCF service through a client authenticated at one of several endpoint addresses,
 * and moves on to the next address when a call or an authentication fails. Both public call
 * methods pass their delegate to one private routine. That routine runs one call at a time on a
 * semaphore, reuses an open client when it can, and otherwise has the derived class authenticate
 * at the current endpoint index. The index is kept between calls. Failures are returned inside the
 * result object, and a failed authentication also raises AuthenticationFailedEvent.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;

namespace MELTELIO.SCADA.ClientEssp
{
    public abstract class SessionBase<TClient, TChannel> where TClient : ClientBase<TChannel> where TChannel : class
    {
        /// <summary>
        /// Static in a generic class, so every session with the same TClient and TChannel shares
        /// this one semaphore; the failover loop of one call therefore never interleaves with
        /// another's on Client and IdxEndpoint.
        /// </summary>
        static readonly SemaphoreSlim semaphoreSlim = new SemaphoreSlim(1, 1);
        public SessionBase(Credential credential, List<string> endpointAddresses)
        {
            this.Credential = credential;
            EndpointAddresses = endpointAddresses;
        }
        /// <summary>
        /// For delegates that return a value; on success the value lands in ResultFunc.Object.
        /// </summary>
        public async Task<ResultFunc<T>> CallServiceFuncAsync<T>(Func<Task<T>> function)
        {
            return await CallServiceAsync(() => function(), null);
        }
        /// <summary>
        /// For delegates without a return value; the object type argument only satisfies the shared
        /// routine, so Object stays null.
        /// </summary>
        public async Task<ResultAction> CallServiceActionAsync(Func<Task> action)
        {
            return await CallServiceAsync<object>(null, () => action());
        }
        /// <summary>
        /// Implemented by the derived session to connect to EndpointAddresses[idxEndpoint] and set
        /// Client; the result must not be null, because the callers here test it directly.
        /// </summary>
        public abstract Task<IResultAuth> AuthenticateAsync(int idxEndpoint);
        /// <summary>
        /// Tries each address at most once, starting from the current index, and stops at the first
        /// success or at an access denial. Each failure advances the index, so after a success
        /// IdxEndpoint points at the working address. With an empty address list it returns null.
        /// </summary>
        public async Task<IResultAuth> AuthenticateAsync()
        {
            IResultAuth resultAuth = null;
            for (int idx = 0; idx < EndpointAddresses.Count; idx++)
            {
                resultAuth = await AuthenticateAsync(IdxEndpoint);
                if (resultAuth.IsAuthenticated() || resultAuth.IsAccessDenied())
                {
                    break;
                }
                SetNextEndpoint();
            }
            return resultAuth;
        }

        /// <summary>
        /// Exactly one of function and action is non-null, as the two public wrappers pass them; at
        /// most EndpointAddresses.Count attempts are made.
        /// </summary>
        private async Task<ResultFunc<T>> CallServiceAsync<T>(Func<Task<T>> function, Func<Task> action)
        {
            ResultFunc<T> result = new ResultFunc<T>();
            await semaphoreSlim.WaitAsync();

            try
            {
                for (int idx = 0; idx < EndpointAddresses.Count; idx++)
                {
                    try
                    {
                        // Only the first attempt may reuse an already open client; every later
                        // attempt authenticates again at the current address.
                        if (idx == 0 && Client != null && Client.State == CommunicationState.Opened)
                        {
                            bool isSuccess = true;
                            try
                            {
                                if (function != null)
                                {
                                    result.Object = await function();
                                }
                                else
                                {
                                    await action();
                                }
                                break;
                            }
                            catch (CommunicationException)
                            {
                                // A communication failure on the reused client leads to
                                // authenticating again at the same address; any other exception
                                // type skips this and goes to the outer catch, which moves on to
                                // the next address.
                                isSuccess = false;
                            }

                            if (!isSuccess)
                            {
                                result.ResultAuth = await AuthenticateAsync(IdxEndpoint);
                                // An access denial ends the loop at once, leaving ResultAuth set
                                // and no exception, so GetIsError reports it through ResultAuth.
                                if (result.ResultAuth.IsAccessDenied())
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            result.ResultAuth = await AuthenticateAsync(IdxEndpoint);
                            if (result.ResultAuth.IsAccessDenied())
                            {
                                break;
                            }
                        }

                        // Reached after a fresh authentication; a result that is neither
                        // authenticated nor denied falls through and the next address is tried.
                        if (result.ResultAuth.IsAuthenticated())
                        {
                            if (function != null)
                            {
                                result.Object = await function();
                            }
                            else
                            {
                                await action();
                            }
                            break;
                        }

                    }
                    catch (Exception ex)
                    {
                        // Exceptions from earlier attempts are dropped; only the one from the
                        // final attempt is kept in the result.
                        if (idx == EndpointAddresses.Count - 1)
                        {
                            if (ex is FaultException)
                            {
                                try
                                {
                                    // For a generic FaultException, the fault detail is read by
                                    // reflection and its Reason property becomes the message; if
                                    // either property is missing, the lookup throws and the
                                    // original exception is kept.
                                    object details = ex.GetType().GetProperty("Detail").GetValue(ex);
                                    result.Exception = new Exception(details.GetType().GetProperty("Reason").GetValue(details).ToString());
                                }
                                catch (Exception)
                                {
                                    result.Exception = ex;
                                }
                            }
                            else
                            {
                                result.Exception = ex;
                            }

                        }
                    }
                    // Reached on every attempt that did not break, including after a caught
                    // exception; with 3 addresses all failing, the index advances 3 times and ends
                    // where it started.
                    SetNextEndpoint();
                }
            }
            finally
            {
                semaphoreSlim.Release();
            }

            // Raised outside the semaphore. When the reused client serves the call on the first
            // try, ResultAuth stays null and no event fires.
            if (result.ResultAuth != null && !result.ResultAuth.IsAuthenticated() && AuthenticationFailedEvent != null)
            {
                AuthenticationFailedEvent(this, result.ResultAuth);
            }

            return result;
        }

        public delegate void AuthenticationFailedEventHandler(object sender, IResultAuth resultAuth);
        public event AuthenticationFailedEventHandler AuthenticationFailedEvent;
        /// <summary>
        /// Wraps around by modulo: with 3 addresses, index 2 becomes 3 % 3 = 0.
        /// </summary>
        private void SetNextEndpoint()
        {
            IdxEndpoint++;
            IdxEndpoint %= EndpointAddresses.Count;
        }
        /// <summary>
        /// Returns null unless the client is open, so a connected address is reported only while
        /// there is a live connection.
        /// </summary>
        public string GetUriEndpoint()
        {
            if(Client == null || Client.State != CommunicationState.Opened)
            {
                return null;
            }
            return Client.Endpoint.Address.Uri.ToString();
        }
        public TClient Client { get; protected set; }
        public Credential Credential { get; private set; }
        protected List<string> EndpointAddresses { get; private set; }
        /// <summary>
        /// Index into EndpointAddresses of the address to use next; starts at 0 and keeps its value
        /// between calls.
        /// </summary>
        protected int IdxEndpoint { get; set; }

        /// <summary>
        /// Reads the appSettings keys prefix1 to prefixN, skipping missing or empty entries, so the
        /// list can be shorter than cntAddresses; prefix "Url" with 3 gives the keys Url1, Url2 and
        /// Url3.
        /// </summary>
        public static List<string> GetEndpointAdressesFromAppSettings(string prefix, int cntAddresses)
        {
            List<string> endpointAddresses = new List<string>();
            for (int idx = 0; idx < cntAddresses; idx++)
            {
                string endpointAddress = System.Configuration.ConfigurationManager.AppSettings[prefix + (idx + 1).ToString()];
                if (!string.IsNullOrEmpty(endpointAddress))
                {
                    endpointAddresses.Add(endpointAddress);
                }
            }

            return endpointAddresses;
        }

    }
}
