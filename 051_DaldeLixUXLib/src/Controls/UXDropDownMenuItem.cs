/*
 * Supplies the buttons shown in UXDropDownMenu. Each item gets padding and a font from its colour
 * scheme. Its text colour is not stored but worked out on every read from the scheme and the
 * button state. The menu sets ListOrder to keep items sorted and sets ActiveItem to flag the
 * current selection, which changes the item's colour.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DaldeLix.UXLib.Controls
{
    [ToolboxItem(false)]
    public class UXDropDownMenuItem : UXBaseButton
    {
        UXDropDownMenu.ColorScheme scheme;

        public UXDropDownMenuItem() :
            this(UXDropDownMenu.ColorScheme.Clarity3)
        {
        }

        public UXDropDownMenuItem(UXDropDownMenu.ColorScheme scheme)
            : base()
        {
            // GrowOnly auto-sizing lets the item widen to fit its text but never shrink below its
            // current size. The transparent background lets the menu's scheme colour show through.
            this.AutoSize = true;
            this.BackColor = Color.Transparent;
            this.TextAlign = ContentAlignment.MiddleLeft;
            this.AutoSizeMode = AutoSizeMode.GrowOnly;

            // Set after the base constructor, so the scheme's padding and font replace any base
            // defaults.
            this.Scheme = scheme;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ActiveItem
        {
            get;
            set;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColor
        {
            get
            {
                switch (scheme)
                {
                    case UXDropDownMenu.ColorScheme.Clarity4:
                        {
                            if (!Enabled)
                            {
                                return Color.FromArgb(170, 170, 170);
                            }
                            else if (ActiveItem || IsPressed)
                            {
                                return Color.FromArgb(0, 125, 184);
                            }
                            else if (IsBrowsed)
                            {
                                return Color.FromArgb(107, 172, 222);
                            }
                            else
                            {
                                return Color.FromArgb(68, 68, 68);
                            }
                        }

                    default:
                        {
                            if (!Enabled)
                            {
                                return Color.FromArgb(170, 170, 170);
                            }
                            else if (ActiveItem || IsPressed)
                            {
                                return Color.FromArgb(246, 246, 246);
                            }
                            else if (IsBrowsed)
                            {
                                return Color.FromArgb(0, 133, 195);
                            }
                            else
                            {
                                // In the dark scheme the idle colour equals the disabled colour;
                                // only active, pressed and browsed items stand out.
                                return Color.FromArgb(170, 170, 170);
                            }
                        }
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ListOrder
        {
            get;
            set;
        }

        [Localizable(false)]
        [Category("Appearance")]
        [DefaultValue(UXDropDownMenu.ColorScheme.Clarity3)]
        [Description("Sets the color scheme for the control.")]
        public UXDropDownMenu.ColorScheme Scheme
        {
            get
            {
                return scheme;
            }
            set
            {
                scheme = value;

                // Each scheme pairs a left padding, 41 or 68, with its own font and size; any
                // value other than Clarity4 takes the default branch.
                switch (scheme)
                {
                    case UXDropDownMenu.ColorScheme.Clarity4:
                        {
                            Padding = new Padding(41, 10, 20, 10);
                            Font = UXFonts.Instance.GetMuseoSansForTorritixFont(14f, FontStyle.Regular, GraphicsUnit.Point);
                        }
                        break;
                    default:
                        {
                            Padding = new Padding(68, 10, 20, 10);
                            Font = UXFonts.Instance.GetMuseoForTorritixFont(10f, FontStyle.Regular, GraphicsUnit.Point);
                        }
                        break;
                }

                Invalidate();
            }
        }
    }
}
