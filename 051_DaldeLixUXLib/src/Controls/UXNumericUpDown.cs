namespace DaldeLix.UXLib.Controls
{
    using System.ComponentModel;

    using System.Windows.Forms;

    /// <inheritdoc cref="NumericUpDown" />
    public class UXNumericUpDown : NumericUpDown
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UXNumericUpDown"/> class.
        /// </summary>
        public UXNumericUpDown()
            : base()
        {
            // Starting from the empty string matches DefaultValue(""), so the designer does not
            // write this property into form code until it is changed.
            this.AutomationId = string.Empty;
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

        /// <summary>
        /// Initializes a numeric up/down to the specified minimum and maximum values.
        /// </summary>
        /// <param name="ctl">The numeric up/down control.</param>
        /// <param name="minValue">The minimum value.</param>
        /// <param name="maxValue">The maximum value.</param>
        public static void InitNumericUpDown(NumericUpDown ctl, int minValue, int maxValue)
        {
            // The control starts at its minimum when no current value is given.
            InitNumericUpDown(ctl, minValue, maxValue, minValue);
        }

        /// <summary>
        /// Initializes a numeric up/down to the specified minimum and maximum values, and then sets the
        /// numeric up/down to the specified current value.
        /// </summary>
        /// <param name="ctl">The numeric up/down control.</param>
        /// <param name="minValue">The minimum value.</param>
        /// <param name="maxValue">The maximum value.</param>
        /// <param name="currValue">The current value.</param>
        public static void InitNumericUpDown(NumericUpDown ctl, int minValue, int maxValue, int currValue)
        {
            // NumericUpDown raises Maximum when Minimum is set above it, and lowers Minimum when
            // Maximum is set below it, so setting Minimum first avoids a range conflict.
            ctl.Minimum = minValue;
            ctl.Maximum = maxValue;

            // Assigning a Value outside Minimum..Maximum throws ArgumentOutOfRangeException, so
            // the value is clamped first. For example, with range 1..10, a value of 15 becomes 10
            // and -3 becomes 1.
            if (currValue > maxValue)
            {
                currValue = maxValue;
            }
            else if (currValue < minValue)
            {
                currValue = minValue;
            }

            ctl.Value = currValue;
        }
    }
}
