using System.Runtime.CompilerServices;

// The device manager plug-ins build on the contexts and defaults kept internal here.
[assembly: InternalsVisibleTo("DaldeLix.Plugin.DeviceManager")]
[assembly: InternalsVisibleTo("DaldeLix.Plugin.DeviceManager.Legacy")]
