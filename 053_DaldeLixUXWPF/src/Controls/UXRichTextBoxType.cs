namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Represents the available types for UXRichTextBox Control.
    /// </summary>
    public enum UXRichTextBoxType
    {
        /// <summary>
        /// Default type.
        /// </summary>
        Default,

        /// <summary>
        /// Display1 type.
        /// </summary>
        Display1,

        /// <summary>
        /// Display2 type.
        /// </summary>
        Display2,

        /// <summary>
        /// Display3 type.
        /// </summary>
        Display3,

        /// <summary>
        /// Header1 type.
        /// </summary>
        Header1,

        /// <summary>
        /// H2 type.
        /// </summary>
        Header2,

        /// <summary>
        /// H3 type.
        /// </summary>
        Header3,

        /// <summary>
        /// H4 type.
        /// </summary>
        Header4,

        /// <summary>
        /// H5 type.
        /// </summary>
        Header5,

        /// <summary>
        /// H6 type.
        /// </summary>
        Header6,

        /// <summary>
        /// Subtitle1 type.
        /// </summary>
        Subtitle1,

        /// <summary>
        /// Subtitle2 type.
        /// </summary>
        Subtitle2,

        /// <summary>
        /// Body1 type.
        /// </summary>
        Body1,

        /// <summary>
        /// Body2 type.
        /// </summary>
        Body2,

        /// <summary>
        /// Body3 type.
        /// </summary>
        Body3,

        /// <summary>
        /// Caption type.
        /// </summary>
        Caption
    }
}
