using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.Util;
using QuareLor.CBIOS;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace MELTELIO.SCADA.Hardlock
{
    /// <summary>
    /// The dongles (crypto boxes) plugged into this machine, read through the local box manager.
    /// A box counts only when it opens for the application id and passes its box check. Without a
    /// manager (its service not running) the list stays empty. The boxes listed stay open: only an
    /// open box's keep-alive reports a change (a box pulled or plugged in), so with none open a box
    /// plugged in is not seen.
    /// </summary>
    public class MgmtHardlockDevice : IMgmtHardlock
    {
        /// <summary>
        /// One dongle: its box name is the serial, its label the name. The box holds no user
        /// level; that comes from the login.
        /// </summary>
        private class hardlockDevice : IHardlock
        {
            public hardlockDevice(int serial, string name)
            {
                Serial = serial;
                Name = name;
            }

            public int Serial { get; }

            public string Name { get; }

            public UserLevel? Level => null;
        }

        private readonly int idApp;
        private readonly Action<IHardlock> hardlockChanged;
        private readonly ILocalCBManager localCBManager;
        private readonly SynchronizationContext synchronizationContext;
        private readonly List<ICryptobox> cryptoboxes = new List<ICryptobox>();

        /// <summary>
        /// hardlockChanged is called after each change reported by the manager with the first
        /// dongle then present, or null when none is left.
        /// </summary>
        public MgmtHardlockDevice(uint idApp, Action<IHardlock> hardlockChanged, ILocalCBManager localCBManager)
        {
            this.idApp = (int)idApp;
            this.hardlockChanged = hardlockChanged;
            this.localCBManager = localCBManager;
            synchronizationContext = SynchronizationContext.Current;
            Hardlocks = new ObservCollRange<IHardlock>();
            if (localCBManager != null)
            {
                localCBManager.CryptoboxEvent += CryptoboxEvent;
                Scan();
            }
        }

        public ObservCollRange<IHardlock> Hardlocks { get; }

        /// <summary>
        /// The manager reports from its own thread; the list and the callback are updated on the
        /// thread that built this object (the UI thread at start-up), as the views bound to them need.
        /// </summary>
        private void CryptoboxEvent(object sender, CryptoboxEventInfo evtInfo)
        {
            SendOrPostCallback update = state =>
            {
                Scan();
                hardlockChanged?.Invoke(Hardlocks.FirstOrDefault());
            };
            if (synchronizationContext != null)
                synchronizationContext.Post(update, null);
            else
                update(null);
        }

        /// <summary>
        /// Replaces the list by the boxes found now; the boxes of the last scan are released and
        /// those listed now are kept open.
        /// </summary>
        private void Scan()
        {
            cryptoboxes.ForEach(cryptobox => cryptobox.Dispose());
            cryptoboxes.Clear();
            var hardlocks = new List<IHardlock>();
            IBoxHandle[] boxHandles = null;
            try
            {
                boxHandles = localCBManager.ScanBoxes();
            }
            catch (Exception)
            {
                // A scan that fails (the box server gone) finds no boxes.
            }
            foreach (IBoxHandle boxHandle in boxHandles ?? new IBoxHandle[0])
            {
                ICryptobox cryptobox = null;
                try
                {
                    cryptobox = boxHandle.Open(idApp);
                    cryptobox.CheckBox();
                    hardlocks.Add(new hardlockDevice(cryptobox.BoxName, GetName(cryptobox.Label)));
                    cryptoboxes.Add(cryptobox);
                }
                catch (Exception)
                {
                    // A box that does not open for this application or fails its check is no
                    // dongle of it.
                    cryptobox?.Dispose();
                }
            }
            Hardlocks.Replace(hardlocks);
        }

        private static string GetName(byte[] label) => label == null ? null : Encoding.ASCII.GetString(label).TrimEnd('\0', ' ');
    }
}
