/*
 * Creates logs per subsystem, with an optional manifest type. Both overloads are obsolete in favor
 * of ILogFactory.CreateLogger.
 */
namespace DaldeLix.UX.WPF
{
    using System;

    using DaldeLix.Common;

    public interface IFormLogCreator
    {
        [Obsolete("Use ILogFactory.CreateLogger")]
        ILog Create(string subSystem);

        [Obsolete("Use ILogFactory.CreateLogger")]
        ILog Create(string subSystem, Type manfiestType);
    }
}
