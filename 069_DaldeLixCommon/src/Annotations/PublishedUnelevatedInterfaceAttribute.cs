namespace DaldeLix.Common.Annotations
{
    using System;

    /// <summary>
    /// Interface Marker Attribute for Plugins with this attribute set on the plugin pub the unelevated type specified
    /// will show up as published interface on UserProcess.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class PublishedUnelevatedInterfaceAttribute : Attribute
    {
        /// <summary>
        /// Custom interface type for which UserProcess holding custom unelevated
        /// plugin provides implementation.
        /// </summary>
        public Type[] PublishedUnelevatedInterfaceTypes { get; private set; }

        /// <summary>
        /// Attaches unelevated interface type defined as argument with plugin.
        /// </summary>
        /// <param name="publishedInterfaces">Type of the unelevated inteface.</param>
        /// <exception cref="ArgumentNullException"></exception>
        public PublishedUnelevatedInterfaceAttribute(Type[] publishedInterfaces)
        {
            // As with the elevated attribute, an empty array passes and the array is kept as
            // given.
            PublishedUnelevatedInterfaceTypes = publishedInterfaces ?? throw new ArgumentNullException("publishedInterfaces");
        }

        /// <summary>
        /// Attaches unelevated interface type defined as argument with plugin.
        /// </summary>
        /// <param name="publishedInterface">Type of the unelevated inteface.</param>
        /// <exception cref="ArgumentNullException"></exception>
        public PublishedUnelevatedInterfaceAttribute(Type publishedInterface)
        {
            if (publishedInterface == null)
            {
                throw new ArgumentNullException("publishedInterface");
            }

            // Wraps a single type so callers always read an array.
            this.PublishedUnelevatedInterfaceTypes = new Type[] { publishedInterface };
        }
    }
}
