namespace DaldeLix.UX.WPF
{
    using DaldeLix.UX.WPF.Controls;
    using DaldeLix.UX.WPF.Controls.WPF.Utilities;
    using System;
    using System.Windows;

    /// <summary>
    /// Provides the responsive UI extension method.
    /// </summary>
    public static class ResponsiveUIExtension
    {
        /// <summary>
        /// Extension method to subscribe the ResponsiveUIContainerChangedEvent on UXResponsiveUIContainer.
        /// </summary>
        /// <param name="sourceElement">Source Element.</param>
        /// <param name="callback">Callback event.</param>
        /// <returns><c>true</c> when subscribed successfully; otherwise <c>false</c>.</returns>
        public static bool SubscribeUXResponsiveUIContainerChangedEvent(this DependencyObject sourceElement, EventHandler<ResponsiveUIContainerChangedEventArgs> callback)
        {
            // Looks only upward through the visual tree, so this must be called after the element
            // is attached under a UXResponsiveUIContainer; called before that, nothing is
            // subscribed.
            UXResponsiveUIContainer responsiveUIContainer = Utilities.FindVisualParent<UXResponsiveUIContainer>(sourceElement);
            if (responsiveUIContainer != null)
            {
                // A weak handler means the container does not keep the subscriber alive, and no
                // removal is needed when the element goes away.
                WeakEventManager<UXResponsiveUIContainer, ResponsiveUIContainerChangedEventArgs>.AddHandler(responsiveUIContainer, "ResponsiveUIContainerChangedEvent", callback);
                return true;
            }

            // False tells the caller that no enclosing container was found, so it can try again
            // later, for example once loaded.
            return false;
        }
    }
}
