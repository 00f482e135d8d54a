/*
 * Identifies a box by its index and sends opening, box-info reads and serial-number reads to the
 * CryptoboxManager along with that index.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace QuareLor.CBIOS
{
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
    internal class BoxHandle : BoxInfo, IBoxHandle
    {
        internal BoxHandle(CryptoboxManager cryptoboxManager, object contextManager, int index)
            : base(cryptoboxManager, contextManager)
        {
            this.Index = index;
        }

        public int Index { get; private set; }

        public ICryptobox Open(int appID)
        {
            return CryptoboxManager.OpenByIndex(this.Index, appID);
        }

        /// <summary>
        /// Passes application ID 0 to Open(int).
        /// </summary>
        public ICryptobox Open()
        {
            return Open(0);
        }

        /// <summary>
        /// Runs through the base class's lazy value on first access, which comes after the
        /// constructor has already set Index.
        /// </summary>
        protected override BoxInfoCore ReadBoxInfo()
        {
            return CryptoboxManager.ReadBoxInfo(this, Index);
        }

        protected override byte[] GetSN()
        {
            return CryptoboxManager.GetSN(this, Index);
        }
    }
}
