namespace Torritix.GalveVex.Common.PluginInterfaces.Transmission;

using System;
using Torritix.GalveVex.Sdk.Common.Identifiers;

/// <summary>
/// Defines a status of a transmission (completed, error, queued, etc).
/// </summary>
[Serializable]
public class TransmissionStatus
{
    /// <summary>
    /// Transmission id.
    /// </summary>
    public TransmissionId Id { get; set; }

    /// <summary>
    /// Transmission <see cref="Transmitter"/>.
    /// </summary>
    public Transmitter Transmitter { get; set; } = Transmitter.Astra;

    /// <summary>
    /// Current state of the transmission.
    /// </summary>
    public TransmissionState State { get; set; }

    /// <summary>
    /// Transmission message.
    /// </summary>
    public string? Message { get; set; }

    /// <summary>
    /// Time teh status was last updated.
    /// </summary>
    public DateTimeOffset? UpdatedTime { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="TransmissionStatus"/> class.
    /// </summary>
    private TransmissionStatus()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="TransmissionStatus"/> class.
    /// </summary>
    /// <param name="id">The transmission id.</param>
    /// <param name="transmitter">The transmission <see cref="Transmitter"/>.</param>
    /// <param name="state">The state of the transmission.</param>
    public TransmissionStatus(
        TransmissionId id,
        Transmitter transmitter,
        TransmissionState state)
        : this(id, transmitter, state, string.Empty, null)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="TransmissionStatus"/> class.
    /// </summary>
    /// <param name="id">The transmission id.</param>
    /// <param name="transmitter">The transmission <see cref="Transmitter"/>.</param>
    /// <param name="state">The state of the transmission.</param>
    /// <param name="message">An optional message.</param>
    /// <param name="updatedTime">The time of the last update.</param>
    public TransmissionStatus(
        TransmissionId id,
        Transmitter transmitter,
        TransmissionState state,
        string message,
        DateTimeOffset? updatedTime = null)
    {
        // The short constructor passes an empty message and a null time, so Message is never null
        // when that constructor is used.
        this.Id = id;
        // Transmitter is assigned as given, so the Astra default from the property initializer
        // applies only to the private parameterless constructor.
        this.Transmitter = transmitter;
        this.State = state;
        this.Message = message;
        // A null updatedTime leaves the update time unset; nothing here fills in the current time.
        this.UpdatedTime = updatedTime;
    }
}
