namespace Torritix.GalveVex.Common;

using System;
using System.Collections.Generic;

/// <summary>
/// A transmitter for a <see cref="TransmissionStatus"/>.
/// </summary>
public abstract class Transmitter : IEquatable<Transmitter>
{
    /// <summary>
    /// Astra (CNA).
    /// </summary>
    public static Astra Astra => new();

    /// <summary>
    /// Transcript upload mechanism.
    /// </summary>
    public static Audit Audit => new();

    /// <summary>
    /// Gets all the available <see cref="Transmitter"/>s.
    /// </summary>
    /// <returns>List of <see cref="Transmitter"/>s.</returns>
    #pragma warning disable CA1024
    public static IReadOnlyList<Transmitter> All() =>
        new List<Transmitter> { Astra, Audit };

    /// <summary>
    /// Gets the name of the transmitter.
    /// </summary>
    public virtual string Name => this.GetType().Name;

    /// <summary>
    /// Protected constructor to ensure base type exclusivity.
    /// </summary>
    protected Transmitter()
    {
    }

    /// <summary>
    /// Determines whether the current instance is equal to another Transmitter.
    /// </summary>
    /// <param name="other">The other Transmitter to compare.</param>
    /// <returns>True if the Transmitters are equal, otherwise false.</returns>
    public abstract bool Equals(Transmitter? other);
}
