/*
 * Shows a modal WPF message box built on UXWindow, with a heading, a message, an image and up to
 * four buttons whose captions come from static overrides, application resources or built-in
 * literals. Callers use a static Show overload. It creates a box, whose constructor applies
 * DefaultTitle and DefaultIcon and wires the buttons, then sets the box's properties in a fixed
 * order, pins its size and blocks in ShowDialog. A button click stores the first choice in
 * MessageBoxResult, which also sets DialogResult and so closes the dialog, and Show returns that
 * stored value.
 */
namespace DaldeLix.UX.WPF.Controls
{
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    /// Interaction logic for UXMessageBox.xaml
    /// </summary>
    internal partial class UXMessageBox : UXWindow
    {
        public static readonly DependencyProperty DefaultResultProperty = DependencyProperty.Register("DefaultResult", typeof(MessageBoxResult), typeof(UXMessageBox), new FrameworkPropertyMetadata(MessageBoxResult.None));
        public static readonly DependencyProperty HeadingProperty = DependencyProperty.Register("Heading", typeof(string), typeof(UXMessageBox), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.AffectsMeasure));
        public static readonly DependencyProperty MessageProperty = DependencyProperty.Register("Message", typeof(string), typeof(UXMessageBox), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.AffectsMeasure));
        public static readonly DependencyProperty MessageBoxButtonProperty = DependencyProperty.Register("MessageBoxButton", typeof(MessageBoxButton), typeof(UXMessageBox), new FrameworkPropertyMetadata(MessageBoxButton.OK));
        public static readonly DependencyProperty MessageBoxImageProperty = DependencyProperty.Register("MessageBoxImage", typeof(MessageBoxImage), typeof(UXMessageBox), new FrameworkPropertyMetadata(MessageBoxImage.None, FrameworkPropertyMetadataOptions.AffectsMeasure));
        /// <summary>
        /// The four caption defaults registered here are overwritten in every constructor by
        /// SetupButtons, so they are never what a box shows. AffectsMeasure re-runs layout when a
        /// caption changes length.
        /// </summary>
        public static readonly DependencyProperty OkButtonTextProperty = DependencyProperty.Register("OkButtonText", typeof(string), typeof(UXMessageBox), new FrameworkPropertyMetadata("OK", FrameworkPropertyMetadataOptions.AffectsMeasure));
        public static readonly DependencyProperty CancelButtonTextProperty = DependencyProperty.Register("CancelButtonText", typeof(string), typeof(UXMessageBox), new FrameworkPropertyMetadata("Cancel", FrameworkPropertyMetadataOptions.AffectsMeasure));
        public static readonly DependencyProperty YesButtonTextProperty = DependencyProperty.Register("YesButtonText", typeof(string), typeof(UXMessageBox), new FrameworkPropertyMetadata("Yes", FrameworkPropertyMetadataOptions.AffectsMeasure));
        public static readonly DependencyProperty NoButtonTextProperty = DependencyProperty.Register("NoButtonText", typeof(string), typeof(UXMessageBox), new FrameworkPropertyMetadata("No", FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        /// Used by the short Show overloads. Width and Height are each applied as minimum, maximum
        /// and actual value, so the box is fixed at 400 by 200.
        /// </summary>
        public static readonly Size DefaultSize = new Size(400, 200);

        /// <summary>
        /// Starts at MessageBoxResult.None. The MessageBoxResult setter accepts a value only while
        /// the field is still None, so the first button clicked wins.
        /// </summary>
        MessageBoxResult _result;

        /// <summary>
        /// Initializes (e.g. title) default values.
        /// </summary>
        static UXMessageBox()
        {
            // Set default value on title so it's the same for all MessageBoxes, can override per instance;
            DefaultTitle = string.Empty;
        }

        /// <summary>
        /// Reads the static DefaultTitle, DefaultIcon and caption overrides once, here, so changing
        /// them later affects only boxes created afterwards.
        /// </summary>
        public UXMessageBox()
        {
            InitializeComponent();

            // Use configured global default values.
            Title = DefaultTitle;

            // A null DefaultIcon keeps whatever Icon the window already has instead of clearing
            // it.
            if (DefaultIcon != null)
            {
                Icon = DefaultIcon;
            }

            SetupButtons();
        }

        /// <summary>
        /// Each caption is resolved the same way: a non-empty static override such as OkText wins,
        /// otherwise a non-empty string resource under its key, otherwise an upper-case literal.
        /// For example, with CancelText null and no localCancel resource, the button reads CANCEL,
        /// not the registered default Cancel. Application.Current must exist, because it is
        /// dereferenced without a check.
        /// </summary>
        private void SetupButtons()
        {
            string restext = string.Empty;
            // Handle ok button translation. For OK button, we try to lookup 'localOK' in the resource dictionary.
            // If no resource text is provided by the client app, we use string "OK".
            if (string.IsNullOrEmpty(OkText))
            {
                // The as cast turns a resource of any non-string type into null, which then falls
                // through to the literal.
                restext = Application.Current.TryFindResource("localOK") as string;
                if (!string.IsNullOrEmpty(restext))
                {
                    OkButtonText = restext;
                }
                else
                {
                    OkButtonText = "OK";
                }
            }
            else
            {
                OkButtonText = OkText;
            }
            // SetupButtons runs only from the constructor, so each button gets its Click handler
            // exactly once per box.
            OkButton.Click += Ok_Click;
            // Handle cancel button translation. For CANCEL button, we try to lookup 'localCancel' in the resource dictionary.
            // If no resource text is provided by the client app, we use string "CANCEL".
            if (string.IsNullOrEmpty(CancelText))
            {
                restext = Application.Current.TryFindResource("localCancel") as string;
                if (!string.IsNullOrEmpty(restext))
                {
                    CancelButtonText = restext;
                }
                else
                {
                    CancelButtonText = "CANCEL";
                }
            }
            else
            {
                CancelButtonText = CancelText;
            }
            CancelButton.Click += Cancel_Click;
            // Handle YES button translation. For YES button, we try to lookup 'localYes' in the resource dictionary.
            // If no resource text is provided by the client app, we use string "YES".
            if (string.IsNullOrEmpty(YesText))
            {
                restext = Application.Current.TryFindResource("localYes") as string;
                if (!string.IsNullOrEmpty(restext))
                {
                    YesButtonText = restext;
                }
                else
                {
                    YesButtonText = "YES";
                }
            }
            else
            {
                YesButtonText = YesText;
            }
            YesButton.Click += Yes_Click;
            // Handle NO button translation. For NO button, we try to lookup 'localNo' in the resource dictionary.
            // If no resource text is provided by the client app, we use string "NO".
            if (string.IsNullOrEmpty(NoText))
            {
                restext = Application.Current.TryFindResource("localNo") as string;
                if (!string.IsNullOrEmpty(restext))
                {
                    NoButtonText = restext;
                }
                else
                {
                    NoButtonText = "NO";
                }
            }
            else
            {
                NoButtonText = NoText;
            }
            NoButton.Click += No_Click;
        }

        public MessageBoxResult MessageBoxResult
        {
            get { return _result; }
            // Only the first non-None value is kept, and later calls are ignored. Cancel and No
            // map to DialogResult false, and OK and Yes map to true. Assigning DialogResult on a
            // window opened with ShowDialog closes it, which is what ends Show. For example,
            // clicking Yes stores Yes, sets DialogResult true, and Show returns Yes.
            private set
            {
                if (_result == MessageBoxResult.None)
                {
                    _result = value;

                    if ((MessageBoxResult.Cancel == _result) || (MessageBoxResult.No == _result))
                    {
                        DialogResult = false;
                    }
                    else
                    {
                        DialogResult = true;
                    }
                }
            }
        }

        public MessageBoxResult DefaultResult
        {
            get { return (MessageBoxResult)GetValue(DefaultResultProperty); }
            // The switch runs only through this CLR setter. SetValue or a binding on
            // DefaultResultProperty would change the value without moving the default button. Each
            // case clears IsDefault on the other three buttons, so one button is the Enter target.
            // None or any other value leaves the flags set by the MessageBoxButton setter.
            set
            {
                SetValue(DefaultResultProperty, value);
                // Example: YesNo with defaultResult Yes first makes No both default and cancel.
                // This setter then makes Yes the default while No keeps IsCancel, so Enter gives
                // Yes and Escape gives No.
                switch (value)
                {
                    case MessageBoxResult.Cancel:
                        OkButton.IsDefault = false;
                        NoButton.IsDefault = false;
                        YesButton.IsDefault = false;
                        CancelButton.IsDefault = true;
                        break;

                    case MessageBoxResult.No:
                        OkButton.IsDefault = false;
                        YesButton.IsDefault = false;
                        CancelButton.IsDefault = false;
                        NoButton.IsDefault = true;
                        break;

                    case MessageBoxResult.OK:
                        NoButton.IsDefault = false;
                        YesButton.IsDefault = false;
                        CancelButton.IsDefault = false;
                        OkButton.IsDefault = true;
                        break;

                    case MessageBoxResult.Yes:
                        OkButton.IsDefault = false;
                        NoButton.IsDefault = false;
                        CancelButton.IsDefault = false;
                        YesButton.IsDefault = true;
                        break;
                }
            }
        }

        public string Heading
        {
            get { return (string)GetValue(HeadingProperty); }
            set { SetValue(HeadingProperty, value); }
        }

        public string Message
        {
            get { return (string)GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }

        public MessageBoxButton MessageBoxButton
        {
            get { return (MessageBoxButton)GetValue(MessageBoxButtonProperty); }
            // Only makes buttons visible and never collapses any. Each case marks one button as
            // both IsDefault and IsCancel, so Enter and Escape both give that choice: OK for OK,
            // Cancel for OKCancel and YesNoCancel, and No for YesNo. Show sets this before
            // DefaultResult, so a requested default can still replace IsDefault afterwards.
            set
            {
                SetValue(MessageBoxButtonProperty, value);
                switch (value)
                {
                    case MessageBoxButton.OK:
                        OkButton.Visibility = Visibility.Visible;
                        OkButton.IsDefault = true;
                        OkButton.IsCancel = true;
                        break;

                    case MessageBoxButton.OKCancel:
                        OkButton.Visibility = Visibility.Visible;
                        CancelButton.Visibility = Visibility.Visible;
                        CancelButton.IsDefault = true;
                        CancelButton.IsCancel = true;
                        break;

                    case MessageBoxButton.YesNo:
                        YesButton.Visibility = Visibility.Visible;
                        NoButton.Visibility = Visibility.Visible;
                        NoButton.IsDefault = true;
                        NoButton.IsCancel = true;
                        break;

                    case MessageBoxButton.YesNoCancel:
                        YesButton.Visibility = Visibility.Visible;
                        NoButton.Visibility = Visibility.Visible;
                        CancelButton.Visibility = Visibility.Visible;
                        CancelButton.IsDefault = true;
                        CancelButton.IsCancel = true;
                        break;

                    // A value outside the four defined combinations makes no button visible here
                    // and sets HasClose on header instead.
                    default:
                        header.HasClose = true;
                        break;
                }
            }
        }

        public MessageBoxImage MessageBoxImage
        {
            get { return (MessageBoxImage)GetValue(MessageBoxImageProperty); }
            set { SetValue(MessageBoxImageProperty, value); }
        }

        public string OkButtonText
        {
            get { return (string)GetValue(OkButtonTextProperty); }
            set { SetValue(OkButtonTextProperty, value); }
        }

        public string CancelButtonText
        {
            get { return (string)GetValue(CancelButtonTextProperty); }
            set { SetValue(CancelButtonTextProperty, value); }
        }

        public string YesButtonText
        {
            get { return (string)GetValue(YesButtonTextProperty); }
            set { SetValue(YesButtonTextProperty, value); }
        }

        public string NoButtonText
        {
            get { return (string)GetValue(NoButtonTextProperty); }
            set { SetValue(NoButtonTextProperty, value); }
        }

        /// <summary>
        /// Shared by every box: Show prefixes DefaultTitle to each heading in the title bar, and
        /// the constructor applies DefaultIcon only when it is not null.
        /// </summary>
        public static string DefaultTitle { get; set; }
        public static ImageSource DefaultIcon { get; set; }
        /// <summary>
        /// Per-application caption overrides. A null or empty value falls back to the resource
        /// lookup and literal in SetupButtons.
        /// </summary>
        public static string OkText { get; set; }
        public static string CancelText { get; set; }
        public static string YesText { get; set; }
        public static string NoText { get; set; }

        /// <summary>
        /// The two short overloads use DefaultSize. The first opens the box without an owner, and
        /// the second passes the owner through.
        /// </summary>
        public static MessageBoxResult Show(string heading, string text, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult = MessageBoxResult.None, bool topmost = false)
        {
            return Show(string.Empty, heading, text, button, icon, defaultResult, topmost, DefaultSize);
        }

        public static MessageBoxResult Show(UXWindow owner, string heading, string text, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult = MessageBoxResult.None, bool topmost = false)
        {
            return Show(owner, heading, text, button, icon, defaultResult, topmost, DefaultSize);
        }

        public static MessageBoxResult Show(string windowStackId, string heading, string text, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult, bool topmost, Size size)
        {
            UXMessageBox aMsgBox = new UXMessageBox();

            // DefaultTitle is already in Title from the constructor, so the heading is appended
            // after it. For example, DefaultTitle Setup with heading Error gives Setup - Error,
            // and an empty DefaultTitle gives just Error.
            if (!string.IsNullOrEmpty(aMsgBox.Title))
            {
                aMsgBox.Title = aMsgBox.Title + " - " + heading;
            }
            else
            {
                aMsgBox.Title = heading;
            }
            aMsgBox.Message = text;
            aMsgBox.Heading = heading;
            // MessageBoxButton must be set before DefaultResult, because both write IsDefault and
            // the later write wins.
            aMsgBox.MessageBoxButton = button;
            aMsgBox.MessageBoxImage = icon;
            aMsgBox.DefaultResult = defaultResult;
            // Equal minimum, maximum and actual values pin each dimension, so the user cannot
            // resize the box.
            aMsgBox.MinWidth = size.Width;
            aMsgBox.MaxWidth = size.Width;
            aMsgBox.Width = size.Width;
            aMsgBox.MinHeight = size.Height;
            aMsgBox.MaxHeight = size.Height;
            aMsgBox.Height = size.Height;
            aMsgBox.Topmost = topmost;
            // Blocks until a button sets DialogResult or the window is closed some other way. In
            // the second case no handler ran, and the returned result is still None.
            aMsgBox.ShowDialog();

            return aMsgBox.MessageBoxResult;
        }

        /// <summary>
        /// Allows display of modal message box with default title, icon, etc.
        /// </summary>
        /// <param name="owner">Any UXWindow that becomes the parent of the resulting UXMessageBox and is temporarily disabled while the UXMessageBox is active.</param>
        /// <param name="heading">Heading to be displayed on the message box.</param>
        /// <param name="text">The messagebox text.</param>
        /// <param name="button">Which buttons should be displayed on the message box.</param>
        /// <param name="icon">Which icon to display on the message box.</param>
        /// <param name="defaultResult">Default MessageBoxResult if user just hits new message box return.</param>
        /// <param name="topmost">Should a UXMessageBoxDisplay appear above all other windows?</param>
        /// <param name="size">Size of window to display</param>
        /// <returns>Result of user action, what button they clicked.</returns>
        public static MessageBoxResult Show(UXWindow owner, string heading, string text, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult, bool topmost, Size size)
        {
            // Same steps as the overload above, plus Owner. Owner has to be assigned before
            // ShowDialog, because that call blocks until the box closes.
            UXMessageBox aMsgBox = new UXMessageBox();

            if (!string.IsNullOrEmpty(aMsgBox.Title))
            {
                aMsgBox.Title = aMsgBox.Title + " - " + heading;
            }
            else
            {
                aMsgBox.Title = heading;
            }
            aMsgBox.Message = text;
            aMsgBox.Heading = heading;
            aMsgBox.MessageBoxButton = button;
            aMsgBox.MessageBoxImage = icon;
            aMsgBox.DefaultResult = defaultResult;
            aMsgBox.MinWidth = size.Width;
            aMsgBox.MaxWidth = size.Width;
            aMsgBox.Width = size.Width;
            aMsgBox.MinHeight = size.Height;
            aMsgBox.MaxHeight = size.Height;
            aMsgBox.Height = size.Height;
            aMsgBox.Topmost = topmost;
            aMsgBox.Owner = owner;
            aMsgBox.ShowDialog();
            return aMsgBox.MessageBoxResult;
        }

        /// <summary>
        /// Each click handler records its result, which closes the dialog, and marks the routed
        /// event handled so handlers further up the route that ignore handled events do not run.
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult = MessageBoxResult.Cancel;
            e.Handled = true;
        }

        private void No_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult = MessageBoxResult.No;
            e.Handled = true;
        }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult = MessageBoxResult.OK;
            e.Handled = true;
        }

        private void Yes_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult = MessageBoxResult.Yes;
            e.Handled = true;
        }
    }
}
