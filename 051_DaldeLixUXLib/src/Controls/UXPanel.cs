namespace DaldeLix.UXLib.Controls
{
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <inheritdoc cref="Panel" />
    public class UXPanel : Panel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UXPanel"/> class.
        /// </summary>
        public UXPanel()
        {
            // Empty matches DefaultValue(""), so an unset identifier is not serialized by the
            // designer and Reset restores it.
            AutomationId = string.Empty;
        }

        /// <summary>
        /// Gets or sets the user-defined data used for automation testing purposes.
        /// </summary>
        [Bindable(true), Category("Data"), DefaultValue(""), Localizable(false)]
        [Description("Sets the user-defined data used for automation testing purposes.")]
        [TypeConverter(typeof(StringConverter))]
        public object AutomationId
        {
            get;
            set;
        }
    }
}
