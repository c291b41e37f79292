/*
 * Draws a progress bar entirely in code: first a background texture, then a solid fill sized by
 * Value. While enabled with a frame set, each paint draws the next of nine loader frames and wraps
 * around, so the animation advances only when something repaints the control. A disabled control,
 * or an unknown scheme, uses one static background image instead. The Scheme setter chooses the
 * colours, static images and frame set, and restarts the frame cycle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DaldeLix.UXLib.Controls;

[ToolboxItem(true)]
public class UXProgressBar : ProgressBar
{
    public enum ColorScheme
    {
        LightUI,
        DarkUI
    }

    private ColorScheme scheme;

    /// <summary>
    /// Index of the frame the next paint will draw; it wraps to 0 after the last frame.
    /// </summary>
    private int backImageIdx;

    private Image[] backImages;

    /// <summary>
    /// Shared by all instances; each instance keeps its own frame index.
    /// </summary>
    private static readonly Image[] backImagesDarkUI = new Image[9]
    {
        Resources.ProgressLoaderDarkUI_01, Resources.ProgressLoaderDarkUI_02, Resources.ProgressLoaderDarkUI_03, Resources.ProgressLoaderDarkUI_04, Resources.ProgressLoaderDarkUI_05, Resources.ProgressLoaderDarkUI_06, Resources.ProgressLoaderDarkUI_07, Resources.ProgressLoaderDarkUI_08,
        Resources.ProgressLoaderDarkUI_09
    };

    private static readonly Image[] backImagesLightUI = new Image[9]
    {
        Resources.ProgressLoaderLightUI_01, Resources.ProgressLoaderLightUI_02, Resources.ProgressLoaderLightUI_03, Resources.ProgressLoaderLightUI_04, Resources.ProgressLoaderLightUI_05, Resources.ProgressLoaderLightUI_06, Resources.ProgressLoaderLightUI_07, Resources.ProgressLoaderLightUI_08,
        Resources.ProgressLoaderLightUI_09
    };

    public UXProgressBar()
        : this(ColorScheme.LightUI)
    {
    }

    public UXProgressBar(ColorScheme scheme)
    {
        SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint, value: true);
        DoubleBuffered = true;
        Scheme = scheme;
    }

    public Color BarColorNormal
    {
        get;
        protected set;
    }

    public Color BarColorDisabled
    {
        get;
        protected set;
    }

    public Image BackImageNormal
    {
        get;
        protected set;
    }

    public Image BackImageDisabled
    {
        get;
        protected set;
    }

    [Localizable(false)]
    [Category("Appearance")]
    [DefaultValue(ColorScheme.LightUI)]
    [Description("Sets the color scheme for the control.")]
    public ColorScheme Scheme
    {
        get
        {
            return scheme;
        }
        set
        {
            scheme = value;
            // Restarts the animation at the first frame of the newly chosen set.
            backImageIdx = 0;
            switch (value)
            {
                case ColorScheme.LightUI:
                    BarColorNormal = UXStyleGuides.ProgressBarLightUINormalBarColor;
                    BarColorDisabled = UXStyleGuides.ProgressBarLightUIDisabledBarColor;
                    BackImageNormal = Resources.ProgressLoaderLightUINormal;
                    BackImageDisabled = Resources.ProgressLoaderLightUIDisabled;
                    backImages = backImagesLightUI;
                    break;
                case ColorScheme.DarkUI:
                    BarColorNormal = UXStyleGuides.ProgressBarDarkUINormalBarColor;
                    BarColorDisabled = UXStyleGuides.ProgressBarDarkUIDisabledBarColor;
                    BackImageNormal = Resources.ProgressLoaderDarkUINormal;
                    BackImageDisabled = Resources.ProgressLoaderDarkUIDisabled;
                    backImages = backImagesDarkUI;
                    break;
                default:
                    // An undefined scheme value keeps the previous colours and static images and
                    // only drops the frame set, so painting uses the static background.
                    backImages = null;
                    break;
            }
            Invalidate();
        }
    }

    protected override void OnEnabledChanged(EventArgs e)
    {
        // Forces a repaint so the disabled colours and image appear right away.
        Invalidate();
        base.OnEnabledChanged(e);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        PaintBackground(e);
        // Example: Minimum 0, Maximum 100, Value 25 and width 200 give 200 × 25 / 100 = 50. Since
        // Value stays within the range, Maximum equal to Minimum makes Value − Minimum zero, so
        // the guard also prevents division by zero.
        int fillWidth = base.Value - base.Minimum == 0
            ? 0
            : base.ClientRectangle.Width * (base.Value - base.Minimum) / (base.Maximum - base.Minimum);
        using (SolidBrush brush = new SolidBrush(base.Enabled ? BarColorNormal : BarColorDisabled))
        {
            e.Graphics.FillRectangle(brush, new Rectangle(0, 0, fillWidth, base.ClientRectangle.Height));
        }
    }

    protected virtual void PaintBackground(PaintEventArgs e)
    {
        // Animated frames are used only while enabled; the disabled state always shows the static
        // disabled image.
        if (base.Enabled && backImages != null && backImages.Length != 0)
        {
            using (TextureBrush brush = new TextureBrush(backImages[backImageIdx]))
            {
                e.Graphics.FillRectangle(brush, base.ClientRectangle);
            }

            // Advancing inside the paint means every repaint, for any reason, moves the animation
            // one frame.
            if (++backImageIdx >= backImages.Length)
            {
                backImageIdx = 0;
            }
        }
        else
        {
            using (TextureBrush brush2 = new TextureBrush(base.Enabled ? BackImageNormal : BackImageDisabled))
            {
                e.Graphics.FillRectangle(brush2, base.ClientRectangle);
            }
        }
    }
}

[ToolboxItem(false)]
[Obsolete("Use UXProgressBar with a DarkUI color scheme instead")]
public class UXProgressBarDarkUI : UXProgressBar
{
    public UXProgressBarDarkUI()
        : base(UXProgressBar.ColorScheme.DarkUI)
    {
    }
}

[ToolboxItem(false)]
[Obsolete("Use UXProgressBar with a LightUI color scheme instead")]
public class UXProgressBarLightUI : UXProgressBar
{
    public UXProgressBarLightUI()
        : base(UXProgressBar.ColorScheme.LightUI)
    {
    }
}
