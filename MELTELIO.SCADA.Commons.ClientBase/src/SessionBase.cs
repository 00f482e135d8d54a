/*
 * Runs WCF service calls over a list of failover endpoints, authenticating through the derived
 * class's AuthenticateAsync(int) and moving IdxEndpoint round-robin past failing endpoints.
 * CallServiceFuncAsync and CallServiceActionAsync both go through CallServiceAsync. That method
 * holds a static semaphore, first reuses an open Client on the current endpoint, and otherwise
 * authenticates and calls endpoint by endpoint until one succeeds or access is denied. Inside that
 * loop, failures are returned in ResultFunc/ResultAction objects instead of being thrown, and log
 * and authentication-failure events are raised along the way.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;

namespace MELTELIO.SCADA.Commons.ClientBase
{
    public abstract class SessionBase<TClient, TChannel>
        where TClient : ClientBase<TChannel>
        where TChannel : class
    {
        /// <summary>
        /// Static in a generic class, so each TClient/TChannel pair gets one single-slot semaphore,
        /// shared by all its sessions; only one CallServiceAsync runs at a time across them.
        /// </summary>
        private static SemaphoreSlim semaphoreSlim = new SemaphoreSlim(1, 1);

        /// <summary>
        /// LogEvent receives Verbose messages on endpoint changes and Info messages on failed calls
        /// and denials; AuthenticationFailedEvent carries the final non-authenticated IResultAuth
        /// from CallServiceAsync.
        /// </summary>
        public event LogEventHandler LogEvent;
        public delegate void AuthenticationFailedEventHandler(object sender, IResultAuth resultAuth);
        public event AuthenticationFailedEventHandler AuthenticationFailedEvent;

        #region Constructors
        /// <summary>
        /// endpointAddresses is kept by reference and must be non-null because the failover loops
        /// read its Count; an empty list makes those loops run zero times.
        /// </summary>
        public SessionBase(Credential credential, string cfgNameEndpoint, List<string> endpointAddresses)
        {
            this.Credential = credential;
            this.CfgNameEndpoint = cfgNameEndpoint;
            this.EndpointAddresses = endpointAddresses;
        }
        #endregion
        #region Methods
        /// <summary>
        /// Implemented by derived classes for the given endpoint index; callers here call
        /// IsAuthenticated and IsAccessDenied on the result with no null check.
        /// </summary>
        public abstract Task<IResultAuth> AuthenticateAsync(int iIdxEndpoint);

        /// <summary>
        /// Advances round-robin: with 3 endpoints, index 2 becomes 3, and 3 % 3 gives 0.
        /// </summary>
        private void SetNextEndpoint()
        {
            this.IdxEndpoint++;
            this.IdxEndpoint %= EndpointAddresses.Count;

            if (LogEvent != null)
            {
                LogEvent(this, TraceLevel.Verbose, "Next endpoint index: " + IdxEndpoint);
            }
        }

        /// <summary>
        /// Tries each endpoint at most once, starting at IdxEndpoint, and stops on success or
        /// denial, so the index stays on that endpoint. Returns the last result, or null when there
        /// are no endpoints; exceptions from the abstract overload propagate.
        /// </summary>
        public async Task<IResultAuth> AuthenticateAsync()
        {
            IResultAuth authResult = null;
            for (int i = 0; i < EndpointAddresses.Count; i++)
            {
                authResult = 
                        await AuthenticateAsync(this.IdxEndpoint);

                if (authResult.IsAuthenticated() || authResult.IsAccessDenied())
                {
                    break;
                }
                else
                {
                    SetNextEndpoint();
                }
            }

            return (authResult);
        }

        /// <summary>
        /// The function's value lands in Object, which stays default(T) if no endpoint succeeds.
        /// </summary>
        public async Task<ResultFunc<T>> CallServiceFuncAsync<T>(Func<Task<T>> function)
        {
            return(await CallServiceAsync(function, null));
        }

        /// <summary>
        /// Exactly one delegate is passed; object is only a placeholder type argument for the
        /// action form.
        /// </summary>
        public async Task<ResultAction> CallServiceActionAsync(Func<Task> action)
        {
            return (await CallServiceAsync<object>(null, action));
        }

        /// <summary>
        /// ResultAuth holds the latest authentication result, and Exception holds only the error
        /// from the final pass, because earlier exceptions are swallowed so the next endpoint can
        /// be tried.
        /// </summary>
        private async Task<ResultFunc<T>> CallServiceAsync<T>(Func<Task<T>> function, Func<Task> action)
        {
            ResultFunc<T> resultFunc = new ResultFunc<T>();
            // Awaited outside the try, so the Release in finally runs only after a successful
            // acquire.
            await semaphoreSlim.WaitAsync();
            try
            {
                for (int i = 0; i < EndpointAddresses.Count; i++)
                {
                    try
                    {
                        // Only the first pass may reuse an already open Client without
                        // authenticating; later passes always authenticate at the current index.
                        if (i == 0 && this.Client != null && Client.State == CommunicationState.Opened)
                        {
                            bool retry = true;
                            try
                            {
                                if (function != null)
                                {
                                    resultFunc.Object = await function();
                                }
                                else
                                {
                                    await action();
                                }
                                break;
                            }
                            catch (CommunicationException ex)
                            {
                                retry = false;
                                if (this.LogEvent != null)
                                {
                                    this.LogEvent(
                                        this, TraceLevel.Info,
                                        "Initial endpoint failed: " + ex.Message);
                                }
                            }

#pragma warning disable S2589 // Boolean expressions should not be gratuitous
                            // A CommunicationException clears retry, which triggers
                            // reauthentication on the same endpoint; if that succeeds, the call
                            // runs again below.
                            if (true != retry)
#pragma warning restore S2589 // Boolean expressions should not be gratuitous
                            {
                                resultFunc.ResultAuth = await AuthenticateAsync(this.IdxEndpoint);
                                if (resultFunc.ResultAuth.IsAccessDenied())
                                {
                                    if (this.LogEvent != null)
                                    {
                                        this.LogEvent(
                                            this, TraceLevel.Info,
                                            "Access denied.");
                                    }
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Example with 3 endpoints, IdxEndpoint 1 and no open client: pass 0
                            // fails at 1 and moves to 2; pass 1 authenticates at 2, runs the call
                            // and breaks, leaving IdxEndpoint at 2.
                            resultFunc.ResultAuth = await AuthenticateAsync(this.IdxEndpoint);
                            if (resultFunc.ResultAuth.IsAccessDenied())
                            {
                                if (this.LogEvent != null)
                                {
                                    this.LogEvent(
                                        this, TraceLevel.Info,
                                        "Access denied.");
                                }
                                // Breaking skips SetNextEndpoint, so the index stays on the
                                // denying endpoint and no other endpoint is tried.
                                break;
                            }
                        }

                        // A result that is neither authenticated nor denied falls through to
                        // SetNextEndpoint and the next endpoint.
                        if (resultFunc.ResultAuth.IsAuthenticated())
                        {
                            if (function != null)
                            {
                                resultFunc.Object = await function();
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
                        // Exceptions on earlier passes are dropped so the loop can move on.
                        if (i == EndpointAddresses.Count - 1)
                        {
                            if (ex is FaultException)
                            {
                                // assumption: Client code is only fo checking purpose
                                //      It is allowed to use reflection
                                try
                                {
                                    // refelction p.ex.: ex.Detail.Reason
                                    object faultDetail = ex.GetType().GetProperty("Detail").GetValue(ex);
                                    // For a fault whose Detail has a Reason, the message becomes
                                    // that Reason; if reflection finds no such property, it
                                    // throws, and the original exception is kept instead.
                                    resultFunc.Exception = new Exception(faultDetail.GetType().GetProperty("Reason").GetValue(faultDetail).ToString());
                                }
                                catch (Exception)
                                {
                                    resultFunc.Exception = ex;
                                }
                            }
                            else
                            {
                                resultFunc.Exception = ex;
                            }
                        }
                    }

                    // Reached after a failed or throwing pass; successful and denied passes leave
                    // the loop before this.
                    SetNextEndpoint();
                }
            }
            finally
            {
                semaphoreSlim.Release();
            }

            // Raised outside the lock; ResultAuth is null when the first direct call succeeded, so
            // no event fires then.
            if (resultFunc.ResultAuth != null && !resultFunc.ResultAuth.IsAuthenticated() && AuthenticationFailedEvent != null)
            {
                AuthenticationFailedEvent(this, resultFunc.ResultAuth);
            }

            return (resultFunc);
        }

        public string GetUriEndpoint()
        {
            // Null unless a Client exists and its channel is Opened.
            return ((this.Client != null && this.Client.State == CommunicationState.Opened) ? this.Client.Endpoint.Address.Uri.ToString() : null);
        }

        /// <summary>
        /// Reads the keys prefix+1 through prefix+cntAddresses, e.g. "Ep" with 3 gives Ep1, Ep2 and
        /// Ep3; missing or empty values are skipped, so the list can be shorter than cntAddresses.
        /// </summary>
        public static List<string> GetEndpointAdressesFromAppSettings(string prefix, int cntAddresses)
        {
            List<string> endpointAddresses = new List<string>();

            for (int i = 0; i < cntAddresses; i++)
            {
                string endpointAddress =
                    System.Configuration.ConfigurationManager.AppSettings[prefix + (i + 1).ToString()];

                if (!string.IsNullOrEmpty(endpointAddress))
                {
                    endpointAddresses.Add(endpointAddress);
                }
            }

            return (endpointAddresses);
        }
        #endregion
        #region Properties
        /// <summary>
        /// Assigned by derived classes; its State decides whether CallServiceAsync may call
        /// directly and whether GetUriEndpoint returns a URI.
        /// </summary>
        public TClient Client { get; protected set; }

        public Credential Credential { get; private set; }

        protected string CfgNameEndpoint { get; private set; }

        protected List<string> EndpointAddresses { get; private set; }

        /// <summary>
        /// Starts at 0; in this class it changes only through SetNextEndpoint, which keeps it in
        /// 0..Count-1.
        /// </summary>
        protected int IdxEndpoint { get; set; }
        #endregion
    }
}
