/*
 * Handles the link to one location. RequestComAsync drains a Com instance in batches: it encrypts
 * each request with the frame's cryptography, sends the batch through AcquireResponsesAsync and
 * feeds the responses back until the Com returns to the active state. RunActionAsync runs an async
 * action. It turns socket and IO failures into HandleDisconnect and shows other failures as
 * notifications. HandleDisconnect does its cleanup only once per instance and may offer a
 * reconnect entry. The location action command stores Remove or Disconnect and then closes the
 * TcpClient, so that HandleDisconnect knows which action was chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using MELTELIO.SCADA.Client.Protocol;
using MELTELIO.SCADA.Client.Remote3;
using MELTELIO.SCADA.RemoteCom.Service;
using MELTELIO.SCADA.Util;

namespace MELTELIO.SCADA.Remote3
{
    public class Communication : CommunicationSuper
    {
        /// <summary>
        /// Set after the first HandleDisconnect and never cleared here, so later calls on the same
        /// instance do nothing.
        /// </summary>
        private bool isDisconnectHandled;

        public const int MilliSecsKeepAlive = 5000;

        public const int MilliSecsReadWriteTimeout = 60000;

        /// <summary>
        /// The location id is cast to uint for the base class, no signals are given, and frame.Init
        /// runs only after the command is wired.
        /// </summary>
        public Communication(Location location)
            : base((uint)location.iId, signals: null, new Configuration())
        {
            Location = location;
            CmdLocationAction = new RelayCommand(param => ExecuteLocationAction((LocationAction)param));
            frame.Init();
        }

        public void SetKeyTable(byte[] keyTable)
        {
            frame.KeyTableChange = keyTable;
        }

        /// <summary>
        /// Exceptions are never rethrown, so callers always see the task complete. The description
        /// lines, if any, come before the error text.
        /// </summary>
        public async Task RunActionAsync(Func<Task> action, bool isShowError = true, string nameProcessClass = "", IEnumerable<string> description = null)
        {
            var desc = new List<string>();
            var applicationRemote = Application.Current as applicationRemote;
            var dataApp = applicationRemote.DataApp;

            if (description != null)
            {
                desc.AddRange(description);
                // The colon separates the caller's description from the error message that
                // follows, for example "desc", ":", "message".
                desc.Add(":");
            }

            try
            {
                await action();
            }
            catch (System.Net.Sockets.SocketException)
            {
                // A socket error counts as a lost connection rather than a failure to report.
                HandleDisconnect();
            }
            catch (System.IO.IOException)
            {
                HandleDisconnect();
            }
            catch (System.ObjectDisposedException)
            {
                // location been removed, ignore exception
            }
            catch (ServiceException x)
            {
                // "Access denied" errors stay silent. Other service errors show the message and
                // the numeric code, so code 5 is shown as "(5)". Both operands of & are always
                // evaluated.
                if (x.ErrorCode != RemoteCom.Dto.ErrorCode.NoAccess & isShowError)            // not show message for "Access denied"
                {
                    desc.AddRange(new[] { x.Message, string.Format("({0})", (byte)x.ErrorCode) });
                    dataApp.ShowNotificaton(desc);
                }
            }
            catch (Exception x)
            {
                // Any other exception shows only its message, and only when isShowError is set.
                if (isShowError)
                {
                    desc.Add(x.Message);
                    dataApp.ShowNotificaton(desc);
                }
            }
        }

        /// <summary>
        /// This is async void, so nothing can await it. A failure resets the Com to active instead
        /// of escaping to the caller.
        /// </summary>
        public async void EnqueueComInstance(Com com)
        {
            try
            {
                await RequestComAsync(com);
            }
            catch (Exception)
            {
                com.Reset(Com.State.bActive);
            }
        }

        /// <summary>
        /// Marks the Com pending and timestamps it, then resolves the process address when a class
        /// name is set. It loops until SetResponse or Reset moves the Com out of bReqPending.
        /// </summary>
        public async Task RequestComAsync(Com com)
        {
            com.StateCom = Com.State.bReqPending;
            com.DateTimeReq = DateTime.Now;

            if (com.ProcessClassName != null)
            {
                com.ProcessAddr = GetIdProcess(IdsProcess, com.ProcessClassName, com.ProcessInstName);
            }

            while (com.StateCom == Com.State.bReqPending)
            {
                var requests = new List<List<byte>>();

                List<byte> request;
                // Collects at most CntMaxRequestsPending requests per pass, encrypting each before
                // it is queued. With a limit of 4 and 6 requests, the first pass sends 4 and the
                // next pass sends 2.
                do
                {
                    request = com.GetReq();
                    if (request != null)
                    {
                        frame.Cryptography.EncReq(request);
                        requests.Add(request);
                    }
                }
                while (request != null && requests.Count < CntMaxRequestsPending);

                if (requests.Count > 0)
                {
                    foreach (var data in await AcquireResponsesAsync(requests, false, false, true))
                    {
                        com.SetResponse(new List<byte>(data));
                        // Once a response makes the Com active, the remaining responses of the
                        // batch are dropped.
                        if (com.StateCom == Com.State.bActive) { break; }
                    }
                }
                else
                {
                    // If nothing is left to send while the Com is still pending, this reset ends
                    // the loop, which would otherwise never finish.
                    com.Reset(Com.State.bActive);
                }
            }

            com.OnReady();
            // Makes WPF re-query CanExecute so commands reflect the finished request.
            CommandManager.InvalidateRequerySuggested();
        }

        public void HandleDisconnect()
        {
            if (!this.isDisconnectHandled)
            {
                var applicationRemote = Application.Current as applicationRemote;
                var dataApp = applicationRemote.DataApp;
                Location.StopTimers();
                var locationScada = Location as Client.Remote3.LocationScada;
                if (locationScada != null)
                {
                    if (locationScada.FStream != null)
                    {
                        locationScada.FStream.Close();
                        locationScada.FStream = null;
                    }
                }

                try
                {
                    // The collection itself is the lock. A failure here is only written to the
                    // console so the rest of the cleanup still runs.
                    lock (dataApp.MgmtContent[0].ItemsContent)
                    {
                        dataApp.MgmtContent[0].ItemsContent.Remove(Location);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }

                // Every item stored under this location id gets a fresh update object.
                if (((applicationRemote)Application.Current).DataApp.ItemsWec.TryGetValue((uint)Location.iId, out var itemsWec))
                {
                    foreach (var itemWec in itemsWec.Values)
                    {
                        itemWec.Update = new Client.Remote3.ViewModel.itemWec.update();
                    }
                }

                this.isDisconnectHandled = true;

                // The notice appears only when the user chose no action, that is, when the link
                // was lost on its own.
                if (!LocationAction.HasValue)
                {
                    dataApp.ShowNotificaton(new[] { "The connection to the location", Location.iId.ToString(), "is disconnected." });
                }

                var conTcpIp = Location.Connection;
                if (conTcpIp != null)
                {
                    // A reconnect entry goes to the top of the list after an unplanned loss or an
                    // explicit Disconnect, but not after Remove. The location also needs a
                    // connection.
                    if (!LocationAction.HasValue || LocationAction == Remote3.LocationAction.Disconnect)
                    {
                        dataApp.MgmtContent[0].ItemsContent.Insert(0, new Client.Remote3.ViewModel.conLoc(Location.iId, conTcpIp) { Desc = Location.Desc });
                    }
                }
            }
        }

        private void ExecuteLocationAction(LocationAction locationAction)
        {
            // The action is stored before the client closes so HandleDisconnect can read it.
            LocationAction = locationAction;
            TcpClient?.Close();
        }

        public Stream Stream
        {
            get => stream;
            set => stream = value;
        }

        private Location Location { get; }

        public RelayCommand CmdLocationAction { get; set; }

        /// <summary>
        /// Null means the user chose no action.
        /// </summary>
        public LocationAction? LocationAction { get; set; }

        public TcpClient TcpClient { get; set; }
    }
}
