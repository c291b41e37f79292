/*
 * Declares registry operations keyed by event-queue GUID: create or check a key, and read or write
 * named values.
 */
using System;

namespace Torritix.TrustedDevice.Agent.Plugin.SecureEventLog.Interfaces
{
    public interface ISelRegistryHelper
    {
        void WriteValue(Guid eqId, string valueName, object value);
        object ReadValue(Guid eqId, string valueName);
        bool RegistryKeyExists(Guid eqId);
        void CreateRegistryKey(Guid eqId);
    }
}
