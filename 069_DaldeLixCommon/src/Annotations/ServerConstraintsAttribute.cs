/*
 * Declares one or more server version ranges per class; MinVer is fixed at construction, MaxVer is
 * optional and both stay unparsed strings.
 */
namespace DaldeLix.Common.Annotations
{
    using System;

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class ServerConstraintsAttribute : Attribute
    {
        public ServerConstraintsAttribute(string minVer)
        {
            MinVer = minVer;
        }

        public string MinVer { get; private set; }
        public string MaxVer { get; set; }
    }
}
