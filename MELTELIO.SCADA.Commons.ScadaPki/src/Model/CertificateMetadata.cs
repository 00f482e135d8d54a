/*
 * Describes one CA certificate expected in a certificate store: its environment, role, store,
 * common name and thumbprint, with equality based on the thumbprint alone.
 */
using System.Security.Cryptography.X509Certificates;

namespace MELTELIO.SCADA.Commons.ScadaPki.Model
{
    public class CertificateMetadata
    {
        /// <summary>
        /// Name and thumbprint must be non-null or an ArgumentNullException is thrown; the enum
        /// arguments are stored without checks.
        /// </summary>
        public CertificateMetadata(PkiEnvironment environment, CaType certAuthType, StoreName store, string name, string thumbprint)
        {
            Environment = environment;
            Thumbprint = thumbprint ?? throw new System.ArgumentNullException(nameof(thumbprint));
            Name = name ?? throw new System.ArgumentNullException(nameof(name));
            Store = store;
            CertAuthType = certAuthType;
        }

        public PkiEnvironment Environment { get; private set; }

        public StoreName Store { get; private set; }

        public CaType CertAuthType { get; private set; }

        public string Name { get; private set; }

        public string Thumbprint { get; }

        /// <summary>
        /// Two entries with the same thumbprint are equal even when their environment, store, role
        /// or name differ.
        /// </summary>
        protected bool Equals(CertificateMetadata other)
        {
            return Thumbprint == other.Thumbprint;
        }

        public override int GetHashCode()
        {
            return Thumbprint?.GetHashCode() ?? 0;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The runtime types must match exactly, so a derived instance never equals a base
            // instance.
            if (obj.GetType() != GetType()) return false;
            return Equals((CertificateMetadata)obj);
        }
    }
}
