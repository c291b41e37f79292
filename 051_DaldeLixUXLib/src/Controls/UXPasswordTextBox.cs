/*
 * Presents a masked password field built around an inner UXTextBox, with a border, a
 * hold-to-reveal button and an optional strength bar painted below the box. Most public properties
 * forward straight to the inner text box. The constructor wires the inner text changes to this
 * control's own TextChanged event and the button's press and release to unmask and remask.
 * ResizeControls insets the inner box one pixel for the border and reserves 5 pixels at the bottom
 * for the bar, which OnPaint then fills using GetStrengthColor. The strength level is never
 * computed here; callers set PasswordStrength. Two obsolete subclasses only preset the colour
 * scheme.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace DaldeLix.UXLib.Controls;

[ToolboxItem(true)]
public class UXPasswordTextBox : UXUserControl
{
    /// <summary>
    /// Set from outside; it affects only the strength bar colour and whether the bar is drawn.
    /// </summary>
    private UXPasswordTextBoxStrength passwordStrength;

    /// <summary>
    /// Mask character restored when the reveal button is released.
    /// </summary>
    private readonly char passwordCharValue;

    private readonly UXTextBox ctlTextBox;

    /// <summary>
    /// Holds the helper text while the reveal button is held down, so it can be put back on
    /// release.
    /// </summary>
    private string helperTextSave;

    private bool showStrengthBar;

    private UXTextBox.ColorScheme scheme;

    public UXPasswordTextBox()
        : this(UXTextBox.ColorScheme.LightUI)
    {
    }

    public UXPasswordTextBox(UXTextBox.ColorScheme scheme)
    {
        SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, value: true);
        DoubleBuffered = true;
        passwordCharValue = '•';
        // The inner box must exist before Scheme, HelperText or ResizeControls run below, since
        // they all write to it.
        ctlTextBox = new UXTextBox();
        ctlTextBox.Scheme = scheme;
        ctlTextBox.TabIndex = 0;
        ctlTextBox.TextAlign = HorizontalAlignment.Left;
        ctlTextBox.BorderWidth = 0;
        ctlTextBox.PasswordChar = passwordCharValue;
        ctlTextBox.TextChanged += OnCtlTextChanged;
        // This image is replaced by the scheme-specific set when Scheme is assigned further down.
        ctlTextBox.ButtonImageNormal = Resources.ShowPassword;
        ctlTextBox.ButtonMouseDown += OnRevealMouseDown;
        ctlTextBox.ButtonMouseUp += OnRevealMouseUp;
        Controls.Add(ctlTextBox);
        showStrengthBar = true;
        BorderStyle = BorderStyle.None;
        PasswordStrength = UXPasswordTextBoxStrength.None;
        base.AutoSize = true;
        base.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        ResizeRedraw = true;
        ResizeControls();
        Scheme = scheme;
        HelperText = string.Empty;
    }

    /// <summary>
    /// Hides Control.TextChanged; raised by OnCtlTextChanged with this control as sender whenever
    /// the inner box's text changes.
    /// </summary>
    [Browsable(true)]
    [EditorBrowsable(EditorBrowsableState.Always)]
    public new event EventHandler TextChanged;

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override bool AutoSize
    {
        get
        {
            return base.AutoSize;
        }
        set
        {
            base.AutoSize = value;
            Invalidate();
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new AutoSizeMode AutoSizeMode
    {
        get
        {
            return base.AutoSizeMode;
        }
        // Assignments are ignored, so the mode stays GrowAndShrink as set in the constructor.
        set
        {
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Color BackColor
    {
        // Colour follows the inner box's normal or disabled background; the setter ignores
        // assignments.
        get
        {
            if (!Enabled)
            {
                return ctlTextBox.DisabledBackColor;
            }

            return ctlTextBox.NormalBackColor;
        }
        set
        {
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual Color BorderColor
    {
        get
        {
            var scheme = Scheme;
            // Only DarkUI gets the dark border colours; every other scheme value falls through to
            // the light ones.
            if ((int)scheme != 0 && scheme == UXTextBox.ColorScheme.DarkUI)
            {
                if (!Enabled)
                {
                    return UXStyleGuides.TextBoxDarkUIDisabledBorderColor;
                }

                return UXStyleGuides.TextBoxDarkUINormalBorderColor;
            }

            if (!Enabled)
            {
                return UXStyleGuides.TextBoxLightUIDisabledBorderColor;
            }

            return UXStyleGuides.TextBoxLightUINormalBorderColor;
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Image ButtonImageDisabled
    {
        get
        {
            return ctlTextBox.ButtonImageDisabled;
        }
        protected set
        {
            ctlTextBox.ButtonImageDisabled = value;
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Image ButtonImageHover
    {
        get
        {
            return ctlTextBox.ButtonImageHover;
        }
        protected set
        {
            ctlTextBox.ButtonImageHover = value;
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Image ButtonImageNormal
    {
        get
        {
            return ctlTextBox.ButtonImageNormal;
        }
        protected set
        {
            ctlTextBox.ButtonImageNormal = value;
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Image ButtonImagePressed
    {
        get
        {
            return ctlTextBox.ButtonImagePressed;
        }
        protected set
        {
            ctlTextBox.ButtonImagePressed = value;
        }
    }

    [DefaultValue(typeof(Font), "Segoe UI, 10pt")]
    public override Font Font
    {
        get
        {
            return base.Font;
        }
        set
        {
            base.Font = value;
            // ctlTextBox is null until the constructor body assigns it, so the check covers Font
            // being set before then.
            if (ctlTextBox != null)
            {
                ctlTextBox.Font = value;
            }

            Invalidate();
        }
    }

    [Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
    [Localizable(true)]
    [Category("Appearance")]
    [DefaultValue("")]
    [Description("Sets the helper prompt for the control.")]
    public string HelperText
    {
        get
        {
            return ctlTextBox.HelperText;
        }
        set
        {
            ctlTextBox.HelperText = value;
            Invalidate();
        }
    }

    [Localizable(true)]
    [Category("Behavior")]
    [DefaultValue(32767)]
    [Description("Sets the color scheme for the control.")]
    public int MaxLength
    {
        get
        {
            return ctlTextBox.MaxLength;
        }
        set
        {
            ctlTextBox.MaxLength = value;
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new Padding Padding
    {
        get
        {
            return base.Padding;
        }
        // Assignments are ignored; the padding cannot be changed through this property.
        set
        {
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public UXPasswordTextBoxStrength PasswordStrength
    {
        get
        {
            return passwordStrength;
        }
        set
        {
            passwordStrength = value;
            Invalidate();
        }
    }

    [Localizable(false)]
    [Category("Appearance")]
    [DefaultValue(UXTextBox.ColorScheme.LightUI)]
    [Description("Sets the color scheme for the control.")]
    public UXTextBox.ColorScheme Scheme
    {
        get
        {
            return scheme;
        }
        set
        {
            scheme = value;
            ctlTextBox.Scheme = value;
            // Swaps all four reveal-button images to match the scheme; any value other than DarkUI
            // uses the light set.
            if ((int)value != 0 && value == UXTextBox.ColorScheme.DarkUI)
            {
                ButtonImageNormal = Resources.InputBoxShowNormalDarkUI;
                ButtonImageHover = Resources.InputBoxShowHoverDarkUI;
                ButtonImagePressed = Resources.InputBoxShowPressDarkUI;
                ButtonImageDisabled = Resources.InputBoxShowDisabledDarkUI;
            }
            else
            {
                ButtonImageNormal = Resources.InputBoxShowNormalLightUI;
                ButtonImageHover = Resources.InputBoxShowHoverLightUI;
                ButtonImagePressed = Resources.InputBoxShowPressLightUI;
                ButtonImageDisabled = Resources.InputBoxShowDisabledLightUI;
            }

            Invalidate();
        }
    }

    [Category("Appearance")]
    [DefaultValue(true)]
    [Description("Shows the reveal button.")]
    public bool ShowRevealButton
    {
        get
        {
            return ctlTextBox.ButtonVisible;
        }
        set
        {
            ctlTextBox.ButtonVisible = value;
            Invalidate();
        }
    }

    [Category("Appearance")]
    [DefaultValue(true)]
    [Description("Shows the strength bar.")]
    public bool ShowStrengthBar
    {
        get
        {
            return showStrengthBar;
        }
        set
        {
            showStrengthBar = value;
            Invalidate();
        }
    }

    [Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
    [Localizable(true)]
    public override string Text
    {
        get
        {
            return ctlTextBox.Text;
        }
        set
        {
            ctlTextBox.Text = value;
            Invalidate();
        }
    }

    [Localizable(true)]
    [Category("Appearance")]
    [DefaultValue(HorizontalAlignment.Left)]
    [Description("Sets how text is aligned in the control.")]
    public HorizontalAlignment TextAlign
    {
        get
        {
            return ctlTextBox.TextAlign;
        }
        set
        {
            ctlTextBox.TextAlign = value;
            Invalidate();
        }
    }

    public override Size GetPreferredSize(Size proposedSize)
    {
        if (ctlTextBox != null)
        {
            // Adds 2 for the one-pixel border on top and bottom, the vertical padding, and 5 for
            // the strength bar strip. For example, an inner preferred height of 23 with zero
            // padding gives 30; the width stays the current Width.
            int extraHeight = 2 + Padding.Top + Padding.Bottom + 5;
            Size preferredSize = ctlTextBox.GetPreferredSize(proposedSize);
            return new Size(Width, preferredSize.Height + extraHeight);
        }

        return proposedSize;
    }

    public void SetToolTip(UXToolTip toolTip, string toolTipText)
    {
        ctlTextBox.SetToolTip(toolTip, toolTipText);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        // Paints the parent's colour first so corners outside the box match the surroundings,
        // unless the parent is transparent.
        if (Parent.BackColor != Color.Transparent)
        {
            e.Graphics.Clear(Parent.BackColor);
        }

        Color borderColor = BorderColor;
        if (borderColor != Color.Transparent)
        {
            // The bar is drawn only when it is enabled, there is text and a strength other than
            // None is set. Otherwise the bottom 5 rows are left with the parent colour.
            bool drawStrengthBar = ShowStrengthBar && Text.Length > 0 && PasswordStrength != UXPasswordTextBoxStrength.None;
            // Example: a client height of 30 gives box rows 0–24 and bar rows 25–29.
            int boxHeight = base.ClientSize.Height - 5;
            using (SolidBrush brush = new SolidBrush(BackColor))
            {
                e.Graphics.FillRectangle(brush, new Rectangle(0, 0, base.ClientSize.Width, boxHeight));
            }

            if (drawStrengthBar)
            {
                using (SolidBrush strengthBrush = new SolidBrush(GetStrengthColor()))
                {
                    e.Graphics.FillRectangle(strengthBrush, new Rectangle(0, boxHeight, base.ClientSize.Width, 5));
                }

                // The left, right and bottom edges of the bar strip get the border colour, so the
                // bar reads as part of the framed box.
                using (SolidBrush borderBrush = new SolidBrush(borderColor))
                {
                    e.Graphics.FillRectangle(borderBrush, new Rectangle(0, boxHeight, 1, 5));
                    e.Graphics.FillRectangle(borderBrush, new Rectangle(base.ClientSize.Width - 1, boxHeight, 1, 5));
                    e.Graphics.FillRectangle(borderBrush, new Rectangle(0, boxHeight + 5 - 1, base.ClientSize.Width, 1));
                }
            }

            using (Pen pen = new Pen(borderColor, 1f))
            {
                // Inset alignment with a Width − 1 by boxHeight − 1 rectangle keeps the one-pixel
                // line inside the box area.
                pen.Alignment = PenAlignment.Inset;
                e.Graphics.DrawRectangle(pen, 0, 0, base.Width - 1, boxHeight - 1);
            }
        }
    }

    protected override void OnResize(EventArgs e)
    {
        // The inner box is resized before the base raises Resize, so handlers see the child at its
        // new size.
        ResizeControls();
        base.OnResize(e);
    }

    private Color GetStrengthColor()
    {
        // A disabled control shows the bar in the inner box's disabled background colour, whatever
        // the strength.
        if (!Enabled)
        {
            return ctlTextBox.DisabledBackColor;
        }

        if (Text.Length == 0)
        {
            return UXStyleGuides.PasswordTextBoxStrengthColorNone;
        }

        return PasswordStrength switch
        {
            UXPasswordTextBoxStrength.High => UXStyleGuides.PasswordTextBoxStrengthColorHigh,
            UXPasswordTextBoxStrength.Medium => UXStyleGuides.PasswordTextBoxStrengthColorMedium,
            UXPasswordTextBoxStrength.Low => UXStyleGuides.PasswordTextBoxStrengthColorLow,
            _ => UXStyleGuides.PasswordTextBoxStrengthColorNone,
        };
    }

    private void OnRevealMouseDown(object sender, MouseEventArgs e)
    {
        // Clearing PasswordChar to '\0' shows the plain text while the button is held. The helper
        // text is stashed and blanked for the same span.
        helperTextSave = ctlTextBox.HelperText;
        ctlTextBox.HelperText = string.Empty;
        ctlTextBox.PasswordChar = '\0';
    }

    private void OnRevealMouseUp(object sender, MouseEventArgs e)
    {
        ctlTextBox.PasswordChar = passwordCharValue;
        ctlTextBox.HelperText = helperTextSave;
    }

    private void OnCtlTextChanged(object sender, EventArgs e)
    {
        if (this.TextChanged != null)
        {
            this.TextChanged(this, e);
        }
    }

    /// <summary>
    /// Example: a 200x30 control with the bar shown places the inner box at (1, 1), sized 198x23.
    /// Without the bar it is 198x28.
    /// </summary>
    private void ResizeControls()
    {
        Point point = new Point(1, 1);
        int width = base.Width - 2;
        int height = base.Height - 2;
        if (ShowStrengthBar)
        {
            height -= 5;
        }

        // OnResize can run before the constructor assigns ctlTextBox, so the inner box is only
        // touched once it exists.
        if (ctlTextBox != null)
        {
            ctlTextBox.Size = new Size(width, height);
            ctlTextBox.Location = point;
        }
    }
}

/// <summary>
/// Kept only so older code compiles; it just passes DarkUI to the base constructor.
/// </summary>
[Obsolete("Use UXPasswordTextBox with a DarkUI color scheme instead")]
[ToolboxItem(false)]
public class UXPasswordTextBoxDarkUI : UXPasswordTextBox
{
    public UXPasswordTextBoxDarkUI()
        : base(UXTextBox.ColorScheme.DarkUI)
    {
    }
}

/// <summary>
/// Kept only so older code compiles; it just passes LightUI to the base constructor.
/// </summary>
[ToolboxItem(false)]
[Obsolete("Use UXPasswordTextBox with a LightUI color scheme instead")]
public class UXPasswordTextBoxLightUI : UXPasswordTextBox
{
    public UXPasswordTextBoxLightUI()
        : base(UXTextBox.ColorScheme.LightUI)
    {
    }
}
