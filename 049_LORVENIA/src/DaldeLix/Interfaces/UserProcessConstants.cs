/*
 * Exposes a fixed GUID for the base user process plugin through a read-only static property, so
 * callers cannot replace it.
 */
using System;

namespace DaldeLix.Interfaces
{
    public class UserProcessConstants
    {
        private static readonly Guid _baseUserProcessPluginID = new Guid("{685D032A-D753-4529-9EA9-147F7CF6AE99}");

        public static Guid BaseUserProcessPluginID
        {
            get { return _baseUserProcessPluginID; }
        }
    }
}
