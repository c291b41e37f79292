using System;

namespace RENBETIX.Extensions.BerechtigungsProfil;

public static class VersionExtensions
{
    /// <summary>
    /// Compares Major, Minor and Build; the Revision is ignored (a missing Build counts as 0).
    /// </summary>
    public static int CompareToIgnoreRevision(this Version version, Version other)
    {
        return new Version(version.Major, version.Minor, Math.Max(version.Build, 0))
            .CompareTo(new Version(other.Major, other.Minor, Math.Max(other.Build, 0)));
    }
}
