/*
 * Builds a vertical drop-down menu panel whose items are UXDropDownMenuItem buttons stacked with
 * top docking and kept sorted by each item's ListOrder. The Scheme property sets the background
 * and divider colours, and new items created through AddItem(string, int) take the same scheme.
 * AddItem rebuilds the whole Controls collection on each insert so that docking order and tab
 * order follow ListOrder. SetActiveItem marks items by their text and can hide the active one. The
 * menu paints its own divider line, and OnPaintParent lets a host fill the strip below the menu's
 * top edge.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DaldeLix.UXLib.Controls
{
    public class UXDropDownMenu : UserControl
    {
        public enum ColorScheme { Clarity3, Clarity4 }

        /// <summary>
        /// Backing field for Scheme; it is only written through the Scheme setter, which also
        /// derives both colours from it.
        /// </summary>
        ColorScheme scheme;

        public UXDropDownMenu() :
            this(ColorScheme.Clarity3)
        {
        }

        public UXDropDownMenu(ColorScheme scheme)
        {
            // Transparent back colour support is enabled, but the back colour actually used comes
            // from Scheme, because the public BackColor setter below discards its value.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            DoubleBuffered = true;
            // Tab stops belong to the items, not the menu; the hidden TabStop setter keeps this
            // false.
            base.TabStop = false;

            this.HideActiveItem = true;

            // Going through the property instead of the field applies the scheme's colours at
            // construction.
            this.Scheme = scheme;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
            }
        }

        Color dividerColor;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color DividerColor
        {
            get
            {
                return dividerColor;
            }
            // Only settable here or in subclasses; setting it repaints so the new divider shows at
            // once.
            protected set
            {
                dividerColor = value;
                Invalidate();
            }
        }

        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("Sets a value which causes the active item to not be displayed in the menu list.")]
        public bool HideActiveItem
        {
            get;
            set;
        }

        [Localizable(false)]
        [Category("Appearance")]
        [DefaultValue(ColorScheme.Clarity3)]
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

                // Any value other than Clarity4 falls to the dark default colours.
                switch (scheme)
                {
                    case ColorScheme.Clarity4:
                        {
                            base.BackColor = Color.FromArgb(244, 244, 244);
                            // The DividerColor setter already invalidates; the Invalidate below
                            // also covers the BackColor change.
                            DividerColor = Color.FromArgb(204, 204, 204);
                        }
                        break;
                    default:
                        {
                            base.BackColor = Color.FromArgb(32, 34, 36);                        
                            DividerColor = Color.FromArgb(50, 51, 53);
                        }
                        break;
                }

                Invalidate();
            }
        }

        [DefaultValue(false)]
        public new bool TabStop
        {
            get
            {
                return base.TabStop;
            }
            // Ignored, so the base TabStop stays false as set in the constructor.
            set
            {
            }
        }

        /// <summary>
        /// The item gets full width and top docking, and its ListOrder is stored so later inserts
        /// can place themselves relative to it.
        /// </summary>
        public void AddItem(UXDropDownMenuItem item, int listOrder)
        {
            item.ListOrder = listOrder;
            item.Location = new Point(0, 0);
            item.Size = new Size(Width, item.Height);
            item.Dock = DockStyle.Top;
            item.Visible = true;
            item.TabStop = true;

            List<Control> newControlOrder = new List<Control>();
            // The Controls collection is copied in reverse, so newControlOrder runs from the last
            // docked control to the first, which is the top-to-bottom order for top-docked
            // controls.
            for (int i = Controls.Count - 1; i >= 0; i--)
            {
                newControlOrder.Add(Controls[i]);
            }
            Controls.Clear();
            // place into the correct order - only adjust for UXDropDownMenuItem
            int controlIndex = 0;
            // The scan stops at the first item with a larger ListOrder, so an equal ListOrder goes
            // after the existing ones; other control types are passed over and keep their place.
            // For example, with items ordered 1 and 3, a new item with order 2 lands at index 1.
            for (; controlIndex < newControlOrder.Count; controlIndex++)
            {
                if ((newControlOrder[controlIndex] as UXDropDownMenuItem) != null && ((UXDropDownMenuItem)newControlOrder[controlIndex]).ListOrder > listOrder)
                {
                    break;
                }
            }
            newControlOrder.Insert(controlIndex, item);
            // now readd them all
            for (int i = newControlOrder.Count - 1; i >= 0; i--)
            {
                Control newControl = newControlOrder[i];
                newControl.TabIndex = i + 1;
                Controls.Add(newControl);
            }

            Invalidate();
        }

        public UXDropDownMenuItem AddItem(string text, int listOrder)
        {
            UXDropDownMenuItem item = new UXDropDownMenuItem(this.Scheme) {
                                            Text = text, TabStop = true
                                       };
            AddItem(item, listOrder);

            Invalidate();

            return item;
        }

        /// <summary>
        /// Fills from x = 1 and from this menu's top down to the bottom of parentRect. For example,
        /// Location (0, 40), width 200 and parent height 500 give the rectangle (1, 40, 199, 460).
        /// Schemes other than Clarity3 also draw a right edge line at x = 199.
        /// </summary>
        public void OnPaintParent(PaintEventArgs e, Rectangle parentRect)
        {
            var rect = new Rectangle(Location, Size);

            using (var backgroundBrush = new SolidBrush(this.BackColor))
            {
                var dropDownArea = new Rectangle(1, rect.Top, Width+rect.Left-1, parentRect.Height - rect.Top);
                e.Graphics.FillRectangle(backgroundBrush, dropDownArea);

                if (Scheme != ColorScheme.Clarity3)
                {
                    using (var borderPen = new Pen(DividerColor))
                    {
                        e.Graphics.DrawLine(borderPen, dropDownArea.Right - 1, dropDownArea.Top, dropDownArea.Right - 1, dropDownArea.Bottom - 1);
                    }
                }
            }
        }

        public void RemoveItem(UXDropDownMenuItem item)
        {
            Controls.Remove(item);
        }

        /// <summary>
        /// Only the first control whose text matches is removed; an unmatched text just repaints.
        /// </summary>
        public void RemoveItem(string text)
        {
            UXDropDownMenuItem item = FindItem(text);
            if (item != null)
            {
                Controls.Remove(item);
            }

            Invalidate();
        }

        /// <summary>
        /// Every item whose text equals the argument is marked active; all others are cleared.
        /// While HideActiveItem is true, the active items are hidden and the rest are shown.
        /// </summary>
        public void SetActiveItem(string text)
        {
            foreach (var control in Controls)
            {
                UXDropDownMenuItem item = control as UXDropDownMenuItem;
                if (item != null)
                {
                    bool isActive = ((Control)control).Text == text;
                    item.ActiveItem = isActive;
                    item.Visible = !HideActiveItem || !isActive;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // At design time only a focus rectangle outlines the control.
            if (DesignMode)
            {
                ControlPaint.DrawFocusRectangle(e.Graphics, ClientRectangle);
                return;
            }

            // Clarity3 draws a top border across the width; other schemes draw a right border in
            // the last pixel column.
            if(Scheme == ColorScheme.Clarity3)
            {
                using (var borderPen = new Pen(DividerColor))
                {
                    e.Graphics.DrawLine(borderPen, 0, 0, Width, 0);
                }
            }
            else
            {
                using (var borderPen = new Pen(DividerColor))
                {
                    e.Graphics.DrawLine(borderPen, Width - 1, 0, Width - 1, Height - 1);
                }
            }
        }

        private UXDropDownMenuItem FindItem(string text)
        {
            // Returns the first control whose text matches, cast to an item, or null when none
            // match.
            foreach (var control in Controls)
            {
                if (((Control)control).Text == text)
                {
                    return (UXDropDownMenuItem)control;
                }
            }

            return null;
        }
    }
}
