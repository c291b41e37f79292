/*
 * Lets a type expose application settings through one read-only property.
 */
using DaldeLix.Common;

namespace DaldeLix.Interfaces
{
    public interface IApplicationSettingsExposer
    {
        IApplicationSettings ApplicationSettings { get; }
    }
}
