/*
 * Holds one model deployment's details; required init-only properties must all be set at creation
 * and cannot change afterwards.
 */
using System;
using Newtonsoft.Json;

namespace Torritix.ModelManagement.Framework.Interfaces
{
    public class ModelDeploymentInfo
    {
        public required string ModelName { get; init;}
        public required string Version { get; init;}
        public required DateTime InstallDate { get; init;}
        public required string SystemTag { get; init;}
        public required string Key { get; init; }
        
    }
}
