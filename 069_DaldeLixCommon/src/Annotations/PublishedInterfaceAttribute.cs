namespace DaldeLix.Common.Annotations
{
    using System;
    
    /// <summary>
    /// Interface Marker Attribute for Plugins with this attribute set on the plugin pub the elevated type specified
    /// will show up as published interface on Agent.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class PublishedInterfaceAttribute : Attribute
    {
        /// <summary>
        /// Custom interface type for which service
        /// holding plugin provides implementation.
        /// </summary>
        public Type[] PublishedInterfaceTypes { get; private set; }

        /// <summary>
        /// Attaches interface type defined as argument with plugin.
        /// </summary>
        /// <param name="publishedInterfaces">Type of the inteface.</param>
        /// <exception cref="ArgumentNullException"></exception>
        public PublishedInterfaceAttribute(params Type[] publishedInterfaces)
        {
            // An empty array is accepted and stored as given.
            this.PublishedInterfaceTypes = publishedInterfaces ?? throw new ArgumentNullException("publishedInterfaces");
        }

        /// <summary>
        /// Attaches interface type defined as argument with plugin.
        /// </summary>
        /// <param name="publishedInterface">Type of the inteface.</param>
        /// <exception cref="ArgumentNullException"></exception>
        public PublishedInterfaceAttribute(Type publishedInterface)
        {
            if (publishedInterface == null)
            {
                throw new ArgumentNullException("publishedInterface");
            }

            // Wraps a single type so callers always read an array.
            this.PublishedInterfaceTypes = new Type[] { publishedInterface };
        }
    }
}
