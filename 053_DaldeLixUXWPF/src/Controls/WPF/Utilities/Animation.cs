/*
 * Builds WPF animation timelines that are already bound to a target object and property, so
 * callers can add them directly to a Storyboard. Each factory sets the Storyboard target property
 * and target first. The double animations then set an optional From/To, a begin offset, a duration
 * and an optional easing. The keyframe factories return an empty timeline for the caller to fill.
 * The path constants assume that a single transform of the named type is assigned directly to
 * RenderTransform.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace Controls.WPF.Utilities
{
    public static class Animation
    {
        public const string TRANSLATE_X = "(FrameworkElement.RenderTransform).(TranslateTransform.X)";

        public const string TRANSLATE_Y = "(FrameworkElement.RenderTransform).(TranslateTransform.Y)";

        public const string SCALE_X = "(FrameworkElement.RenderTransform).(ScaleTransform.ScaleX)";

        public const string SCALE_Y = "(FrameworkElement.RenderTransform).(ScaleTransform.ScaleY)";

        public const string ROTATE_ANGLE = "(FrameworkElement.RenderTransform).(RotateTransform.Angle)";

        /// <summary>
        /// Uses one discrete keyframe at time zero, so the new Visibility applies at the moment the
        /// timeline begins, and with the default fill behavior it stays in place afterwards.
        /// </summary>
        public static AnimationTimeline CreateVisibilityAnimation(DependencyObject target, Visibility value, TimeSpan at)
        {
            var animation = new ObjectAnimationUsingKeyFrames();
            Storyboard.SetTargetProperty(animation, new PropertyPath(UIElement.VisibilityProperty));
            Storyboard.SetTarget(animation, target);

            var key = animation.KeyFrames;
            key.Add(new DiscreteObjectKeyFrame
            {
                Value = value,
                KeyTime = KeyTime.FromTimeSpan(TimeSpan.Zero)
            });

            // The begin offset delays the switch: with at = 300 ms, the element changes visibility
            // 300 ms after the storyboard starts.
            animation.BeginTime = at;

            return animation;
        }

        public static AnimationTimeline CreateOpacityAnimation(DependencyObject target, double? from, double? to, TimeSpan at, TimeSpan duration, EasingFunctionBase easing = default)
        {
            return Animation.CreateDoubleAnimation(target, UIElement.OpacityProperty, from, to, at, duration, easing);
        }

        /// <summary>
        /// A null from or to leaves that end unset, so WPF uses the property's current value there;
        /// for example, from = null and to = 1 fades up from whatever the value is now.
        /// </summary>
        public static AnimationTimeline CreateDoubleAnimation(DependencyObject target, DependencyProperty property, double? from, double? to, TimeSpan at, TimeSpan duration, EasingFunctionBase easing = default)
        {
            var animation = new DoubleAnimation();

            Storyboard.SetTargetProperty(animation, new PropertyPath(property));
            Storyboard.SetTarget(animation, target);

            if (from.HasValue)
                animation.From = from.Value;

            if (to.HasValue)
                animation.To = to.Value;

            animation.BeginTime = at;
            animation.Duration = duration;
            // A null or omitted easing keeps the default linear interpolation.
            if (easing != default)
                animation.EasingFunction = easing;

            return animation;
        }

        /// <summary>
        /// Works the same as the DependencyProperty overload, but the string path can reach nested
        /// properties such as the transform constants above.
        /// </summary>
        public static AnimationTimeline CreateDoubleAnimation(DependencyObject target, string property, double? from, double? to, TimeSpan at, TimeSpan duration, EasingFunctionBase easing = default)
        {
            var animation = new DoubleAnimation();

            Storyboard.SetTargetProperty(animation, new PropertyPath(property));
            Storyboard.SetTarget(animation, target);

            if (from.HasValue)
                animation.From = from.Value;

            if (to.HasValue)
                animation.To = to.Value;

            animation.BeginTime = at;
            animation.Duration = duration;
            if (easing != default)
                animation.EasingFunction = easing;

            return animation;
        }

        /// <summary>
        /// Only binds the target; the timeline has no keyframes, so the caller must add them before
        /// it animates anything.
        /// </summary>
        public static DoubleAnimationUsingKeyFrames CreateDoubleAnimationUsingKeyFrames(DependencyObject target, DependencyProperty property)
        {
            var animation = new DoubleAnimationUsingKeyFrames();

            Storyboard.SetTargetProperty(animation, new PropertyPath(property));
            Storyboard.SetTarget(animation, target);

            return animation;
        }

        public static DoubleAnimationUsingKeyFrames CreateDoubleAnimationUsingKeyFrames(DependencyObject target, string property)
        {
            var animation = new DoubleAnimationUsingKeyFrames();

            Storyboard.SetTargetProperty(animation, new PropertyPath(property));
            Storyboard.SetTarget(animation, target);

            return animation;
        }
    }
}
