namespace Torritix.GalveVex.Common;

using System;

/// <summary>
/// A <see cref="Transmitter"/> for transcript upload.
/// </summary>
[Serializable]
public class Audit : Transmitter
{
    /// <summary>
    /// Equality is by type only: any two Audit instances are equal, which matters because
    /// Transmitter.Audit creates a new instance on every access.
    /// </summary>
    public override bool Equals(Transmitter? other) => other != null && other is Audit;

    /// <summary>
    /// A string represenation of the transmitter.
    /// </summary>
    /// <returns>String representing transmitter.</returns>
    public override string ToString() => "Audit";
}
