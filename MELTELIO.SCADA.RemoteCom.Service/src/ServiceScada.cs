/*
 * Keeps one TLS session to a site and runs protocol actions over it. CreateSessionAsync connects
 * to the first reachable TCP endpoint, upgrades the stream through MgmtTls, re-initialises the
 * frame layer, logs in and reads server and protocol versions. When a client description is set
 * and isScadaSh is false, it also waits for the site processes and restores subscriptions.
 * RunActionAsync runs actions one at a time behind a single-slot semaphore. It rebuilds the
 * session when none exists or the current one fails with an IO or socket error. A null TcpClient,
 * set by Close, marks that a new session is needed.
 */
namespace MELTELIO.SCADA.RemoteCom.Service
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;
    using System.Threading.Tasks;

    using MELTELIO.SCADA.Commons.Enum;
    using MELTELIO.SCADA.RemoteCom.Dto;

    /// <summary>
    /// Scada Service implementation.
    /// </summary>
    /// <seealso cref="CommunicationSuper" />
    /// <inheritdoc />
    public class ServiceScada : CommunicationSuper
    {
        /// <summary>
        /// The connections TCP
        /// </summary>
        private readonly IEnumerable<ConnectionTcp> connectionsTcp;

        /// <summary>
        /// The credential
        /// </summary>
        private readonly NetworkCredential credential;

        /// <summary>
        /// The client description
        /// </summary>
        private readonly ClientDescription clientDescription;

        /// <summary>
        /// The management TLS
        /// </summary>
        private readonly MgmtTls mgmtTls;

        /// <summary>
        /// The prefix common name
        /// </summary>
        private readonly string prefixCommonName;

        /// <summary>
        /// The is scada sh
        /// </summary>
        private readonly bool isScadaSh;

        /// <summary>
        /// The network stream
        /// </summary>
        private NetworkStream networkStream;

        /// <summary>
        /// The semaphore
        /// </summary>
        private readonly SemaphoreSlim semaphoreSlim = new SemaphoreSlim(1, 1);

        /// <summary>
        /// The millisecondsDelayMaxConnectionsReached
        /// </summary>
        private readonly int millisecondsDelayMaxConnectionsReached = 60 * 1000;

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceScada" /> class.
        /// </summary>
        /// <param name="idSite">The identifier site.</param>
        /// <param name="connectionsTcp">The connections TCP.</param>
        /// <param name="credential">The credential.</param>
        /// <param name="clientDescription">The client description.</param>
        /// <param name="mgmtTls">The management TLS.</param>
        /// <param name="signals">The signals.</param>
        /// <param name="configuration">The configuration.</param>
        /// <param name="prefixCommonName">Name of the prefix common.</param>
        /// <param name="isScadaSh">if set to <c>true</c> [is scada sh].</param>
        public ServiceScada(
            uint idSite,
            IEnumerable<ConnectionTcp> connectionsTcp,
            NetworkCredential credential,
            ClientDescription clientDescription = null,
            MgmtTls mgmtTls = null,
            IEnumerable<Signal> signals = null,
            IConfiguration configuration = null,
            string prefixCommonName = "SCADA",
            bool isScadaSh = false) : base(idSite, signals, configuration ?? new Configuration())
        {
            this.connectionsTcp = connectionsTcp;
            this.credential = credential;
            this.clientDescription = clientDescription;
            // Without a supplied MgmtTls, server names must match, since ignoreNameMismatch
            // defaults to false, apart from the names that validation itself lets through.
            this.mgmtTls = mgmtTls ?? new MgmtTls();
            this.prefixCommonName = prefixCommonName;
            this.isScadaSh = isScadaSh;
        }

        /// <summary>
        /// Gets the TCP client.
        /// </summary>
        /// <value>
        /// The TCP client.
        /// </value>
        public TcpClient TcpClient { get; private set; }

        /// <summary>
        /// Gets the connection TCP current.
        /// </summary>
        /// <value>
        /// The connection TCP current.
        /// </value>
        public ConnectionTcp ConnectionTcpCurrent { get; private set; }

        /// <summary>
        /// Gets the certificate not time valid.
        /// </summary>
        /// <value>
        /// The certificate not time valid.
        /// </value>
        public bool? CertificateNotTimeValid => this.mgmtTls.CertificateNotTimeValid;

        /// <summary>
        /// Closes this instance. The network stream and the TCP client.
        /// </summary>
        public void Close()
        {
            // Only TcpClient is set to null, which RunActionAsync and EnsureSessionAsync read as
            // no session. The inherited TLS stream is left as is and is closed by the next
            // CreateSessionAsync.
            this.networkStream?.Close();
            this.TcpClient?.Close();
            this.TcpClient = null;
        }

        /// <summary>
        /// When overridden in a derived class, releases the unmanaged resources used by the <see cref="T:System.ComponentModel.MarshalByValueComponent" />, and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed members are disposed only on explicit disposal; the base class is always
            // called.
            if (disposing)
            {
                this.TcpClient?.Dispose();
                this.networkStream?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs the action asynchronous.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <returns>Returns a <see cref="Task" /> indicating the result of the asynchronous operation.</returns>
        /// <exception cref="IOException">IOException</exception>
        /// <exception cref="SocketException">SocketException</exception>
        public async Task RunActionAsync(Func<Task> action)
        {
            // With one slot, actions never overlap. The finally below releases it on every path,
            // including rethrows and the wait for CntMaxConnectionsReached.
            await this.semaphoreSlim.WaitAsync();

            try
            {
                if (this.TcpClient != null)
                {
                    try
                    {
                        // An IO or socket failure on the existing connection is logged and
                        // swallowed, and Close then sends control into the reconnect block below.
                        // The action therefore runs a second time and must tolerate being
                        // repeated. Other exceptions leave the method without a retry.
                        await action.Invoke();
                    }
                    catch (IOException ioException)
                    {
                        Logger.Log(TraceLevel.Info, $"{this.IdSite} -> IOException message: {ioException.Message}");
                        this.Close();
                    }
                    catch (SocketException socketException)
                    {
                        Logger.Log(TraceLevel.Info, $"{this.IdSite} -> SocketException message: {socketException.Message}");

                        //// System.Net.Sockets.SocketException message: "Eine vorhandene Verbindung wurde vom Remotehost geschlossen" -> ErrorCode: 10054
                        //// System.Net.Sockets.SocketException message: "Es konnte keine Verbindung hergestellt werden, da der Zielcomputer die Verbindung verweigerte" -> ErrorCode: 10061

                        this.Close();
                    }
                }

                // Reached with TcpClient null either from the start or after the failed attempt
                // above; a successful first attempt skips this block.
                if (this.TcpClient == null)
                {
                    try
                    {
                        // On this second attempt every failure is rethrown.
                        await this.EnsureSessionAsync();
                        await action.Invoke();
                    }
                    catch (IOException ioException)
                    {
                        Logger.Log(TraceLevel.Info, $"{this.IdSite} -> IOException message: {ioException.Message}");
                        this.Close();
                        throw;
                    }
                    catch (SocketException socketException)
                    {
                        Logger.Log(TraceLevel.Info, $"{this.IdSite} -> SocketException message: {socketException.Message}");
                        this.Close();
                        throw;
                    }
                    catch (ServiceException serviceException)
                    {
                        // Codes 161 and 174 and CntMaxConnectionsReached close the connection
                        // before rethrowing. Any other code is rethrown with the connection left
                        // open, so the next action tries that connection first.
                        const ErrorCode errorCodeMaximumCountOfSimultaneouslyActiveUsers = (ErrorCode)161;
                        const ErrorCode errorCodeMaximaleSessionZeitAberschritten = (ErrorCode)174;
                        const ErrorCode errorCodeMaximalZulassigeVerbindungenErreicht = ErrorCode.CntMaxConnectionsReached;

                        switch (serviceException.ErrorCode)
                        {
                            case errorCodeMaximumCountOfSimultaneouslyActiveUsers:
                                this.Close();
                                throw;
                            case errorCodeMaximaleSessionZeitAberschritten:
                                this.Close();
                                throw;
                            case errorCodeMaximalZulassigeVerbindungenErreicht:
                                Logger.Log(TraceLevel.Info, $"{this.IdSite} -> {serviceException.Message}");
                                this.Close();
                                Logger.Log(TraceLevel.Info, $"{this.IdSite} -> Waiting {this.millisecondsDelayMaxConnectionsReached} ms in order to prevent firewall drop");
                                // The 60 000 ms wait happens while the semaphore is held, so
                                // queued actions are delayed as well.
                                await Task.Delay(this.millisecondsDelayMaxConnectionsReached);
                                throw;
                            default:
                                throw;
                        }
                    }
                }
            }
            finally
            {
                this.semaphoreSlim.Release();
            }
        }

        /// <summary>
        /// Ensure the SCADA session.
        /// </summary>
        /// <returns>Returns a <see cref="Task" /> indicating the result of the asynchronous operation.</returns>
        public async Task EnsureSessionAsync()
        {
            // TcpClient.Connected reflects the last socket operation, so a peer that dropped
            // silently can still read as connected; the drop only shows when an action fails.
            if (this.TcpClient == null || this.TcpClient.Connected == false)
            {
                try
                {
                    await this.CreateSessionAsync(Constant.MillisecondsSendReceiveTimeout);
                }
                catch
                {
                    // Any setup failure, including a ServiceException from login, closes the
                    // half-built session so the next call starts from scratch.
                    this.Close();
                    throw;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether is identifier file available.
        /// </summary>
        /// <param name="idFile">The identifier file.</param>
        /// <param name="classificationFile">The classification file.</param>
        /// <returns><c>true</c> if the ID is available; otherwise, <c>false</c>.</returns>
        public bool GetIsIdFileAvailable(string idFile, ClassificationFile classificationFile)
        {
            // A file id is available only when its type description exists and IdsProcess holds
            // its class and, within it, its instance name. The class name is used again when the
            // instance name is null; e.g. class A with no instance name needs
            // IdsProcess["A"]["A"].
            var isIdFileAvailable = false;
            var fileTypeDescription = this.Configuration.GetFileTypeDescription(idFile);

            if (this.IdsProcess != null 
                && fileTypeDescription != null 
                && this.IdsProcess.TryGetValue(fileTypeDescription.NameClass, out var idsInstance)
                && idsInstance.ContainsKey(fileTypeDescription.NameInstance ?? fileTypeDescription.NameClass))
            {
                // Temp and Zero files also need the matching action id to be configured; every
                // other classification passes once the process check succeeds.
                switch (classificationFile)
                {
                    case ClassificationFile.Temp:
                        isIdFileAvailable = fileTypeDescription.IdActionTemp != null;
                        break;
                    case ClassificationFile.Zero:
                        isIdFileAvailable = fileTypeDescription.IdActionZero != null;
                        break;
                    default:
                        isIdFileAvailable = true;
                        break;
                }
            }

            return isIdFileAvailable;
        }

        /// <summary>
        /// Creates the session.
        /// </summary>
        /// <param name="milliSecondssendReceiveTimeout">The milliseconds send receive timeout.</param>
        /// <returns>Returns the user level of type <see cref="UserLevel"/>.</returns>
        public async Task<UserLevel?> CreateSessionAsync(int milliSecondssendReceiveTimeout)
        {
            // Each session gets a fresh TcpClient with the given send and receive timeouts.
            // ConnectionTcpCurrent is cleared so it only ever names an endpoint that connected.
            this.TcpClient?.Close();
            this.TcpClient = new TcpClient { SendTimeout = milliSecondssendReceiveTimeout, ReceiveTimeout = milliSecondssendReceiveTimeout };
            this.ConnectionTcpCurrent = null;

            // Endpoints are tried in list order and the first success stops the loop; e.g. with
            // [A, B], a refused A is logged and B is tried.
            foreach (var connectionTcp in this.connectionsTcp)
            {
                try
                {
                    await this.TcpClient.ConnectAsync(connectionTcp.NameHost, connectionTcp.Port);

                    this.ConnectionTcpCurrent = connectionTcp;

                    break;
                }
                catch (Exception ex)
                {
                    Logger.Log(TraceLevel.Info, $"{this.IdSite} -> Connection failed. Connection: {connectionTcp.NameHost}:{connectionTcp.Port} " + $"Message: {ex.Message}");

                    // Only the failure of the last endpoint is rethrown. With an empty list
                    // nothing is tried, and GetStream below fails on the unconnected client.
                    if (connectionTcp == this.connectionsTcp.Last())
                    {
                        throw;
                    }
                }
            }

            Logger.Log(TraceLevel.Info, $"{this.IdSite} -> Connected");

            // Previous streams are closed before being replaced, and the inherited stream field
            // becomes the TLS stream the session uses from here on.
            this.networkStream?.Close();
            this.networkStream = this.TcpClient.GetStream();

            this.stream?.Close();

            this.stream = await this.mgmtTls.GetSslStreamAsync(this.IdSite, this.networkStream, this.prefixCommonName);

            Logger.Log(TraceLevel.Info, $"{this.IdSite} -> TLS handshake finished");

            // The frame key table is reset after every handshake and before StartSession, the
            // first exchange over the new stream.
            this.frame.Init();

            // The user level from login is the method's result, provided no later step throws.
            var userLevel = await this.StartSession(this.credential);

            this.Server = await this.AcquireServerAsync();

            this.VersionProtocol = await this.AcquireVersionProtocolAsync();

            // When clientDescription is null or isScadaSh is true, the session is ready after the
            // version reads, without process checks or subscriptions.
            if (this.clientDescription != null && this.isScadaSh == false)
            {
                this.VersionBusCom = await this.AcquireVersionBusComAsync();

                // Protocol versions below 1.43, e.g. 1.42, skip sending the client description.
                if (this.VersionProtocol >= new Version(1, 43))
                {
                    await this.ProvideClientDescriptionAsync(this.clientDescription);
                }

                var isProcessesProgmanAvailable = false;

                // Polls up to CntRetryProcessAcquisition times for the PROGMAN process, waiting
                // MillisecondsRetryProcessAcquisition between tries, including after the last
                // failed one.
                for (var idx = 0; idx < Constant.CntRetryProcessAcquisition; idx++)
                {
                    this.IdsProcess = await this.AcquireIdsProcessAsync();

                    if (this.IdsProcess.ContainsKey(PROGMAN))
                    {
                        isProcessesProgmanAvailable = true;
                        break;
                    }
                    
                    Logger.Log(TraceLevel.Info, $"{this.IdSite} -> Process {PROGMAN} not started. Waiting {Constant.MillisecondsRetryProcessAcquisition} ms");
                    await Task.Delay(Constant.MillisecondsRetryProcessAcquisition);
                }

                var areProcessesAvailable = false;

                // Process status is only polled once PROGMAN is known. When every process runs,
                // the ids are fetched again, so the stored set reflects all running processes.
                if (isProcessesProgmanAvailable)
                {
                    for (var idx = 0; idx < Constant.CntRetryProcessAcquisition; idx++)
                    {
                        var statusProcesses = await this.AcquireStatusProcessesAsync();

                        if (statusProcesses.AreAllProcessesRunning)
                        {
                            this.IdsProcess = await this.AcquireIdsProcessAsync();
                            areProcessesAvailable = true;
                            break;
                        }

                        Logger.Log(TraceLevel.Info, $"{this.IdSite} -> Not all processes started. Waiting {Constant.MillisecondsRetryProcessAcquisition} ms");
                        await Task.Delay(Constant.MillisecondsRetryProcessAcquisition);
                    }
                }

                // Missing processes only log a warning; the session is still used and the method
                // returns normally.
                if (areProcessesAvailable == false)
                {
                    Logger.Log(TraceLevel.Warning, $"{this.IdSite} -> The required processes are not available");
                }

                Logger.Log(TraceLevel.Info, $"{this.IdSite} -> Session available");

                // Existing subscriptions are set up again on each new session, but only on this
                // path.
                if (this.Subscriptions != null)
                {
                    await this.SubscribeAsync();
                }
            }

            return userLevel;
        }
    }
}
