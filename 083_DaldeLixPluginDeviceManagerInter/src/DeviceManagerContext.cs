namespace DaldeLix.Plugin.DeviceManager.Interfaces
{
    using System;
    using DaldeLix.Plugin.Communication.Interfaces;

    /// <summary>
    /// Agent "session" that can be passed into the <see cref="DeviceManagerPlugin"/>.
    /// </summary>
    /// <remarks>
    /// This is to allow multiple <see cref="ICommunicationProvider"/>/<see cref="ITenantInfo"/> pairs to be passed into the <see cref="DeviceManagerPlugin"/>,
    /// and still support the static wrapper methods in <see cref="DeviceManagerStaticWrapper"/>.
    /// </remarks>
    [Serializable]
    public sealed class DeviceManagerContext : IDeviceManagerContext, IEquatable<DeviceManagerContext>
    {
        private DeviceManagerContext()
        {
        }

        /// <summary>
        /// Base context used to track registrations internally formed in the <see cref="DeviceManagerPlugin"/>.
        /// </summary>
        /// <param name="contextId">Unique id that tracks the registration in the <see cref="DeviceManagerPlugin"/>.</param>
        public DeviceManagerContext(Guid contextId)
        {
            // An empty Guid is rejected, but as ArgumentNullException rather than
            // ArgumentException.
            if (contextId == Guid.Empty)
            {
                throw new ArgumentNullException(nameof(contextId));
            }

            ContextId = contextId;
        }

        /// <inheritdoc />
        public Guid ContextId { get; set; }

        /// <inheritdoc/>
        public bool Equals(DeviceManagerContext other)
        {
            if (other == null)
            {
                return false;
            }

            // Identity rests only on ContextId, so two instances with the same id compare equal.
            return ContextId == other.ContextId;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // A non-context object becomes null through the cast, and Equals then returns false.
            return obj != null && Equals(obj as DeviceManagerContext);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // The hash uses the same single field as Equals, so equal contexts hash alike.
            return ContextId.GetHashCode();
        }
    }
}
