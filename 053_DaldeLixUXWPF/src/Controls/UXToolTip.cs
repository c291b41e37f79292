namespace DaldeLix.UX.WPF.Controls
{
    // Namespace References
    using System.Windows;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media;

    /// <summary>
    ///     Extended tool tip that supports additional types of tool tips and provides some settings for
    ///     customization.
    /// </summary>
    [TemplatePart(Name = "PART_Top_Tail", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_Bottom_Tail", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_Left_Tail", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_Right_Tail", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_Body", Type = typeof(FrameworkElement))]
    public class UXToolTip : System.Windows.Controls.ToolTip
    {
        /// <summary>
        ///     Top tail part of the tooltip.
        /// </summary>
        private FrameworkElement _topTail;

        /// <summary>
        ///     Bottom tail part of the tooltip.
        /// </summary>
        private FrameworkElement _bottomTail;

        /// <summary>
        ///     Left tail part of the tooltip.
        /// </summary>
        private FrameworkElement _leftTail;

        /// <summary>
        ///     Right tail part of the tooltip.
        /// </summary>
        private FrameworkElement _rightTail;

        /// <summary>
        ///     Main body part of the tooltip.
        /// </summary>
        private FrameworkElement _body;

        /// <summary>
        /// Origin point.
        /// </summary>
        private static readonly Point Origin = new Point(0.0, 0.0);

        /// <summary>
        ///     <see cref="DependencyProperty"/> for <see cref="UXToolTip"/> type.
        /// </summary>
        public static readonly DependencyProperty ToolTipTypeProperty = DependencyProperty.Register(nameof(ToolTipType), typeof(UXToolTipType), typeof(UXToolTip), new FrameworkPropertyMetadata(UXToolTipType.Standard));

        /// <summary>
        ///     <see cref="DependencyProperty"/> for <see cref="Title"/> type.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(nameof(Title), typeof(string), typeof(UXToolTip), new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        ///     <see cref="DependencyProperty"/> for <see cref="TitleBrush"/> type.
        /// </summary>
        public static readonly DependencyProperty TitleBrushProperty = DependencyProperty.Register(nameof(TitleBrush), typeof(Brush), typeof(UXToolTip), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        ///     <see cref="DependencyProperty"/> for <see cref="HorizontalTailOffset"/> type.
        /// </summary>
        public static readonly DependencyProperty HorizontalTailOffsetProperty = DependencyProperty.Register(nameof(HorizontalTailOffset), typeof(double), typeof(UXToolTip), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        ///     <see cref="DependencyProperty"/> for <see cref="VerticalTailOffset"/> type.
        /// </summary>
        public static readonly DependencyProperty VerticalTailOffsetProperty = DependencyProperty.Register(nameof(VerticalTailOffset), typeof(double), typeof(UXToolTip), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        /// Tool Tip Tail Visible Dependency Property
        /// </summary>
        public static readonly DependencyProperty ToolTipTailVisibleProperty = DependencyProperty.Register(nameof(ToolTipTailVisible), typeof(Visibility), typeof(UXToolTip), new PropertyMetadata(Visibility.Collapsed, OnPropertyChanged));

        /// <summary>
        /// Top Tool Tip Tail Visible Dependency Property
        /// </summary>
        internal static readonly DependencyProperty TopToolTipTailVisibleProperty = DependencyProperty.Register(nameof(TopToolTipTailVisible), typeof(Visibility), typeof(UXToolTip), new PropertyMetadata(Visibility.Collapsed));

        /// <summary>
        /// Bottom Tool Tip Tail Visible Dependency Property
        /// </summary>
        internal static readonly DependencyProperty BottomToolTipTailVisibleProperty = DependencyProperty.Register(nameof(BottomToolTipTailVisible), typeof(Visibility), typeof(UXToolTip), new PropertyMetadata(Visibility.Collapsed));

        /// <summary>
        /// Left Tool Tip Tail Visible Dependency Property
        /// </summary>
        internal static readonly DependencyProperty LeftToolTipTailVisibleProperty = DependencyProperty.Register(nameof(LeftToolTipTailVisible), typeof(Visibility), typeof(UXToolTip), new PropertyMetadata(Visibility.Collapsed));

        /// <summary>
        /// Right Tool Tip Tail Visible Dependency Property
        /// </summary>
        internal static readonly DependencyProperty RightToolTipTailVisibleProperty = DependencyProperty.Register(nameof(RightToolTipTailVisible), typeof(Visibility), typeof(UXToolTip), new PropertyMetadata(Visibility.Collapsed));

        /// <summary>
        ///     Initializes the <see cref="UXToolTip"/> class.
        /// </summary>
        static UXToolTip()
        {
            // Override the default style of the UXToolTip control
            // to point at the one defined in our themes
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(UXToolTip), new FrameworkPropertyMetadata(typeof(UXToolTip)));
        }

        /// <summary>
        /// Gets or sets a value indicating whether to have class <see cref="UXToolTip"/> support iris standard style tooltip type or information style tooltip type.
        /// By default, the tool tip is Standard type which has white background and dark gray border.
        /// </summary>
        /// <value>
        /// Standard type has white background and dark gray border.
        /// Informational type has special background and border colors and a 16x16 information icon image at the left.
        /// </value>
        public UXToolTipType ToolTipType
        {
            get
            {
                return (UXToolTipType)GetValue(ToolTipTypeProperty);
            }

            set
            {
                SetValue(ToolTipTypeProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets the title of tooltip when informational type is chose.
        /// </summary>
        public string Title
        {
            get
            {
                return (string)GetValue(TitleProperty);
            }

            set
            {
                SetValue(TitleProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets the title brush of tooltip when informational type is chose.
        /// </summary>
        public Brush TitleBrush
        {
            get
            {
                return (Brush)GetValue(TitleBrushProperty);
            }

            set
            {
                SetValue(TitleBrushProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets the horizontal offset of the tooltip's tail when the tooltip is shown outside the bounds and the tail
        ///     needs to be moved to be located correctly (shown from left, right, up or bottom.)
        /// </summary>
        public double HorizontalTailOffset
        {
            get
            {
                return (double)GetValue(HorizontalTailOffsetProperty);
            }

            set
            {
                SetValue(HorizontalTailOffsetProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets the vertical offset of the tooltip's tail when the tooltip is shown outside the bounds and the tail
        ///     needs to be moved to be located correctly (shown from left, right, up or bottom.)
        /// </summary>
        public double VerticalTailOffset
        {
            get
            {
                return (double)GetValue(VerticalTailOffsetProperty);
            }

            set
            {
                SetValue(VerticalTailOffsetProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of Tool Tip Tail Visible
        /// </summary>
        public Visibility ToolTipTailVisible
        {
            get
            {
                return (Visibility)GetValue(ToolTipTailVisibleProperty);
            }

            set
            {
                SetValue(ToolTipTailVisibleProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of Top Tool Tip Tail Visible
        /// </summary>
        internal Visibility TopToolTipTailVisible
        {
            get
            {
                return (Visibility)GetValue(TopToolTipTailVisibleProperty);
            }

            set
            {
                SetValue(TopToolTipTailVisibleProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of Bottom Tool Tip Tail Visible
        /// </summary>
        internal Visibility BottomToolTipTailVisible
        {
            get
            {
                return (Visibility)GetValue(BottomToolTipTailVisibleProperty);
            }

            set
            {
                SetValue(BottomToolTipTailVisibleProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of Left Tool Tip Tail Visible
        /// </summary>
        internal Visibility LeftToolTipTailVisible
        {
            get
            {
                return (Visibility)GetValue(LeftToolTipTailVisibleProperty);
            }

            set
            {
                SetValue(LeftToolTipTailVisibleProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of Right Tool Tip Tail Visible
        /// </summary>
        internal Visibility RightToolTipTailVisible
        {
            get
            {
                return (Visibility)GetValue(RightToolTipTailVisibleProperty);
            }

            set
            {
                SetValue(RightToolTipTailVisibleProperty, value);
            }
        }

        /// <summary>
        /// Method to handle Property Change event and update properties internally
        /// </summary>
        /// <param name="depObj">DependentObject</param>
        /// <param name="e">DependencyPropertyChangedEventArgs</param>
        private static void OnPropertyChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            // The cast below assumes the property is registered only on UXToolTip.
            if (depObj is null)
            {
                return;
            }

            var toolTip = (UXToolTip)depObj;
            // Any change to ToolTipTailVisible resets all four tails to Collapsed.
            // UpdateTailOnOpened then shows one of them again the next time the tooltip opens.
            toolTip.TopToolTipTailVisible = toolTip.BottomToolTipTailVisible = toolTip.LeftToolTipTailVisible = toolTip.RightToolTipTailVisible = Visibility.Collapsed;
        }

        /// <summary>
        ///     This function update the ToolTip tail on the UXToolTip opening based on the Placement.
        /// </summary>
        private void UpdateTailOnOpened()
        {
            // Both the placement target and the template body must exist. Otherwise no tail is
            // moved and all tails keep their previous visibility.
            if (PlacementTarget is not null && _body is not null)
            {
                // User defined point relative to PlacementTarget element.
                // Calculate relative position in the ToolTip coordinate space.
                var point = PlacementTarget.TranslatePoint(Origin, this);
                // Holds only the Collapsed value from the chained assignments and is never read.
                Visibility invisible;

                // ToolTip is shown on left or right side.
                if (this.Placement == PlacementMode.Right || this.Placement == PlacementMode.Left)
                {
                    // If the template lacks a side tail, Left and Right placements fall through to
                    // the top and bottom tail logic below.
                    if (_leftTail is not null && _rightTail is not null)
                    {
                        // Hide Bottom & Top tails.
                        this.BottomToolTipTailVisible = this.TopToolTipTailVisible = (invisible = Visibility.Collapsed);

                        // Check if reference element is located at left side from ToolTip. 
                        if (point.X < 0.0)
                        {
                            // Show Left Tail.
                            this.RightToolTipTailVisible = Visibility.Collapsed;
                            this.LeftToolTipTailVisible = Visibility.Visible;

                            // Move left Tail up or down in case when there is not enough space and align node with placement element
                            var adjY = 0.0;
                            // Keeps the tail inside the body. With a body 40 high, a tail 10 high
                            // and an offset of 35, 35 + 10 > 40, so the tail is pinned at 30.
                            if ((this.VerticalTailOffset + _leftTail.ActualHeight) > _body.ActualHeight)
                            {
                                adjY = _body.ActualHeight - _leftTail.ActualHeight;
                            }
                            else
                            {
                                adjY = this.VerticalTailOffset;
                            }

                            // A tail taller than the body would give a negative shift, so the
                            // shift is clamped to the top edge.
                            if (adjY < 0.0)
                            {
                                adjY = 0;
                            }

                            _leftTail.RenderTransform = new TranslateTransform(0.0, adjY);
                        }
                        else
                        {
                            // Show Right Tail.
                            this.LeftToolTipTailVisible = Visibility.Collapsed;
                            this.RightToolTipTailVisible = Visibility.Visible;

                            // Move right Tail up or down in case when there is not enough space and align node with placement element
                            var adjY = 0.0;
                            // Same clamp as the left tail: the offset is kept only while the tail
                            // stays within the body height.
                            if ((this.VerticalTailOffset + _rightTail.ActualHeight) > _body.ActualHeight)
                            {
                                adjY = _body.ActualHeight - _rightTail.ActualHeight;
                            }
                            else
                            {
                                adjY = this.VerticalTailOffset;
                            }

                            if (adjY < 0.0)
                            {
                                adjY = 0;
                            }

                            _rightTail.RenderTransform = new TranslateTransform(0.0, adjY);
                        }

                        // Returning here skips the top and bottom handling once a side tail has
                        // been placed.
                        return;
                    }
                }

                // Check if template contains tails.
                if (_topTail is not null && _bottomTail is not null)
                {
                    // Hide Left & Right tails.
                    this.RightToolTipTailVisible = this.LeftToolTipTailVisible = (invisible = Visibility.Collapsed);

                    // Check if reference element is located on top from ToolTip.
                    if (point.Y < 0.0)
                    {
                        // Show Top Tail.
                        this.BottomToolTipTailVisible = Visibility.Collapsed;
                        this.TopToolTipTailVisible = Visibility.Visible;

                        // Move top Tail left or right in case when there is not enough space and align node with placement element.
                        var adjX = 0.0;
                        // MenuDropAlignment is true when menus open right-aligned (right-handed
                        // mode). In that case the tail is measured from the other side.
                        if (SystemParameters.MenuDropAlignment)
                        {
                            // The offset is used only when it exceeds the tail width. Otherwise
                            // the tail is pushed to the far edge, body width minus tail width.
                            if ((_topTail.ActualWidth - this.HorizontalTailOffset) < 0.0)
                            {
                                adjX = this.HorizontalTailOffset;
                            }
                            else
                            {
                                adjX = _body.ActualWidth - _topTail.ActualWidth;
                            }
                        }
                        else
                        {
                            // Left-aligned case. With a body 100 wide, a tail 12 wide and an
                            // offset of 95, 95 + 12 > 100, so the tail sits at 88.
                            if ((this.HorizontalTailOffset + _topTail.ActualWidth) > _body.ActualWidth)
                            {
                                adjX = _body.ActualWidth - _topTail.ActualWidth;
                            }
                            else
                            {
                                adjX = this.HorizontalTailOffset;
                            }
                        }

                        // Clamps to the left edge when the tail is wider than the body.
                        if (adjX < 0.0)
                        {
                            adjX = 0;
                        }

                        _topTail.RenderTransform = new TranslateTransform(adjX, 0.0);
                    }
                    else
                    {
                        // Show Bottom Tail.
                        this.TopToolTipTailVisible = Visibility.Collapsed;
                        this.BottomToolTipTailVisible = Visibility.Visible;

                        // Move bottom Tail left or right in case when there is not enough space and align node with placement element.
                        var adjX = 0.0;
                        // Mirrors the top-tail alignment rules for the bottom tail.
                        if (SystemParameters.MenuDropAlignment)
                        {
                            if ((_bottomTail.ActualWidth - this.HorizontalTailOffset) < 0.0)
                            {
                                adjX = this.HorizontalTailOffset;
                            }
                            else
                            {
                                adjX = _body.ActualWidth - _bottomTail.ActualWidth;
                            }
                        }
                        else
                        {
                            if ((this.HorizontalTailOffset + _bottomTail.ActualWidth) > _body.ActualWidth)
                            {
                                adjX = _body.ActualWidth - _bottomTail.ActualWidth;
                            }
                            else
                            {
                                adjX = this.HorizontalTailOffset;
                            }
                        }

                        if (adjX < 0.0)
                        {
                            adjX = 0.0;
                        }

                        _bottomTail.RenderTransform = new TranslateTransform(adjX, 0.0);
                    }
                }
            }
        }

        /// <summary>
        ///     Handle the template is applied into <see cref="UXToolTip"/> by default to get the tails
        ///     to update later for the ToolTip UI.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Missing parts become null rather than throwing; the tail update checks for null
            // before using them.
            this._body = this.Template.FindName(@"PART_Body", this) as FrameworkElement;
            this._topTail = this.Template.FindName(@"PART_Top_Tail", this) as FrameworkElement;
            this._bottomTail = this.Template.FindName(@"PART_Bottom_Tail", this) as FrameworkElement;
            this._leftTail = this.Template.FindName(@"PART_Left_Tail", this) as FrameworkElement;
            this._rightTail = this.Template.FindName(@"PART_Right_Tail", this) as FrameworkElement;
        }

        /// <summary>
        ///     Handle the tooltip is opened to update the tail position based on the ToolTip placement.
        /// </summary>
        /// <param name="e">RoutedEventArgs</param>
        protected override void OnOpened(RoutedEventArgs e)
        {
            base.OnOpened(e);
            // Update tail only when it's visible.
            if (this.ToolTipTailVisible == Visibility.Visible)
            {
                this.UpdateTailOnOpened();
            }
        }
    }
}
