/*
 * Extends the progress button base with appearance settings for four phases, Normal, Running,
 * Paused and Completed. Each phase exposes an icon geometry, an icon position and alignment,
 * brushes, a font size and a font family as dependency properties that a control template can bind
 * to. Each icon property has a change callback that keeps a matching Has…Icon flag true exactly
 * when that icon is non-null, so a template can show or collapse the icon slot. After
 * initialization the button copies NormalContent into Content and starts listening for keyboard
 * focus. When focus arrives while a navigation key is held, it switches to a "KeyBoardFocused"
 * visual state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// button control with progress indication
    /// </summary>
    public class UXProgressButton : UXProgressButtonBase
    {
        #region Constructor
        /// <summary>
        /// The constructor only subscribes to Initialized. Work that reads values set in markup is
        /// deferred to that handler, because attribute values such as NormalContent have not been
        /// applied yet while the constructor runs.
        /// </summary>
        public UXProgressButton()
        {
            Initialized += UXProgressButton_Initialized;
        }
        #endregion
        #region Events Methods
        /// <summary>
        /// Runs after the element finishes initialization, when values assigned in markup are in
        /// place. The copy from NormalContent into Content happens only here, once, so a later
        /// change to NormalContent is not copied again by this handler.
        /// </summary>
        private void UXProgressButton_Initialized(object sender, EventArgs e)
        {
            GotKeyboardFocus += UXProgressButton_GotKeyboardFocus;
            // Content gets a local value here, which outranks style setters for Content in the
            // property system's precedence order. Only another direct assignment will replace it.
            Content = NormalContent;
        }
        /// <summary>
        /// Keyboard focus can come from a mouse click, a programmatic Focus() call or keyboard
        /// navigation. This handler tells them apart by reading the live key state of the primary
        /// keyboard at the moment focus arrives. For example, tabbing into the button finds Tab
        /// down and enters the focused state. Clicking it finds none of the listed keys down and
        /// leaves the visual state as it was.
        /// </summary>
        private void UXProgressButton_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Only Tab and the four arrow keys count. Shift+Tab still matches because Tab itself
            // is down. Focus moved by any other key, or by code, does not enter the state.
            if (Keyboard.PrimaryDevice.IsKeyDown(Key.Tab)  || Keyboard.PrimaryDevice.IsKeyDown(Key.Up) ||
                Keyboard.PrimaryDevice.IsKeyDown(Key.Down) || Keyboard.PrimaryDevice.IsKeyDown(Key.Left) ||
                Keyboard.PrimaryDevice.IsKeyDown(Key.Right))
            {
                // GoToState looks the name up in the template's visual state groups, so the
                // template must define a state spelled exactly "KeyBoardFocused". If it does not,
                // the call returns false and nothing changes. Passing false applies the state at
                // once, without running any VisualTransition animation.
                VisualStateManager.GoToState(this, "KeyBoardFocused", false);
            }
        }
        #endregion

        #region Normal State Properties

        /// <summary>
        /// The default is null. The AffectsMeasure, AffectsArrange and AffectsRender options make
        /// any assignment or clearing of the icon re-measure, re-arrange and redraw the button,
        /// since adding or removing an icon can change its desired size. The change callback then
        /// refreshes HasNormalIcon.
        /// </summary>
        public static readonly DependencyProperty NormalIconProperty =
            DependencyProperty.Register(
                nameof(NormalIcon), typeof(Geometry), typeof(UXProgressButton),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender,
                    NormalIconChanged));
        public Geometry NormalIcon
        {
            get => (Geometry)GetValue(NormalIconProperty);
            set => SetValue(NormalIconProperty, value);
        }
        /// <summary>
        /// The property system calls this only when the effective value actually changes. The null
        /// default therefore never triggers it, and HasNormalIcon stays at its false default until
        /// an icon is set. The as-cast with a null check is needed because the callback receives a
        /// general DependencyObject. Example: assigning a geometry sets HasNormalIcon to true;
        /// assigning null again sets it back to false.
        /// </summary>
        private static void NormalIconChanged(DependencyObject instance, DependencyPropertyChangedEventArgs args)
        {
            UXProgressButton uxProgressButton = instance as UXProgressButton;
            if (uxProgressButton != null)
                uxProgressButton.HasNormalIcon = uxProgressButton.NormalIcon != null;
        }

        /// <summary>
        /// A derived flag that NormalIconChanged keeps in step with NormalIcon. It is meant to be
        /// read, for instance by template triggers that collapse the icon area, rather than
        /// supplied by users of the control.
        /// </summary>
        public static readonly DependencyProperty HasNormalIconProperty =
            DependencyProperty.Register(nameof(HasNormalIcon), typeof(bool), typeof(UXProgressButton),
                new FrameworkPropertyMetadata(false));
        public bool HasNormalIcon
        {
            get => (bool)GetValue(HasNormalIconProperty);
            // The private setter keeps other classes from writing the flag through the CLR
            // property. Inside this class it is written only from the icon change callback.
            private set => SetValue(HasNormalIconProperty, value);
        }

        /// <summary>
        /// Only AffectsRender is set, so a new position invalidates drawing but not measure or
        /// arrange. How each IconPositionType value moves the icon depends on the template that
        /// reads this property.
        /// </summary>
        public static readonly DependencyProperty NormalIconPositionProperty =
            DependencyProperty.Register(
                nameof(NormalIconPosition), typeof(IconPositionType), typeof(UXProgressButton),
                new FrameworkPropertyMetadata(
                    IconPositionType.IconLeft,
                    FrameworkPropertyMetadataOptions.AffectsRender));

        public IconPositionType NormalIconPosition
        {
            get => (IconPositionType)GetValue(NormalIconPositionProperty);
            set => SetValue(NormalIconPositionProperty, value);
        }

        /// <summary>
        /// The Stretch default lets the icon fill its slot horizontally. AffectsArrange makes a
        /// change re-run the arrange pass without a new measure pass.
        /// </summary>
        public static readonly DependencyProperty HorizontalNormalIconAlignmentProperty =
            DependencyProperty.Register(
                nameof(HorizontalNormalIconAlignment), typeof(HorizontalAlignment), typeof(UXProgressButton),
                new FrameworkPropertyMetadata(
                    HorizontalAlignment.Stretch,
                    FrameworkPropertyMetadataOptions.AffectsArrange));

        public HorizontalAlignment HorizontalNormalIconAlignment
        {
            get => (HorizontalAlignment)GetValue(HorizontalNormalIconAlignmentProperty);
            set => SetValue(HorizontalNormalIconAlignmentProperty, value);
        }

        /// <summary>
        /// The vertical counterpart of the horizontal alignment, with the same Stretch default and
        /// the same arrange-only invalidation.
        /// </summary>
        public static readonly DependencyProperty VerticalNormalIconAlignmentProperty =
            DependencyProperty.Register(
                nameof(VerticalNormalIconAlignment), typeof(VerticalAlignment), typeof(UXProgressButton),
                new FrameworkPropertyMetadata(
                    VerticalAlignment.Stretch,
                    FrameworkPropertyMetadataOptions.AffectsArrange));

        public VerticalAlignment VerticalNormalIconAlignment
        {
            get => (VerticalAlignment)GetValue(VerticalNormalIconAlignmentProperty);
            set => SetValue(VerticalNormalIconAlignmentProperty, value);
        }

        /// <summary>
        /// The default brush is created once, at registration, and shared by every UXProgressButton
        /// that does not set its own value. No layout or render options are given, so a change
        /// reaches the screen only through template bindings or setters that use this property.
        /// </summary>
        public static readonly DependencyProperty NormalForegroundProperty =
            DependencyProperty.Register(
                nameof(NormalForeground), typeof(Brush), typeof(UXProgressButton),
                new FrameworkPropertyMetadata(
                    new SolidColorBrush(Colors.Black)));

        public Brush NormalForeground
        {
            get => (Brush)GetValue(NormalForegroundProperty);
            set => SetValue(NormalForegroundProperty, value);
        }

        /// <summary>
        /// Transparent by default, so nothing is painted for the Normal background until a brush is
        /// assigned. A transparent brush still takes part in hit testing wherever the template
        /// fills an area with it.
        /// </summary>
        public static readonly DependencyProperty NormalBackgroundProperty =
            DependencyProperty.Register(
                nameof(NormalBackground), typeof(Brush), typeof(UXProgressButton),
                new FrameworkPropertyMetadata(
                    new SolidColorBrush(Colors.Transparent)));

        public Brush NormalBackground
        {
            get => (Brush)GetValue(NormalBackgroundProperty);
            set => SetValue(NormalBackgroundProperty, value);
        }

        /// <summary>
        /// The default is written as 14.0 because the registered type is double. The property
        /// system checks the default against that type, and an int literal 14 would be rejected
        /// when the class is first initialized.
        /// </summary>
        public static readonly DependencyProperty NormalFontSizeProperty =
            DependencyProperty.Register(
                nameof(NormalFontSize), typeof(double), typeof(UXProgressButton),
                new FrameworkPropertyMetadata(14.0));

        public double NormalFontSize
        {
            get => (double)GetValue(NormalFontSizeProperty);
            set => SetValue(NormalFontSizeProperty, value);
        }

        /// <summary>
        /// A single FontFamily built from the name "Roboto" serves as the shared default for every
        /// instance. The name is resolved to an actual font only when text is laid out.
        /// </summary>
        public static readonly DependencyProperty NormalFontFamilyProperty =
            DependencyProperty.Register(
                nameof(NormalFontFamily), typeof(FontFamily), typeof(UXProgressButton), 
                new FrameworkPropertyMetadata(new FontFamily("Roboto")));
        public FontFamily NormalFontFamily
        {
            get => (FontFamily)GetValue(NormalFontFamilyProperty);
            set => SetValue(NormalFontFamilyProperty, value);
        }

        #endregion

        #region Running Properties

        /// <summary>
        /// Mirrors NormalIcon: a null default, full measure, arrange and render invalidation, and a
        /// callback that keeps HasRunningIcon synchronized.
        /// </summary>
        public static readonly DependencyProperty RunningIconProperty =
            DependencyProperty.Register(
                nameof(RunningIcon), typeof(Geometry), typeof(UXProgressButton), 
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender,
                    RunningIconChanged));
        public Geometry RunningIcon
        {
            get => (Geometry)GetValue(RunningIconProperty);
            set => SetValue(RunningIconProperty, value);
        }
        /// <summary>
        /// Applies the same rule as NormalIconChanged. After every effective change, HasRunningIcon
        /// equals RunningIcon != null, so clearing the running icon collapses its flag to false.
        /// </summary>
        private static void RunningIconChanged(DependencyObject instance, DependencyPropertyChangedEventArgs args)
        {
            UXProgressButton uxProgressButton = instance as UXProgressButton;
            if (uxProgressButton != null)
                uxProgressButton.HasRunningIcon = uxProgressButton.RunningIcon != null;
        }

        /// <summary>
        /// A derived flag for the Running phase. It starts false and is updated only by
        /// RunningIconChanged.
        /// </summary>
        public static readonly DependencyProperty HasRunningIconProperty =
            DependencyProperty.Register(nameof(HasRunningIcon), typeof(bool), typeof(UXProgressButton),
                new FrameworkPropertyMetadata(false));
        public bool HasRunningIcon
        {
            get => (bool)GetValue(HasRunningIconProperty);
            private set => SetValue(HasRunningIconProperty, value);
        }


        /// <summary>
        /// Like the Normal position, a change here only invalidates rendering. Its IconLeft default
        /// matches the other three phases.
        /// </summary>
        public static readonly DependencyProperty RunningIconPositionProperty =
            DependencyProperty.Register(
                nameof(RunningIconPosition), typeof(IconPositionType), typeof(UXProgressButton),
                new FrameworkPropertyMetadata(
                    IconPositionType.IconLeft,
                    FrameworkPropertyMetadataOptions.AffectsRender));

        public IconPositionType RunningIconPosition
        {
            get => (IconPositionType)GetValue(RunningIconPositionProperty);
            set => SetValue(RunningIconPositionProperty, value);
        }

        /// <summary>
        /// Stretch default and arrange-only invalidation, the same as the Normal set.
        /// </summary>
        public static readonly DependencyProperty HorizontalRunningIconAlignmentProperty =
            DependencyProperty.Register(
                nameof(HorizontalRunningIconAlignment), typeof(HorizontalAlignment), typeof(UXProgressButton),
                new FrameworkPropertyMetadata(
                    HorizontalAlignment.Stretch,
                    FrameworkPropertyMetadataOptions.AffectsArrange));

        public HorizontalAlignment HorizontalRunningIconAlignment
        {
            get => (HorizontalAlignment)GetValue(HorizontalRunningIconAlignmentProperty);
            set => SetValue(HorizontalRunningIconAlignmentProperty, value);
        }

        public static readonly DependencyProperty VerticalRunningIconAlignmentProperty =
            DependencyProperty.Register(
                nameof(VerticalRunningIconAlignment), typeof(VerticalAlignment), typeof(UXProgressButton),
                new FrameworkPropertyMetadata(
                    VerticalAlignment.Stretch,
                    FrameworkPropertyMetadataOptions.AffectsArrange));

        public VerticalAlignment VerticalRunningIconAlignment
        {
            get => (VerticalAlignment)GetValue(VerticalRunningIconAlignmentProperty);
            set => SetValue(VerticalRunningIconAlignmentProperty, value);
        }

        /// <summary>
        /// Black by default, like the other phase foregrounds. The default brush object is shared
        /// across instances until a button sets its own.
        /// </summary>
        public static readonly DependencyProperty RunningForegroundProperty =
            DependencyProperty.Register(
                nameof(RunningForeground), typeof(Brush), typeof(UXProgressButton),
                new FrameworkPropertyMetadata(
                    new SolidColorBrush(Colors.Black)));

        public Brush RunningForeground
        {
            get => (Brush)GetValue(RunningForegroundProperty);
            set => SetValue(RunningForegroundProperty, value);
        }

        /// <summary>
        /// The Running and Paused phases each have a highlight brush alongside their background,
        /// while the Normal and Completed phases do not. It defaults to transparent, so nothing is
        /// visible until a brush is assigned.
        /// </summary>
        public static readonly DependencyProperty RunningHighlightBackgroundProperty =
            DependencyProperty.Register(
                nameof(RunningHighlightBackground), typeof(Brush), typeof(UXProgressButton),
                new FrameworkPropertyMetadata(
                    new SolidColorBrush(Colors.Transparent)));

        public Brush RunningHighlightBackground
        {
            get => (Brush)GetValue(RunningHighlightBackgroundProperty);
            set => SetValue(RunningHighlightBackgroundProperty, value);
        }

        /// <summary>
        /// The plain background for the Running phase, kept separate from
        /// RunningHighlightBackground so the template can paint the two with different brushes.
        /// </summary>
        public static readonly DependencyProperty RunningBackgroundProperty =
            DependencyProperty.Register(
                nameof(RunningBackground), typeof(Brush), typeof(UXProgressButton),
                new FrameworkPropertyMetadata(
                    new SolidColorBrush(Colors.Transparent)));

        public Brush RunningBackground
        {
            get => (Brush)GetValue(RunningBackgroundProperty);
            set => SetValue(RunningBackgroundProperty, value);
        }

        /// <summary>
        /// A double literal is required here for the same type-check reason as NormalFontSize.
        /// </summary>
        public static readonly DependencyProperty RunningFontSizeProperty =
            DependencyProperty.Register(
                nameof(RunningFontSize), typeof(double), typeof(UXProgressButton),
                new FrameworkPropertyMetadata(14.0));

        public double RunningFontSize
        {
            get => (double)GetValue(RunningFontSizeProperty);
            set => SetValue(RunningFontSizeProperty, value);
        }

        public static readonly DependencyProperty RunningFontFamilyProperty =
            DependencyProperty.Register(
                nameof(RunningFontFamily), typeof(FontFamily), typeof(UXProgressButton),
                new FrameworkPropertyMetadata(new FontFamily("Roboto")));
        public FontFamily RunningFontFamily
        {
            get => (FontFamily)GetValue(RunningFontFamilyProperty);
            set => SetValue(RunningFontFamilyProperty, value);
        }

        #endregion

        #region Paused Properties
       
        /// <summary>
        /// Mirrors NormalIcon for the Paused phase: a null default, full layout and render
        /// invalidation, and a callback that maintains HasPausedIcon.
        /// </summary>
        public static readonly DependencyProperty PausedIconProperty =
            DependencyProperty.Register(
                nameof(PausedIcon), typeof(Geometry), typeof(UXProgressButton), 
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender,
                    PausedIconChanged));
        public Geometry PausedIcon
        {
            get => (Geometry)GetValue(PausedIconProperty);
            set => SetValue(PausedIconProperty, value);
        }
        /// <summary>
        /// Keeps HasPausedIcon equal to PausedIcon != null after every effective change to the
        /// paused icon.
        /// </summary>
        private static void PausedIconChanged(DependencyObject instance, DependencyPropertyChangedEventArgs args)
        {
            UXProgressButton uxProgressButton = instance as UXProgressButton;
            if (uxProgressButton != null)
                uxProgressButton.HasPausedIcon = uxProgressButton.PausedIcon != null;
        }

        /// <summary>
        /// A derived flag for the Paused phase. It starts false and is updated only by
        /// PausedIconChanged.
        /// </summary>
        public static readonly DependencyProperty HasPausedIconProperty =
            DependencyProperty.Register(nameof(HasPausedIcon), typeof(bool), typeof(UXProgressButton),
                new FrameworkPropertyMetadata(false));
        public bool HasPausedIcon
        {
            get => (bool)GetValue(HasPausedIconProperty);
            private set => SetValue(HasPausedIconProperty, value);
        }

        /// <summary>
        /// Render-only invalidation with an IconLeft default, matching the other phase positions.
        /// </summary>
        public static readonly DependencyProperty PausedIconPositionProperty =
            DependencyProperty.Register(
                nameof(PausedIconPosition), typeof(IconPositionType), typeof(UXProgressButton),
                new FrameworkPropertyMetadata(
                    IconPositionType.IconLeft,
                    FrameworkPropertyMetadataOptions.AffectsRender));

        public IconPositionType PausedIconPosition
        {
            get => (IconPositionType)GetValue(PausedIconPositionProperty);
            set => SetValue(PausedIconPositionProperty, value);
        }

        public static readonly DependencyProperty HorizontalPausedIconAlignmentProperty =
            DependencyProperty.Register(
                nameof(HorizontalPausedIconAlignment), typeof(HorizontalAlignment), typeof(UXProgressButton),
                new FrameworkPropertyMetadata(
                    HorizontalAlignment.Stretch,
                    FrameworkPropertyMetadataOptions.AffectsArrange));

        public HorizontalAlignment HorizontalPausedIconAlignment
        {
            get => (HorizontalAlignment)GetValue(HorizontalPausedIconAlignmentProperty);
            set => SetValue(HorizontalPausedIconAlignmentProperty, value);
        }

        public static readonly DependencyProperty VerticalPausedIconAlignmentProperty =
            DependencyProperty.Register(
                nameof(VerticalPausedIconAlignment), typeof(VerticalAlignment), typeof(UXProgressButton),
                new FrameworkPropertyMetadata(
                    VerticalAlignment.Stretch,
                    FrameworkPropertyMetadataOptions.AffectsArrange));

        public VerticalAlignment VerticalPausedIconAlignment
        {
            get => (VerticalAlignment)GetValue(VerticalPausedIconAlignmentProperty);
            set => SetValue(VerticalPausedIconAlignmentProperty, value);
        }

        public static readonly DependencyProperty PausedForegroundProperty =
            DependencyProperty.Register(
                nameof(PausedForeground), typeof(Brush), typeof(UXProgressButton),
                new FrameworkPropertyMetadata(
                    new SolidColorBrush(Colors.Black)));

        public Brush PausedForeground
        {
            get => (Brush)GetValue(PausedForegroundProperty);
            set => SetValue(PausedForegroundProperty, value);
        }

        /// <summary>
        /// The Paused counterpart of RunningHighlightBackground, transparent by default and not
        /// tied to any layout option.
        /// </summary>
        public static readonly DependencyProperty PausedHighlightBackgroundProperty =
            DependencyProperty.Register(
                nameof(PausedHighlightBackground), typeof(Brush), typeof(UXProgressButton),
                new FrameworkPropertyMetadata(
                    new SolidColorBrush(Colors.Transparent)));

        public Brush PausedHighlightBackground
        {
            get => (Brush)GetValue(PausedHighlightBackgroundProperty);
            set => SetValue(PausedHighlightBackgroundProperty, value);
        }

        public static readonly DependencyProperty PausedBackgroundProperty =
            DependencyProperty.Register(
                nameof(PausedBackground), typeof(Brush), typeof(UXProgressButton),
                new FrameworkPropertyMetadata(
                    new SolidColorBrush(Colors.Transparent)));

        public Brush PausedBackground
        {
            get => (Brush)GetValue(PausedBackgroundProperty);
            set => SetValue(PausedBackgroundProperty, value);
        }

        /// <summary>
        /// Another double default written as 14.0, for the same reason as the other font sizes.
        /// </summary>
        public static readonly DependencyProperty PausedFontSizeProperty =
            DependencyProperty.Register(
                nameof(PausedFontSize), typeof(double), typeof(UXProgressButton),
                new FrameworkPropertyMetadata(14.0));

        public double PausedFontSize
        {
            get => (double)GetValue(PausedFontSizeProperty);
            set => SetValue(PausedFontSizeProperty, value);
        }

        public static readonly DependencyProperty PausedFontFamilyProperty =
            DependencyProperty.Register(
                nameof(PausedFontFamily), typeof(FontFamily), typeof(UXProgressButton),
                new FrameworkPropertyMetadata(new FontFamily("Roboto")));
        public FontFamily PausedFontFamily
        {
            get => (FontFamily)GetValue(PausedFontFamilyProperty);
            set => SetValue(PausedFontFamilyProperty, value);
        }

        #endregion

        #region Completed Properties

        /// <summary>
        /// Mirrors NormalIcon for the Completed phase. CompletedIconChanged keeps HasCompletedIcon
        /// in step with this value.
        /// </summary>
        public static readonly DependencyProperty CompletedIconProperty =
            DependencyProperty.Register(
                nameof(CompletedIcon), typeof(Geometry), typeof(UXProgressButton), 
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender,
                    CompletedIconChanged));
        public Geometry CompletedIcon
        {
            get => (Geometry)GetValue(CompletedIconProperty);
            set => SetValue(CompletedIconProperty, value);
        }
        /// <summary>
        /// Keeps HasCompletedIcon equal to CompletedIcon != null. As with the other icons, the flag
        /// changes only when the icon's effective value changes.
        /// </summary>
        private static void CompletedIconChanged(DependencyObject instance, DependencyPropertyChangedEventArgs args)
        {
            UXProgressButton uxProgressButton = instance as UXProgressButton;
            if (uxProgressButton != null)
                uxProgressButton.HasCompletedIcon = uxProgressButton.CompletedIcon != null;
        }

        /// <summary>
        /// A derived flag for the Completed phase. It starts false and is updated only by
        /// CompletedIconChanged.
        /// </summary>
        public static readonly DependencyProperty HasCompletedIconProperty =
            DependencyProperty.Register(nameof(HasCompletedIcon), typeof(bool), typeof(UXProgressButton),
                new FrameworkPropertyMetadata(false));
        public bool HasCompletedIcon
        {
            get => (bool)GetValue(HasCompletedIconProperty);
            private set => SetValue(HasCompletedIconProperty, value);
        }

        public static readonly DependencyProperty CompletedIconPositionProperty =
            DependencyProperty.Register(
                nameof(CompletedIconPosition), typeof(IconPositionType), typeof(UXProgressButton),
                new FrameworkPropertyMetadata(
                    IconPositionType.IconLeft,
                    FrameworkPropertyMetadataOptions.AffectsRender));

        public IconPositionType CompletedIconPosition
        {
            get => (IconPositionType)GetValue(CompletedIconPositionProperty);
            set => SetValue(CompletedIconPositionProperty, value);
        }

        public static readonly DependencyProperty HorizontalCompletedIconAlignmentProperty =
            DependencyProperty.Register(
                nameof(HorizontalCompletedIconAlignment), typeof(HorizontalAlignment), typeof(UXProgressButton),
                new FrameworkPropertyMetadata(
                    HorizontalAlignment.Stretch,
                    FrameworkPropertyMetadataOptions.AffectsArrange));

        public HorizontalAlignment HorizontalCompletedIconAlignment
        {
            get => (HorizontalAlignment)GetValue(HorizontalCompletedIconAlignmentProperty);
            set => SetValue(HorizontalCompletedIconAlignmentProperty, value);
        }

        public static readonly DependencyProperty VerticalCompletedIconAlignmentProperty =
            DependencyProperty.Register(
                nameof(VerticalCompletedIconAlignment), typeof(VerticalAlignment), typeof(UXProgressButton),
                new FrameworkPropertyMetadata(
                    VerticalAlignment.Stretch,
                    FrameworkPropertyMetadataOptions.AffectsArrange));

        public VerticalAlignment VerticalCompletedIconAlignment
        {
            get => (VerticalAlignment)GetValue(VerticalCompletedIconAlignmentProperty);
            set => SetValue(VerticalCompletedIconAlignmentProperty, value);
        }

        public static readonly DependencyProperty CompletedForegroundProperty =
            DependencyProperty.Register(
                nameof(CompletedForeground), typeof(Brush), typeof(UXProgressButton),
                new FrameworkPropertyMetadata(
                    new SolidColorBrush(Colors.Black)));

        public Brush CompletedForeground
        {
            get => (Brush)GetValue(CompletedForegroundProperty);
            set => SetValue(CompletedForegroundProperty, value);
        }

        /// <summary>
        /// The Completed phase has only this background and no separate highlight brush, unlike the
        /// Running and Paused phases.
        /// </summary>
        public static readonly DependencyProperty CompletedBackgroundProperty =
            DependencyProperty.Register(
                nameof(CompletedBackground), typeof(Brush), typeof(UXProgressButton),
                new FrameworkPropertyMetadata(
                    new SolidColorBrush(Colors.Transparent)));

        public Brush CompletedBackground
        {
            get => (Brush)GetValue(CompletedBackgroundProperty);
            set => SetValue(CompletedBackgroundProperty, value);
        }

        /// <summary>
        /// The 14.0 double default matches the other three phases, so every phase shows the same
        /// text size until one is changed.
        /// </summary>
        public static readonly DependencyProperty CompletedFontSizeProperty =
            DependencyProperty.Register(
                nameof(CompletedFontSize), typeof(double), typeof(UXProgressButton),
                new FrameworkPropertyMetadata(14.0));

        public double CompletedFontSize
        {
            get => (double)GetValue(CompletedFontSizeProperty);
            set => SetValue(CompletedFontSizeProperty, value);
        }

        public static readonly DependencyProperty CompletedFontFamilyProperty =
            DependencyProperty.Register(
                nameof(CompletedFontFamily), typeof(FontFamily), typeof(UXProgressButton),
                new FrameworkPropertyMetadata(new FontFamily("Roboto")));
        public FontFamily CompletedFontFamily
        {
            get => (FontFamily)GetValue(CompletedFontFamilyProperty);
            set => SetValue(CompletedFontFamilyProperty, value);
        }

        /// <summary>
        /// Registered with plain PropertyMetadata rather than FrameworkPropertyMetadata, so it
        /// carries no layout flags, and changing it triggers no measure, arrange or render by
        /// itself. Installer is the value used when markup chooses no other.
        /// </summary>
        public static readonly DependencyProperty ProgressButtonTypeProperty =
            DependencyProperty.Register(
                nameof(ProgressButtonType), typeof(UXProgressButtonType), typeof(UXProgressButton),
                new PropertyMetadata(UXProgressButtonType.Installer)); 
        public UXProgressButtonType ProgressButtonType
        {
            get => (UXProgressButtonType)GetValue(ProgressButtonTypeProperty);
            set => SetValue(ProgressButtonTypeProperty, value);
        }
        #endregion
    }
}
