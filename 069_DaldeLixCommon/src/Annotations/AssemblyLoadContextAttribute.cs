/*
 * Assembly-level attribute carrying a Name plus exclusion lists given either as assembly name
 * strings or as marker types.
 */
using System;

namespace DaldeLix.Common.Annotations
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class AssemblyLoadContextAttribute : Attribute
    {
        public string Name { get; set; }

        public string[] ExcludeAssemblies { get; set; }

        public Type[] ExcludeAssembliesMarkerTypes { get; set; }
    }
}
