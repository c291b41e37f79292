namespace Torritix.GalveVex.Common.Exceptions;

using System;
using System.Runtime.Serialization;
using Torritix.GalveVex.Sdk.Common.Identifiers;
using Torritix.GalveVex.Sdk.Exceptions;

/// <summary>
/// Exception for missing transmission id in the data package.
/// </summary>
[Serializable]
public class TransmissionIdNotFoundException : DtpException
{
    /// <summary>
    /// Gets the transmission Id that wasn't found.
    /// </summary>
    public readonly TransmissionId TransmissionId;

    /// <summary>
    /// Initializes a new instance of the <see cref="TransmissionIdNotFoundException"/> class.
    /// </summary>
    /// <param name="transmissionId">The transmission Id of the transmission that was expected.</param>
    public TransmissionIdNotFoundException(TransmissionId transmissionId)
        : base($"Transmission Id: \"{transmissionId}\" not found.")
    {
        // The message is built from the id, so it uses the same text as ToString.
        this.TransmissionId = transmissionId;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="TransmissionIdNotFoundException"/> class.
    /// </summary>
    /// <param name="transmissionId">The transmission Id of the transmission that was expected.</param>
    /// <param name="message">A message.</param>
    public TransmissionIdNotFoundException(TransmissionId transmissionId, string message)
        : base(message)
    {
        // The id is kept even when a custom message replaces the default text.
        this.TransmissionId = transmissionId;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="TransmissionIdNotFoundException"/> class.
    /// </summary>
    /// <param name="transmissionId">The transmission Id of the transmission that was expected.</param>
    /// <param name="message">A message.</param>
    /// <param name="inner">Inner exception.</param>
    public TransmissionIdNotFoundException(TransmissionId transmissionId, string message, Exception inner)
        : base(message, inner)
    {
        // The inner exception is passed to the base, and the id is still recorded separately.
        this.TransmissionId = transmissionId;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="TransmissionIdNotFoundException"/> class.
    /// </summary>
    /// <param name="info">Serialization info.</param>
    /// <param name="context">Serialization context.</param>
    protected TransmissionIdNotFoundException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
        // The value is read under the same name that GetObjectData writes; renaming the field on
        // one side only breaks deserialization of existing data.
        this.TransmissionId = (TransmissionId)info.GetValue(nameof(this.TransmissionId), typeof(TransmissionId))!;
    }

    /// <inheritdoc/>
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        // The id is added before the base data is written, so it is serialized with the exception.
        info.AddValue(nameof(this.TransmissionId), this.TransmissionId);
        base.GetObjectData(info, context);
    }

    /// <summary>
    /// toString override.
    /// </summary>
    /// <returns>The exceiption information.</returns>
    public override string ToString() => $"Transmission Id: \"{this.TransmissionId}\" not found.";
}
