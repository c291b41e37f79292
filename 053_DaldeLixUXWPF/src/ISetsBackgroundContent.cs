/*
 * Supplies an optional background content type and is told when that content is shown or hidden.
 */
namespace DaldeLix.UX.WPF
{
    using System;

    public interface ISetsBackgroundContent
    {
        Type? BackgroundContent { get; }

        void BackgroundContentShown();

        void BackgroundContentHidden();
    }
}
