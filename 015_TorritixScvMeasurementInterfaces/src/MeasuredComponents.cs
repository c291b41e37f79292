using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Torritix.Scv.Measurement.Interfaces
{
    /// <summary>
    /// This is the type that services will use to internally represent measured data.
    /// Add your measured types here.
    /// </summary>
    public class MeasuredComponents
    {
        #region Constructors

        /// <summary>
        /// Initialize measured components.
        /// </summary>
        /// <remarks>
        /// Lists must always be valid.
        /// </remarks>
        public MeasuredComponents()
        {
        }

        /// <summary>
        /// Copy <param name="src"></param> into a new MeasuredComponents
        /// </summary>
        /// <param name="src">Source components</param>
        public MeasuredComponents(MeasuredComponents src)
        {
            // A null source leaves every list empty and the key empty rather than null.
            if (src != null)
            {
                // A null list in the source is replaced by the default empty list, which keeps the
                // rule that lists are never null after copying.
                Motherboard = (src.Motherboard != null) ? new List<HardwareComponent>(src.Motherboard) : Motherboard;
                CPU = (src.CPU != null) ? new List<HardwareComponent>(src.CPU) : CPU;
                Memory = (src.Memory != null) ? new List<HardwareComponent>(src.Memory) : Memory;
                Storage = (src.Storage != null) ? new List<HardwareComponent>(src.Storage) : Storage;
                LOM = (src.LOM != null) ? new List<HardwareComponent>(src.LOM) : LOM;
                this.System = (src.System != null) ? new List<HardwareComponent>(src.System) : this.System;
                // The key is copied into a new array, so changes to the source's array do not show
                // up in the copy.
                ScvPublicKey = src.ScvPublicKey?.ToArray() ?? Array.Empty<byte>();
                TPM = (src.TPM != null) ? new List<CertificateComponent>(src.TPM) : TPM;
                // The TPM certs are shared by reference, not cloned. ComponentComparison only
                // reassigns these properties and never mutates the certs.
                TpmTarget = src.TpmTarget;
                TpmHolder = src.TpmHolder;
            }
        }

        #endregion

        #region State Classification

        /// <summary>
        /// Return a value indicating whether measurements are present.
        /// </summary>
        /// <returns>True for empty, False otherwise</returns>
        public bool IsEmpty()
        {
            // A null list is treated the same as an empty one, since deserialization can set a
            // list to null. The TPM list and the key are not considered here.
            return (((Motherboard == null) || (Motherboard.Count == 0))
                    && ((CPU == null) || (CPU.Count == 0))
                    && ((Memory == null) || (Memory.Count == 0))
                    && ((Storage == null) || (Storage.Count == 0))
                    && ((LOM == null) || (LOM.Count == 0))
                    && ((this.System == null) || (this.System.Count == 0))
                    && (TpmTarget == null)
                    && (TpmHolder == null));
        }

        #endregion

        #region Instance Value

        /// <summary>
        /// The typical <see cref="HardwareComponent"/> hardware measurements can be held here
        /// </summary>
        [JsonProperty("Motherboard")]
        public IList<HardwareComponent> Motherboard { get; set; } = new List<HardwareComponent>();

        /// <summary>
        /// The typical <see cref="HardwareComponent"/> hardware measurements can be held here
        /// </summary>
        [JsonProperty("CPU")]
        public IList<HardwareComponent> CPU { get; set; } = new List<HardwareComponent>();

        /// <summary>
        /// The typical <see cref="HardwareComponent"/> hardware measurements can be held here
        /// </summary>
        [JsonProperty("Memory")]
        public IList<HardwareComponent> Memory { get; set; } = new List<HardwareComponent>();

        /// <summary>
        /// The typical <see cref="HardwareComponent"/> hardware measurements can be held here
        /// </summary>
        [JsonProperty("Storage")]
        public IList<HardwareComponent> Storage { get; set; } = new List<HardwareComponent>();

        /// <summary>
        /// The typical <see cref="HardwareComponent"/> hardware measurements can be held here
        /// </summary>
        [JsonProperty("LOM")]
        public IList<HardwareComponent> LOM { get; set; } = new List<HardwareComponent>();

        /// <summary>
        /// The typical <see cref="HardwareComponent"/> hardware measurements can be held here
        /// </summary>
        [JsonProperty("System")]
        public IList<HardwareComponent> System { get; set; } = new List<HardwareComponent>();

        /// <summary>
        /// The system's public key
        /// </summary>
        [JsonIgnore]
        public byte[] ScvPublicKey { get; set; } = Array.Empty<byte>();

        /// <summary>
        /// The typical <see cref="CertificateComponent"/> TPM measurements can be held here
        /// </summary>
        [JsonIgnore]
        public IList<CertificateComponent> TPM { get; set; } = new List<CertificateComponent>();

        /// <summary>
        /// The typical <see cref="CertificateComponent"/> Tpm target cert measurements can be held here
        /// </summary>
        [JsonProperty("TpmTarget")]
        public TpmComponent TpmTarget { get; set; }

        /// <summary>
        /// The typical <see cref="CertificateComponent"/> Tpm holder cert measurements can be held here
        /// </summary>
        [JsonProperty("TpmHolder")]
        public TpmComponent TpmHolder { get; set; }

        #endregion
    }
}
