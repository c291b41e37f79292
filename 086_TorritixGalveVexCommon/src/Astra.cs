namespace Torritix.GalveVex.Common;

using System;

/// <summary>
/// A <see cref="Transmitter"/> for CNA.
/// </summary>
[Serializable]
public class Astra : Transmitter
{
    /// <summary>
    /// Equality is by type only, because Transmitter.Astra returns a new instance each time, so
    /// instances cannot be compared by reference.
    /// </summary>
    public override bool Equals(Transmitter? other) => other != null && other is Astra;

    /// <summary>
    /// A string represenation of the transmitter.
    /// </summary>
    /// <returns>String representing transmitter.</returns>
    public override string ToString() => "Astra";
}
