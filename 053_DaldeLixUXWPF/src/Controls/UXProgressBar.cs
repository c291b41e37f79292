#if !BEHAVIORS

using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Media;
using DaldeLix.UX.WPF.ResourceManager;

namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// The UXProgressBar control is used to show both the updates to the current progress and the current progress itself. It
    /// will display user determined modifiable text for each of them. The progress bar supports maximum and minimum values,
    /// indeterminate and determinate states, and a customized horizontal and linear progress texts that will represent different
    /// functionalities. 'ForegroundContrast' property will not work when 'Visibility' of 'HeaderText' or 'ProgressText' is false.
    /// </summary>
    /// <example>
    /// <code>
    /// <![CDATA[
    /// <controls:UXProgressBar HeaderText="Download Progress..." 
    ///                         ProgressText="{Binding Progress, StringFormat='\{0\}%'}"
    ///                         InlineText="{Binding Progress, StringFormat='\{0\}%'}" 
    ///                         ProgressColor="Blue"              
    ///                         Value="{Binding Progress}" IsIndeterminate="True" IsAnimated="True" ProgressHeight='6'/>
    /// ]]>
    /// </code>
    /// </example>
    public partial class UXProgressBar : UserControl
    {
        // Default values for the controls properties
        private const double DefaultProgressHeightRequest = 6;
        private const bool DefaultIsProgressTextVisible = false;
        private const bool DefaultIsInlineProgressTextVisible = false;
        private const bool DefaultIsHeaderTextVisible = false;
        private const double DefaultHeaderFontSize = 12;
        private const double DefaultPercentageFontSize = 12;
        private const double DefaultMinimumValue = 0;
        private const double DefaultMaximumValue = 100;

        private static readonly Brush DefaultProgressColor = new SolidColorBrush(Colors.Blue);
        private static readonly Brush DefaultProgressBackgroundColor = new SolidColorBrush(Colors.Gray);
        private static readonly UXProgressBarType DefaultProgressBarType = UXProgressBarType.Default;
        private static readonly FontFamily DefaultFontFamily = new("Roboto");
        private static readonly Brush DefaultHeaderFontColor = new SolidColorBrush(Colors.Black);
        private static readonly Brush DefaultPercentageFontColor = new SolidColorBrush(Colors.Black);
        private static readonly Brush DefaultInlineFontColor = new SolidColorBrush(Colors.Black);

        // Dependency Properties
        public static readonly DependencyProperty HeaderTextProperty = DependencyProperty.Register(
            nameof(HeaderText),
            typeof(string),
            typeof(UXProgressBar));

        public static readonly DependencyProperty ProgressTextProperty = DependencyProperty.Register(
            nameof(ProgressText),
            typeof(string),
            typeof(UXProgressBar),
            new PropertyMetadata(ConvertProgressValueToPercentageString(0)));

        public static readonly DependencyProperty InlineTextProperty = DependencyProperty.Register(
            nameof(InlineText),
            typeof(string),
            typeof(UXProgressBar));

        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            nameof(Value),
            typeof(double),
            typeof(UXProgressBar),
            new PropertyMetadata(0.0));

        public static readonly DependencyProperty IsProgressTextVisibleProperty = DependencyProperty.Register(
            nameof(IsProgressTextVisible),
            typeof(bool),
            typeof(UXProgressBar),
            new PropertyMetadata(DefaultIsProgressTextVisible));

        public static readonly DependencyProperty IsInlineProgressTextVisibleProperty = DependencyProperty.Register(
            nameof(IsInlineProgressTextVisible),
            typeof(bool),
            typeof(UXProgressBar),
            new PropertyMetadata(DefaultIsInlineProgressTextVisible));

        public static readonly DependencyProperty IsHeaderTextVisibleVisibleProperty =
            DependencyProperty.Register(
                nameof(IsHeaderTextVisible),
                typeof(bool),
                typeof(UXProgressBar),
                new PropertyMetadata(DefaultIsHeaderTextVisible));

        public static readonly DependencyProperty ProgressColorProperty = DependencyProperty.Register(
            nameof(ProgressColor),
            typeof(Brush),
            typeof(UXProgressBar),
            new PropertyMetadata(DefaultProgressColor));

        public static readonly DependencyProperty ProgressBackgroundColorProperty = DependencyProperty.Register(
            nameof(ProgressBackgroundColor),
            typeof(Brush),
            typeof(UXProgressBar),
            new PropertyMetadata(DefaultProgressBackgroundColor));

        public static readonly DependencyProperty ProgressHeightProperty = DependencyProperty.Register(
            nameof(ProgressHeight),
            typeof(double),
            typeof(UXProgressBar),
            new PropertyMetadata(DefaultProgressHeightRequest));

        public static readonly DependencyProperty ProgressBarTypeProperty = DependencyProperty.Register(
            nameof(ProgressBarType),
            typeof(UXProgressBarType),
            typeof(UXProgressBar),
            new PropertyMetadata(DefaultProgressBarType));

        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
            nameof(Minimum),
            typeof(double),
            typeof(UXProgressBar),
            new PropertyMetadata(DefaultMinimumValue));

        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
            nameof(Maximum),
            typeof(double),
            typeof(UXProgressBar),
            new PropertyMetadata(DefaultMaximumValue));

        public static readonly DependencyProperty IsIndeterminateProperty = DependencyProperty.Register(
            nameof(IsIndeterminate),
            typeof(bool),
            typeof(UXProgressBar),
            new PropertyMetadata(false));

        public static readonly DependencyProperty IsAnimatedProperty = DependencyProperty.Register(
            nameof(IsAnimated),
            typeof(bool),
            typeof(UXProgressBar),
            new PropertyMetadata(false));

        public static readonly DependencyProperty ProgressBarTemplateProperty = DependencyProperty.Register(
            nameof(ProgressBarTemplate),
            typeof(ControlTemplate),
            typeof(UXProgressBar));

        public static readonly DependencyProperty HeaderFontFamilyProperty = DependencyProperty.Register(
            nameof(HeaderFontFamily),
            typeof(FontFamily),
            typeof(UXProgressBar),
            new FrameworkPropertyMetadata(DefaultFontFamily));

        public static readonly DependencyProperty PercentageFontFamilyProperty = DependencyProperty.Register(
            nameof(PercentageFontFamily),
            typeof(FontFamily),
            typeof(UXProgressBar),
            new FrameworkPropertyMetadata(DefaultFontFamily));

        public static readonly DependencyProperty InlineFontFamilyProperty = DependencyProperty.Register(
            nameof(InlineFontFamily),
            typeof(FontFamily),
            typeof(UXProgressBar),
            new FrameworkPropertyMetadata(new FontFamily("Roboto")));

        public static readonly DependencyProperty HeaderFontSizeProperty = DependencyProperty.Register(
            nameof(HeaderFontSize),
            typeof(double),
            typeof(UXProgressBar),
            new PropertyMetadata(DefaultHeaderFontSize));

        public static readonly DependencyProperty PercentageFontSizeProperty = DependencyProperty.Register(
            nameof(PercentageFontSize),
            typeof(double),
            typeof(UXProgressBar),
            new PropertyMetadata(DefaultPercentageFontSize));

        public static readonly DependencyProperty HeaderFontColorProperty = DependencyProperty.Register(
            nameof(HeaderFontColor),
            typeof(Brush),
            typeof(UXProgressBar),
            new PropertyMetadata(DefaultHeaderFontColor));

        public static readonly DependencyProperty PercentageFontColorProperty = DependencyProperty.Register(
            nameof(PercentageFontColor),
            typeof(Brush),
            typeof(UXProgressBar),
            new PropertyMetadata(DefaultPercentageFontColor));

        public static readonly DependencyProperty InlineFontColorProperty = DependencyProperty.Register(
            nameof(InlineFontColor),
            typeof(Brush),
            typeof(UXProgressBar),
            new PropertyMetadata(DefaultInlineFontColor));

        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register(
            nameof(CornerRadius),
            typeof(int),
            typeof(UXProgressBar),
            new PropertyMetadata(4));

        public static readonly DependencyProperty ForegroundContrastProperty = DependencyProperty.Register(
            nameof(ForegroundContrast),
            typeof(Brush),
            typeof(UXProgressBar),
            new PropertyMetadata((new SolidColorBrush(Colors.White))));



        /// <summary>
        /// The UXProgressBar control is used to show both the updates to the current progress and the current progress itself.
        /// </summary>
        public UXProgressBar()
        {
            this.InitializeComponent();
        }

        /// <summary>
        ///  A dependency property to set the text for the progress bar header.
        /// </summary>
        public string HeaderText
        {
            get => (string)this.GetValue(HeaderTextProperty);
            set => this.SetValue(HeaderTextProperty, value);
        }

        /// <summary>
        /// Gets or sets the progress bar label.
        /// </summary>
        public string ProgressText
        {
            get => (string)this.GetValue(ProgressTextProperty);
            set => this.SetValue(ProgressTextProperty, value);
        }

        /// <summary>
        /// Gets or sets the update text label.
        /// </summary>
        public string InlineText
        {
            get => (string)this.GetValue(InlineTextProperty);
            set => this.SetValue(InlineTextProperty, value);
        }

        /// <summary>
        /// Gets or sets the current value of the progress bar.
        /// </summary>
        public double Value
        {
            get => (double)this.GetValue(ValueProperty);
            set => this.SetValue(ValueProperty, value);
        }

        /// <summary>
        /// Gets or sets the visibility of the progress label.
        /// </summary>
        public bool IsProgressTextVisible
        {
            get => (bool)this.GetValue(IsProgressTextVisibleProperty);
            set => this.SetValue(IsProgressTextVisibleProperty, value);
        }

        /// <summary>
        /// Gets or sets the visibility of the update label.
        /// </summary>
        public bool IsInlineProgressTextVisible
        {
            get => (bool)this.GetValue(IsInlineProgressTextVisibleProperty);
            set => this.SetValue(IsInlineProgressTextVisibleProperty, value);
        }

        /// <summary>
        /// Gets or sets the visibility of the progress bar header.
        /// </summary>
        public bool IsHeaderTextVisible
        {
            get => (bool)this.GetValue(IsHeaderTextVisibleVisibleProperty);
            set => this.SetValue(IsHeaderTextVisibleVisibleProperty, value);
        }

        /// <summary>
        /// Gets or sets the color of the progress bar.
        /// </summary>
        public Brush ProgressColor
        {
            get => (Brush)this.GetValue(ProgressColorProperty);
            set => this.SetValue(ProgressColorProperty, value);
        }

        /// <summary>
        /// Gets or sets the color of the background progress bar.
        /// </summary>
        public Brush ProgressBackgroundColor
        {
            get => (Brush)this.GetValue(ProgressBackgroundColorProperty);
            set => this.SetValue(ProgressBackgroundColorProperty, value);
        }

        /// <summary>
        /// Gets or sets the height of the progress bar.
        /// </summary>
        public double ProgressHeight
        {
            get => (double)this.GetValue(ProgressHeightProperty);
            set => this.SetValue(ProgressHeightProperty, value);
        }

        /// <summary>
        /// Gets or sets the progress bar type.
        /// </summary>
        public UXProgressBarType ProgressBarType
        {
            get => (UXProgressBarType)this.GetValue(ProgressBarTypeProperty);
            set => this.SetValue(ProgressBarTypeProperty, value);
        }

        /// <summary>
        /// Converts the value to Percentage string.
        /// </summary>
        /// <param name="progressValue">The inputted value.</param>
        /// <returns>The progressValue with a percentage symbol.</returns>
        private static string ConvertProgressValueToPercentageString(double progressValue) => progressValue + "%";

        /// <summary>
        /// Gets or sets the minimum value of the progress bar.
        /// </summary>
        public double Minimum
        {
            get => (double)this.GetValue(MinimumProperty);
            set => this.SetValue(MinimumProperty, value);
        }

        /// <summary>
        /// Gets or sets the maximum value of the progress bar.
        /// </summary>
        public double Maximum
        {
            get => (double)this.GetValue(MaximumProperty);
            set => this.SetValue(MaximumProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the progress bar is indeterminate.
        /// </summary>
        public bool IsIndeterminate
        {
            get => (bool)this.GetValue(IsIndeterminateProperty);
            set => this.SetValue(IsIndeterminateProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the progress bar is animated.
        /// </summary>
        public bool IsAnimated
        {
            get => (bool)this.GetValue(IsAnimatedProperty);
            set => this.SetValue(IsAnimatedProperty, value);
        }

        /// <summary>
        /// Gets or sets the progress bar template.
        /// </summary>
        public ControlTemplate ProgressBarTemplate
        {
            get => (ControlTemplate)this.GetValue(ProgressBarTemplateProperty);
            set => this.SetValue(ProgressBarTemplateProperty, value);
        }

        /// <summary>
        /// Sets the font family for the 'HeaderText' property.
        /// </summary>
        public FontFamily HeaderFontFamily
        {
            get => (FontFamily)this.GetValue(HeaderFontFamilyProperty);
            set => this.SetValue(HeaderFontFamilyProperty, value);
        }

        /// <summary>
        /// Sets the font family for the 'ProgressText' property.
        /// </summary>
        public FontFamily PercentageFontFamily
        {
            get => (FontFamily)this.GetValue(PercentageFontFamilyProperty);
            set => this.SetValue(PercentageFontFamilyProperty, value);
        }

        /// <summary>
        /// Sets the font family for the 'InlineText' property.
        /// </summary>
        public FontFamily InlineFontFamily
        {
            get => (FontFamily)this.GetValue(InlineFontFamilyProperty);
            set => this.SetValue(InlineFontFamilyProperty, value);
        }

        /// <summary>
        /// Gets and sets the font size for the 'HeaderText' property.
        /// </summary>
        public double HeaderFontSize
        {
            get => (double)this.GetValue(HeaderFontSizeProperty);
            set => this.SetValue(HeaderFontSizeProperty, value);
        }

        /// <summary>
        /// Gets and sets the font size for the 'ProgressText' property.
        /// </summary>
        public double PercentageFontSize
        {
            get => (double)this.GetValue(PercentageFontSizeProperty);
            set => this.SetValue(PercentageFontSizeProperty, value);
        }

        /// <summary>
        /// Gets and sets the font color for the 'HeaderText' property.
        /// </summary>
        public Brush HeaderFontColor
        {
            get => (Brush)this.GetValue(HeaderFontColorProperty);
            set => this.SetValue(HeaderFontColorProperty, value);
        }

        /// <summary>
        /// Gets and sets the font color for the 'ProgressText' property.
        /// </summary>
        public Brush PercentageFontColor
        {
            get => (Brush)this.GetValue(PercentageFontColorProperty);
            set => this.SetValue(PercentageFontColorProperty, value);
        }

        /// <summary>
        /// Gets and sets the font color for the 'InlineText' property.
        /// </summary>
        public Brush InlineFontColor
        {
            get => (Brush)this.GetValue(InlineFontColorProperty);
            set => this.SetValue(InlineFontColorProperty, value);
        }

        /// <summary>
        /// Gets or sets the corner radius of the ProgressBar.
        /// </summary>
        public int CornerRadius
        {
            get => (int)this.GetValue(CornerRadiusProperty);
            set => this.SetValue(CornerRadiusProperty, value);
        }

        /// <summary>
        /// Gets or sets the Foreground Brush of the Number Progress Text .
        /// </summary>
        public Brush ForegroundContrast
        {
            get => (Brush)this.GetValue(ForegroundContrastProperty);
            set => this.SetValue(ForegroundContrastProperty, value);
        }

        /// <summary>
        /// Creates AutomationPeer.
        /// </summary>
        /// <returns>Returns a new UXProgressBarAutomationPeer.</returns>
        protected override AutomationPeer OnCreateAutomationPeer() => new UXProgressBarAutomationPeer(this);


    }
}

#endif
