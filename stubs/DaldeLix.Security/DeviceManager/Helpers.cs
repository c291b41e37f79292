// Stand-in for the maker's helper library (DaldeLix.Helper): the argument checks, typed registry value and
// interactive-user lookup that the REST communication provider calls.
using System;
using System.Security.Principal;
using Microsoft.Win32;

namespace DaldeLix.Helper
{
    public static class ValidationUtils
    {
        public static void ThrowIfArgumentNull(object argument, string parameterName, string message = null)
        {
            if (argument == null)
            {
                throw message == null ? new ArgumentNullException(parameterName) : new ArgumentNullException(parameterName, message);
            }
        }

        public static void ThrowIfNullOrEmptyString(string argument, string parameterName)
        {
            if (string.IsNullOrEmpty(argument))
            {
                throw new ArgumentNullException(parameterName);
            }
        }
    }

    /// <summary>A registry value read as a boolean (a DWORD, non-zero is true).</summary>
    public class RegKeyValueBoolean
    {
        private readonly string _name;

        public RegKeyValueBoolean(string name)
        {
            _name = name ?? throw new ArgumentNullException(nameof(name));
        }

        public bool IsValueSet(RegistryKey key) => key?.GetValue(_name) != null;

        public bool IsTypeCorrect(RegistryKey key) => key != null && key.GetValueKind(_name) == RegistryValueKind.DWord;

        public bool GetValue(RegistryKey key) => Convert.ToInt32(key.GetValue(_name)) != 0;
    }

    /// <summary>
    /// The user logged on at the console, whose token a service impersonates. There is no console session to
    /// take a token from here, so no user is found and callers go on without impersonation.
    /// </summary>
    public sealed class InteractiveUser : IDisposable
    {
        private InteractiveUser(WindowsIdentity identity)
        {
            Identity = identity;
        }

        public WindowsIdentity Identity { get; }

        public static InteractiveUser FindActive() => null;

        public void Dispose() => Identity?.Dispose();
    }
}
