/*
 * A WMI query contract that connects and queries by namespace and class name.
 */
using System;
using System.Management;
using System.Security.Principal;

namespace DaldeLix.Common.Interfaces {
    public interface IWmiHelper {

        string ClassName { get; }
        ManagementObjectCollection Collection { get; }
        TimeSpan ConnectTimeSpan { get; }
        string ComputerName { get; }
        string NameSpace { get; }
        int ObjectCount { get; }

        /// <summary>
        /// throwExceptions is optional and defaults to false.
        /// </summary>
        int ConnectAndQueryObjects(string nameSpace, string className,
                                    bool throwExceptions = false);
    }
}
