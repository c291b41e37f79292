namespace DaldeLix.UXLib.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Wrapper around a LinkLabel that handles multiple color schemes
    /// </summary>
    [ToolboxItem(true)]
    public class UXLinkLabel : LinkLabel
    {
        #region Properties

        /// <summary>
        /// Gets / sets the opaque identifier for the end user that
        /// is expected to be used with an automation testing tool.
        /// </summary>
        [Category("Data")]
        [Bindable(true)]
        [DefaultValue("")]
        [Description("Sets the user-defined data used for automation testing purposes.")]
        [Localizable(false)]
        [TypeConverter(typeof(StringConverter))]
        public object AutomationId { get; set; }

        /// <summary>
        /// Gets the color to use when when the link is clicked by the user.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Color ActiveLinkColor
        {
            get { return base.ActiveLinkColor; }
            // The protected setters keep the scheme as the only public way to change link colors,
            // and the Browsable and serialization attributes hide these from the designer.
            protected set { base.ActiveLinkColor = value; }
        }

        /// <summary>
        /// Gets the color to use when when the link is disabled.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Color DisabledLinkColor
        {
            get { return base.DisabledLinkColor; }
            protected set { base.DisabledLinkColor = value; }
        }

        /// <summary>
        /// Gets the font to use for the control.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Font Font
        {
            get { return base.Font; }
            // This override only adds attributes, so the designer neither shows nor serializes the
            // font, and the default set in the constructor is what applies unless code changes it.
            set { base.Font = value; }
        }

        /// <summary>
        /// Gets the link behavior to use for the control.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new LinkBehavior LinkBehavior
        {
            get { return base.LinkBehavior; }
            protected set { base.LinkBehavior = value; }
        }

        /// <summary>
        /// Gets the link color to use for the control.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Color LinkColor
        {
            get { return base.LinkColor; }
            protected set { base.LinkColor = value; }
        }

        /// <summary>
        /// Gets the visited link color to use for the control.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Color VisitedLinkColor
        {
            get { return base.VisitedLinkColor; }
            protected set { base.VisitedLinkColor = value; }
        }

        #endregion
        #region Private Members

        /// <summary>
        /// The color scheme for this control.
        /// </summary>
        private ColorScheme scheme;

        #endregion

        /// <summary>
        /// Initializes a new instance of the UXLinkLabel class with a LightUI color scheme.
        /// </summary>
        public UXLinkLabel()
            : this(UXLinkLabel.ColorScheme.LightUI)
        { }

        /// <summary>
        /// Initializes a new instance of the UXLinkLabel class with the specified color scheme.
        /// </summary>
        /// <param name="scheme">The new color scheme for this control.</param>
        public UXLinkLabel(ColorScheme scheme)
        {
            // Setup a default fonts
            this.Font = new Font("Segoe UI", 10, FontStyle.Regular, GraphicsUnit.Point);

            // Set the special Framework owned property
            this.AutomationId = string.Empty;

            // Set the color scheme
            this.Scheme = scheme;
        }

        /// <summary>
        /// Defines the allowed color schemes.
        /// </summary>
        public enum ColorScheme
        {
            /// <summary>
            /// The light UI color scheme.
            /// </summary>
            LightUI,

            /// <summary>
            /// The dark UI color scheme.
            /// </summary>
            DarkUI
        }

        /// <summary>
        /// Gets or sets the color scheme.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(ColorScheme.LightUI)]
        [Description("Sets the color scheme for the control.")]
        [Localizable(false)]
        public ColorScheme Scheme
        {
            set
            {
                // The value is stored as given, even when it is not a defined member of the enum.
                scheme = value;
                switch(scheme)
                {
                    case ColorScheme.LightUI:
                        ActiveLinkColor = UXStyleGuides.LinkLabelLightUIActiveLinkColor;
                        DisabledLinkColor = UXStyleGuides.LinkLabelLightUIDisabledLinkColor;
                        LinkColor = UXStyleGuides.LinkLabelLightUILinkColor;
                        VisitedLinkColor = UXStyleGuides.LinkLabelLightUIVisitedLinkColor;
                        LinkBehavior = LinkBehavior.HoverUnderline;                        
                        break;
                    case ColorScheme.DarkUI:
                        ActiveLinkColor = UXStyleGuides.LinkLabelDarkUIActiveLinkColor;
                        DisabledLinkColor = UXStyleGuides.LinkLabelDarkUIDisabledLinkColor;
                        LinkColor = UXStyleGuides.LinkLabelDarkUILinkColor;
                        VisitedLinkColor = UXStyleGuides.LinkLabelDarkUIVisitedLinkColor;
                        LinkBehavior = LinkBehavior.HoverUnderline;                        
                        break;
                    // Any undefined value falls back to the light colors while the property still
                    // returns the value as given.
                    default:
                        ActiveLinkColor = UXStyleGuides.LinkLabelLightUIActiveLinkColor;
                        DisabledLinkColor = UXStyleGuides.LinkLabelLightUIDisabledLinkColor;
                        LinkColor = UXStyleGuides.LinkLabelLightUILinkColor;
                        VisitedLinkColor = UXStyleGuides.LinkLabelLightUIVisitedLinkColor;
                        LinkBehavior = LinkBehavior.HoverUnderline;
                        break;
                }               
                
                // The new link colors only show after the next repaint, so this forces one.
                Invalidate();
            }

            get
            {
                return scheme;
            }
        }
    }

    /// <summary>
    /// This link label can never be dropped on a container.  I dependably only use link labels with a darkUI
    /// scheme so I've defined a shorthand for the structure.  Simplifies the UX coding.
    /// </summary>
    [Obsolete("Use UXLinkLabel with a DarkUI color scheme instead")]
    [ToolboxItem(false)]
    public class UXLinkLabelDarkUI : UXLinkLabel
    {
        /// <summary>
        /// Initializes a new instance of the UXInklabel class.
        /// </summary>
        public UXLinkLabelDarkUI()
            : base(ColorScheme.DarkUI)
        { }
    }

    /// <summary>
    /// This link label can never be dropped on a container.  I dependably only use link labels with a LightUI
    /// scheme so I've defined a shorthand for the structure.  Simplifies the UX coding.
    /// </summary>
    [ToolboxItem(false)]
    [Obsolete("Use UXLinkLabel with a LightUI color scheme instead")]
    public class UXLinkLabelLightUI : UXLinkLabel
    {
        /// <summary>
        /// Initializes a new instance of the UXInklabel class.
        /// </summary>
        public UXLinkLabelLightUI()
            : base(ColorScheme.LightUI)
        { }
    }
}
