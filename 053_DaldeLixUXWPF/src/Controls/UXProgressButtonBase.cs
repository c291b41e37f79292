/*
 * Extends Button into a progress button whose displayed Content is swapped among four per-state
 * content values whenever ProgressButtonState changes. Clicks move the state from Normal or Paused
 * to Running and from Running to Paused. A Value reaching 100 moves it to Completed. Both
 * automatic moves apply only while StateAutoTransition is true. Every path that changes the state
 * (a click, Value, or direct assignment) ends in the same property-changed callback, so Content is
 * updated in one place. Inherited styling and content members are hidden behind protected
 * wrappers, so callers configure the button through the state-specific properties.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Abstract, so only derived types are created; both change callbacks below cast to
    /// UXProgressButton and leave any other instance unchanged.
    /// </summary>
    public abstract class UXProgressButtonBase : System.Windows.Controls.Button
    {
        /// <summary>
        /// Content shown in the Normal state; it defaults to null, so an unset value puts null into
        /// Content whenever the state returns to Normal.
        /// </summary>
        public static readonly DependencyProperty NormalContentProperty = 
            DependencyProperty.Register("NormalContent", typeof(object), typeof(UXProgressButtonBase),
                new PropertyMetadata(null));
        /// <summary>
        /// Each state has a horizontal and vertical alignment pair like this one, all defaulting to
        /// Center.
        /// </summary>
        public static readonly DependencyProperty HorizontalNormalContentAlignmentProperty = 
            DependencyProperty.Register("HorizontalNormalContentAlignment", typeof(HorizontalAlignment), typeof(UXProgressButtonBase),
                new PropertyMetadata(HorizontalAlignment.Center));
        public static readonly DependencyProperty VerticalNormalContentAlignmentProperty =
            DependencyProperty.Register("VerticalNormalContentAlignment", typeof(VerticalAlignment), typeof(UXProgressButtonBase),
                new PropertyMetadata(VerticalAlignment.Center));
        public static readonly DependencyProperty RunningContentProperty =
            DependencyProperty.Register("RunningContent", typeof(object), typeof(UXProgressButtonBase), 
                new PropertyMetadata(null));
        public static readonly DependencyProperty HorizontalRunningContentAlignmentProperty = 
            DependencyProperty.Register("HorizontalRunningContentAlignment", typeof(HorizontalAlignment), typeof(UXProgressButtonBase), 
                new PropertyMetadata(HorizontalAlignment.Center));
        public static readonly DependencyProperty VerticalRunningContentAlignmentProperty = 
            DependencyProperty.Register("VerticalRunningContentAlignment", typeof(VerticalAlignment), typeof(UXProgressButtonBase), 
                new PropertyMetadata(VerticalAlignment.Center));
        public static readonly DependencyProperty PausedContentProperty = 
            DependencyProperty.Register("PausedContent", typeof(object), typeof(UXProgressButtonBase), 
                new PropertyMetadata(null));
        public static readonly DependencyProperty HorizontalPausedContentAlignmentProperty = 
            DependencyProperty.Register("HorizontalPausedContentAlignment", typeof(HorizontalAlignment), typeof(UXProgressButtonBase), 
                new PropertyMetadata(HorizontalAlignment.Center));
        public static readonly DependencyProperty VerticalPausedContentAlignmentProperty = 
            DependencyProperty.Register("VerticalPausedContentAlignment", typeof(VerticalAlignment), typeof(UXProgressButtonBase), 
                new PropertyMetadata(VerticalAlignment.Center));
        public static readonly DependencyProperty CompletedContentProperty = 
            DependencyProperty.Register("CompletedContent", typeof(object), typeof(UXProgressButtonBase), 
                new PropertyMetadata(null));
        public static readonly DependencyProperty HorizontalCompletedContentAlignmentProperty = 
            DependencyProperty.Register("HorizontalCompletedContentAlignment", typeof(HorizontalAlignment), typeof(UXProgressButtonBase), 
                new PropertyMetadata(HorizontalAlignment.Center));
        public static readonly DependencyProperty VerticalCompletedContentAlignmentProperty = 
            DependencyProperty.Register("VerticalCompletedContentAlignment", typeof(VerticalAlignment), typeof(UXProgressButtonBase), 
                new PropertyMetadata(VerticalAlignment.Center));
        /// <summary>
        /// Defaults to Normal; the change callback runs only when the stored value actually
        /// differs, so assigning the current state again does not reapply content.
        /// </summary>
        public static readonly DependencyProperty ProgressButtonStateProperty = 
            DependencyProperty.Register("ProgressButtonState", typeof(UXProgressButtonState), typeof(UXProgressButtonBase),
                new PropertyMetadata(UXProgressButtonState.Normal, OnProgressButtonStatePropertyChanged));
        /// <summary>
        /// True by default; when false, clicks and Value never change the state and only direct
        /// assignment does.
        /// </summary>
        public static readonly DependencyProperty StateAutoTransitionProperty =
            DependencyProperty.Register("StateAutoTransition", typeof(bool), typeof(UXProgressButtonBase),
                new PropertyMetadata(true));
        /// <summary>
        /// Read only by OnClick in the Running state; false turns a click while Running into a
        /// no-op that raises no Click.
        /// </summary>
        public static readonly DependencyProperty AllowPauseProperty = 
            DependencyProperty.Register("AllowPause", typeof(bool), typeof(UXProgressButtonBase),
                new PropertyMetadata(true));
        /// <summary>
        /// Neither clamped nor validated; any double is stored, and only the comparison with 100 in
        /// the change callback gives it meaning here.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = 
            DependencyProperty.Register("Value", typeof(double), typeof(UXProgressButtonBase), 
                new PropertyMetadata(0.0, OnValuePropertyChanged));
        /// <summary>
        /// Defaults to a radius of 2 on every corner.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(UXProgressButtonBase),
                new PropertyMetadata(new CornerRadius(2.0)));

        public object NormalContent
        {
            get { return this.GetValue(NormalContentProperty); }
            set
            {
                this.SetValue(NormalContentProperty, value);
                // Only assignments through this CLR setter reach this sync; SetValue, bindings and
                // style setters on NormalContentProperty skip it, so Content then catches up only
                // at the next state change. The comparison is by reference, and Content is
                // replaced only while the state is Normal, so other states keep their own content.
                if (NormalContent != Content)
                {
                    if (this.ProgressButtonState.Equals(UXProgressButtonState.Normal))
                    {
                        Content = NormalContent;
                    }
                }
                
            }
        }
        public HorizontalAlignment HorizontalNormalContentAlignment
        {
            get { return (HorizontalAlignment)this.GetValue(HorizontalNormalContentAlignmentProperty); }
            set { this.SetValue(HorizontalNormalContentAlignmentProperty, value); }
        }
        public VerticalAlignment VerticalNormalContentAlignment
        {
            get { return (VerticalAlignment)this.GetValue(VerticalNormalContentAlignmentProperty); }
            set { this.SetValue(VerticalNormalContentAlignmentProperty, value); }
        }
        public object RunningContent
        {
            get { return this.GetValue(RunningContentProperty); }
            set { this.SetValue(RunningContentProperty, value); }
        }
        public HorizontalAlignment HorizontalRunningContentAlignment
        {
            get { return (HorizontalAlignment)this.GetValue(HorizontalRunningContentAlignmentProperty); }
            set { this.SetValue(HorizontalRunningContentAlignmentProperty, value); }
        }
        public VerticalAlignment VerticalRunningContentAlignment
        {
            get { return (VerticalAlignment)this.GetValue(VerticalRunningContentAlignmentProperty); }
            set { this.SetValue(VerticalRunningContentAlignmentProperty, value); }
        }
        public object PausedContent
        {
            get { return this.GetValue(PausedContentProperty); }
            set { this.SetValue(PausedContentProperty, value); }
        }
        public HorizontalAlignment HorizontalPausedContentAlignment
        {
            get { return (HorizontalAlignment)this.GetValue(HorizontalPausedContentAlignmentProperty); }
            set { this.SetValue(HorizontalPausedContentAlignmentProperty, value); }
        }
        public VerticalAlignment VerticalPausedContentAlignment
        {
            get { return (VerticalAlignment)this.GetValue(VerticalPausedContentAlignmentProperty); }
            set { this.SetValue(VerticalPausedContentAlignmentProperty, value); }
        }
        public object CompletedContent
        {
            get { return this.GetValue(CompletedContentProperty); }
            set { this.SetValue(CompletedContentProperty, value); }
        }
        public HorizontalAlignment HorizontalCompletedContentAlignment
        {
            get { return (HorizontalAlignment)this.GetValue(HorizontalCompletedContentAlignmentProperty); }
            set { this.SetValue(HorizontalCompletedContentAlignmentProperty, value); }
        }
        public VerticalAlignment VerticalCompletedContentAlignment
        {
            get { return (VerticalAlignment)this.GetValue(VerticalCompletedContentAlignmentProperty); }
            set { this.SetValue(VerticalCompletedContentAlignmentProperty, value); }
        }
        public UXProgressButtonState ProgressButtonState
        {
            get { return (UXProgressButtonState)this.GetValue(ProgressButtonStateProperty); }
            set { this.SetValue(ProgressButtonStateProperty, value); }
        }

        /// <summary>
        /// The property already holds the new state when this runs, so reading ProgressButtonState
        /// gives the target state, whose content is copied into Content; for example, Running to
        /// Completed sets Content to CompletedContent. If obj is not a UXProgressButton, the
        /// conditional access yields null, no case matches, and Content is left as it was.
        /// </summary>
        private static void OnProgressButtonStatePropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var progressButton = obj as UXProgressButton;
            switch (progressButton?.ProgressButtonState)
            {
                case UXProgressButtonState.Normal:
                    progressButton.Content = progressButton.NormalContent;
                    break;
                case UXProgressButtonState.Running:
                    progressButton.Content = progressButton.RunningContent;
                    break;
                case UXProgressButtonState.Paused:
                    progressButton.Content = progressButton.PausedContent;
                    break;
                case UXProgressButtonState.Completed:
                    progressButton.Content = progressButton.CompletedContent;
                    break;
                default:
                    break;
            }
        }
        public bool StateAutoTransition
        {
            get { return (bool)this.GetValue(StateAutoTransitionProperty); }
            set { this.SetValue(StateAutoTransitionProperty, value); }
        }
        public bool AllowPause
        {
            get { return (bool)this.GetValue(AllowPauseProperty); }
            set { this.SetValue(AllowPauseProperty, value); }
        }
        public double Value
        {
            get { return (double)this.GetValue(ValueProperty); }
            set { this.SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Runs on every change of Value. With StateAutoTransition true, a new value of 100 or more
        /// sets Completed, which in turn runs the state callback and shows CompletedContent; 99.9
        /// leaves the state alone. Dropping back below 100 does not undo Completed.
        /// </summary>
        private static void OnValuePropertyChanged(DependencyObject obj,DependencyPropertyChangedEventArgs args)
        {
            var progressButton = obj as UXProgressButton;
            if (progressButton != null)
            {
                if (progressButton.StateAutoTransition && ((double)args.NewValue) >= 100.0)
                {
                    progressButton.ProgressButtonState = UXProgressButtonState.Completed;
                }
            }
        }
        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)this.GetValue(CornerRadiusProperty); }
            set { this.SetValue(CornerRadiusProperty, value); }
        }

        /// <summary>
        /// These protected new members hide the inherited public Foreground, Background, FontSize,
        /// FontFamily, Content and content-alignment properties when the button is used through
        /// this type, while code here and in subclasses can still read and write them. The base
        /// members stay reachable by casting to Button.
        /// </summary>
        protected new Brush Foreground
        {
            get { return base.Foreground; }
            set { base.Foreground = value; }
        }
        protected new Brush Background
        {
            get { return base.Background; }
            set { base.Background = value; }
        }
        protected new double FontSize
        {
            get { return base.FontSize; }
            set { base.FontSize = value; }
        }
        protected new FontFamily FontFamily
        {
            get { return base.FontFamily; }
            set { base.FontFamily = value; }
        }
        /// <summary>
        /// Written by the state callback and the NormalContent setter; a value set here directly is
        /// replaced at the next state change.
        /// </summary>
        protected new object Content
        {
            get { return base.Content; }
            set { base.Content = value; }
        }
        protected new HorizontalAlignment HorizontalContentAlignment
        {
            get { return base.HorizontalContentAlignment; }
            set { base.HorizontalContentAlignment = value; }
        }
        protected new VerticalAlignment VerticalContentAlignment
        {
            get { return base.VerticalContentAlignment; }
            set { base.VerticalContentAlignment = value; }
        }

        /// <summary>
        /// The state changes before base.OnClick runs, so Click handlers and the command already
        /// see the new state. Example with defaults: Normal, click gives Running, click gives
        /// Paused, click gives Running again. Completed falls to default, so a click then raises
        /// Click without changing the state.
        /// </summary>
        protected override void OnClick()
        {
            var preventDefaultEvent = false;
            // When false, the state is left as is and every click reaches the base.
            if (this.StateAutoTransition)
            {
                switch (this.ProgressButtonState)
                {
                    case UXProgressButtonState.Normal:
                    case UXProgressButtonState.Paused:
                        this.ProgressButtonState = UXProgressButtonState.Running;
                        break;
                    case UXProgressButtonState.Running:
                        {
                            if (this.AllowPause)
                            {
                                this.ProgressButtonState = UXProgressButtonState.Paused;
                            }
                            else
                            {
                                // Skips base.OnClick below, so neither the Click event nor the
                                // button's Command fires for this click.
                                preventDefaultEvent = true;
                            }
                            break;
                        }
                    default:
                        break;
                }
            }

            if (!preventDefaultEvent)
            {
                base.OnClick();
            }
        }
    }
}
