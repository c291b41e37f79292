using System;
using System.Runtime.InteropServices;
using Architecture = System.Runtime.InteropServices.Architecture;

namespace DaldeLix.Common;

/// <summary>
/// Provides information about the operating system's architecture and operating mode
/// as accessed by the agent running on the system.
/// </summary>
public class OSArchitecture : IOSArchitecture
{
    private ILog _Log;
    public OSArchitecture(ILog log)
    {
        _Log = log;
    }

    public Architecture GetOSArchitecture()
    {
        try
        {
            // Only the process machine value is mapped. The other out value is discarded.
            if (NativeMethods.IsWow64Process2(NativeMethods.GetCurrentProcess(), out var _, out var processMachine))
            {
                // Map processMachine values to Architecture values
                return MapMachineConstant(processMachine);
            }

        }
        catch (Exception ex)// don't fail operation
        {
            // Any exception is logged and swallowed so the caller still gets an architecture.
            _Log?.Error(ex.Message);
        }
        // Reached when the native call returns false or throws.
        return RuntimeInformation.ProcessArchitecture;
    }

    private Architecture MapMachineConstant(ushort processMachine)
    {
        switch (processMachine)
        {
            case 452:// 0x01C4 (IMAGE_FILE_MACHINE_ARMNT)
                return Architecture.Arm;
            case 34404: //0x8664	(IMAGE_FILE_MACHINE_AMD64):
                return Architecture.X64;
            case 43620://0x AA64	(IMAGE_FILE_MACHINE_ARM64):
                return Architecture.Arm64;
            case 332://0x014c (IMAGE_FILE_MACHINE_I386)
                return Architecture.X86;
            // Any machine constant not listed here, such as a new architecture, uses the
            // runtime-reported process architecture.
            default:
                _Log?.Error("Unidentified OS Architecture. Falling back to ProcessArchitecture");
                return RuntimeInformation.ProcessArchitecture;
        }
    }

}
