using System;
using System.Runtime.Serialization;
using System.Runtime.Versioning;
using System.Security.Cryptography;
using DaldeLix.Helper;
using DaldeLix.Plugin.SecureStorage.Exceptions;

namespace DaldeLix.Plugin.SecureStorage.Interfaces
{
    /// <summary>
    /// SecurityContext object
    /// </summary>
    [Serializable]
    public class SecurityContext : ISecurityContext, ISerializable
    {
        /// <summary>
        /// Entropy is kept only in protected form; null means the context carries no entropy.
        /// </summary>
        private readonly ProtectedByteArray? _ProtectedEntropy;

        /// <summary>
        /// Initializes a new instance of the <see cref="SecurityContext"/> class.
        /// </summary>
        /// <param name="contextType">Type of the context.</param>
        /// <param name="encryptionType">Type of the encryption.</param>
        /// <param name="hardwareType">Type of the hardware.</param>
        /// <param name="keyEntropy">The key entropy.</param>
        /// <exception cref="ArgumentException">
        /// Not a valid security context type;contextType
        /// or
        /// Not a valid encryption type;encryptionType
        /// or
        /// Not a valid hardware security type;hardwareType
        /// </exception>
        /// <exception cref="InValidContextException"></exception>
        [SupportedOSPlatform("windows")]
        public SecurityContext(SecurityContextType contextType, EncryptionType encryptionType, HardwareSecurityType hardwareType, byte[]? keyEntropy = null)
        {

            // IsDefined rejects out-of-range casts such as (SecurityContextType)7, which would
            // otherwise slip into an enum field.
            if (!Enum.IsDefined(typeof(SecurityContextType), contextType))
            {
                throw new ArgumentException("Not a valid security context type", nameof(contextType));
            }
            // Aes256 is the only defined EncryptionType, so any other value throws here.
            if (!Enum.IsDefined(typeof(EncryptionType), encryptionType))
            {
                throw new ArgumentException("Not a valid encryption type", nameof(encryptionType));
            }
            if (!Enum.IsDefined(typeof(HardwareSecurityType), hardwareType))
            {
                throw new ArgumentException("Not a valid hardware security type", nameof(hardwareType));
            }
            ContextType = contextType;
            EncryptionType = encryptionType;
            HardwareSecurityType = hardwareType;

            // Only null skips protection; KeyEntropyBytes then returns null.
            if (keyEntropy != null)
            {
                // LocalMachine scope with no extra entropy: the entropy itself is protected per
                // machine, not per user account.
                _ProtectedEntropy = new ProtectedByteArray(keyEntropy, null, DataProtectionScope.LocalMachine); 
            }
            // TPM is allowed only with HardwareOptional or HardwareRequired; CurrentUser or Device
            // with Tpm throws. The check runs one way only, so HardwareRequired with None passes.
            if (hardwareType == HardwareSecurityType.Tpm && contextType != SecurityContextType.HardwareOptional && contextType != SecurityContextType.HardwareRequired)
            {
                // This is thrown after the enum checks, so a context reaching this point has valid
                // values that don't combine.
                throw new InValidContextException(contextType, encryptionType, hardwareType);
            }
        }

        /// <summary>
        /// Gets the type of the context.
        /// </summary>
        public SecurityContextType ContextType { get; }

        /// <summary>
        /// Gets the type of the encryption.
        /// </summary>
        public EncryptionType EncryptionType { get; }

        /// <summary>
        /// Gets the type of the hardware security.
        /// </summary>
        public HardwareSecurityType HardwareSecurityType { get; }

        /// <summary>
        /// Gets the key entropy.
        /// </summary>
        [SupportedOSPlatform("windows")]
        [Obsolete("Use KeyEntropyBytes() instead. PinnedArray causes heap fragmentation.")]
        public PinnedArray<byte>? KeyEntropy => KeyEntropyBytes() is { } bytes ? new PinnedArray<byte>(bytes) : null;

        /// <summary>
        /// Gets a copy of the key entropy as a plain byte array. Caller owns the returned array.
        /// </summary>
        [SupportedOSPlatform("windows")]
        public byte[]? KeyEntropyBytes() => _ProtectedEntropy?.GetDecryptedBytes();

        /// <summary>
        /// Initializes a new instance of the <see cref="SecurityContext"/> class.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        /// <exception cref="ArgumentNullException">info</exception>
        protected SecurityContext(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException(nameof(info));
            }

            // Deserialization bypasses the IsDefined and TPM checks of the public constructor, so
            // values are taken as stored.
            ContextType = (SecurityContextType)info.GetValue(nameof(ContextType), typeof(SecurityContextType))!;
            EncryptionType = (EncryptionType)info.GetValue(nameof(EncryptionType), typeof(EncryptionType))!;
            HardwareSecurityType = (HardwareSecurityType)info.GetValue(nameof(HardwareSecurityType), typeof(HardwareSecurityType))!;
            // The key is the literal "_protectedEntropy", with a lowercase p, not nameof the
            // field; it must match GetObjectData. A context without entropy round-trips as null.
            _ProtectedEntropy = (ProtectedByteArray?)info.GetValue("_protectedEntropy", typeof(ProtectedByteArray));
        }

        /// <summary>
        /// Populates a <see cref="T:System.Runtime.Serialization.SerializationInfo" /> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo" /> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="T:System.Runtime.Serialization.StreamingContext" />) for this serialization.</param>
        /// <exception cref="ArgumentNullException">info</exception>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException(nameof(info));
            }

            info.AddValue(nameof(ContextType), this.ContextType);
            info.AddValue(nameof(EncryptionType), EncryptionType);
            info.AddValue(nameof(HardwareSecurityType), HardwareSecurityType);
            info.AddValue("_protectedEntropy", _ProtectedEntropy, typeof(ProtectedByteArray));
        }

        private bool disposedValue;
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (_ProtectedEntropy != null)
                {
                    _ProtectedEntropy.Dispose();
                }

                disposedValue = true;
            }
        }

        /// <summary>
        /// The finalizer backs up explicit Dispose, so the protected entropy is released even if
        /// callers forget.
        /// </summary>
        ~SecurityContext()
        {
            Dispose(disposing: false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
