/*
 * Exposes a box's properties by reading them from the CryptoboxManager on first use and caching
 * the result. The descriptive data (type, name, label, versions, model, memory, login info) comes
 * from one lazily built BoxInfoCore, and the serial number comes from a second lazy read. IsLocked
 * is not cached and asks the manager on every access. Derived classes change how both reads are
 * made by overriding ReadBoxInfo and GetSN.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace QuareLor.CBIOS
{
    /// <summary>
    /// Plain container that the manager fills in a single read; BoxInfo forwards each of its public
    /// properties to one instance of it.
    /// </summary>
    internal class BoxInfoCore
    {
        internal BoxType BoxType { set; get; }
        internal Int32 BoxName { get; set; }
        internal byte[] Label { set; get; }
        internal BoxVersion FirmwareVersion { get; set; }
        internal BoxModelInfo ModelInfo { get; set; }
        internal BoxRAMSize MemorySize { get; set; }
        internal int DeveloperID { get; set; }
        internal int CbiosVersion { get; set; }
        internal BoxLoginInfo LoginInfo { get; set; }
        internal bool IsMPI { get; set; }
    }

    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly"), SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
    internal class BoxInfo : IBoxInfo
    {
        CryptoboxManager _manager;
        object _contextManager;
        /// <summary>
        /// With the default thread-safety mode, Lazy runs the factory once even under concurrent
        /// access, and an exception thrown by the factory is cached and rethrown on later reads.
        /// </summary>
        private Lazy<BoxInfoCore> _boxInfoCore;
        private Lazy<byte[]> _boxInfoSN;

        public BoxType BoxType { get { return _boxInfoCore.Value.BoxType; } }
        public int BoxName { get { return _boxInfoCore.Value.BoxName; } }
        public byte[] Label { get { return _boxInfoCore.Value.Label; } }
        public BoxVersion FirmwareVersion { get { return _boxInfoCore.Value.FirmwareVersion; } }
        public BoxModelInfo ModelInfo { get { return _boxInfoCore.Value.ModelInfo; } }
        public BoxRAMSize MemorySize { get { return _boxInfoCore.Value.MemorySize; } }
        public int DeveloperID { get { return _boxInfoCore.Value.DeveloperID; } }
        public int CbiosVersion { get { return _boxInfoCore.Value.CbiosVersion; } }
        public virtual BoxLoginInfo LoginInfo { get { return _boxInfoCore.Value.LoginInfo; } }
        public bool IsMPI { get { return _boxInfoCore.Value.IsMPI; } }
        public byte[] SerialNumber { get { return _boxInfoSN.Value; } }
        public bool IsLocked { get { return CryptoboxManager.IsLocked(this); } }

        internal CryptoboxManager CryptoboxManager { get { return _manager; } }
        internal object ContextManager { get { return _contextManager; } }

        public ICryptoboxManager GetCryptoboxManager()
        {
            return CryptoboxManager;
        }

        internal BoxInfo(CryptoboxManager manager, object contextManager)
        {
            _contextManager = contextManager;
            _manager = manager;
            // The delegates bind to the virtual methods, so a derived override is the one used,
            // and it only runs when a property is first read.
            _boxInfoCore = new Lazy<BoxInfoCore>(ReadBoxInfo);
            _boxInfoSN = new Lazy<byte[]>(GetSN);
        }

        /// <summary>
        /// Shares the Lazy objects instead of creating new ones, so both instances see one cached
        /// result and the box is read at most once for both.
        /// </summary>
        protected BoxInfo(BoxInfo boxinfo)
        {
            _manager = boxinfo.CryptoboxManager;
            _boxInfoCore = boxinfo._boxInfoCore;
            _boxInfoSN = boxinfo._boxInfoSN;
            _contextManager = boxinfo._contextManager;
        }

        protected virtual BoxInfoCore ReadBoxInfo()
        {
            return _manager.ReadBoxInfo(this);
        }

        protected virtual byte[] GetSN()
        {
            return _manager.GetSN(this);
        }

        public Uri GetURI()
        {
            UriBuilder uriBuilder = new UriBuilder();
            uriBuilder.Scheme = "BellatraCryptoBox";
            _manager.AddUri(this, uriBuilder);
            // The box name is appended in uppercase hex, so a BoxName of 255 adds "BoxName=FF".
            uriBuilder.Query += "BoxName=" + this.BoxName.ToString("X");
            return uriBuilder.Uri;
        }
    }
}
