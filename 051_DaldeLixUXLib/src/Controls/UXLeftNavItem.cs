/*
 * Builds one entry of the left navigation as a header button stacked above a panel of child
 * entries, and the panel is shown only while the entry is expanded. Children are added through
 * AddSubItem, which restyles them as sub-entries, re-sorts the panel by ListOrder and rewires each
 * child's PrevItem and NextItem links. The first, last and find members then read that panel order
 * back. Expanded drives both the panel's visibility and the computed BackColor, and expanding or
 * collapsing a child pushes the same state up to its parent. Clicks on the inner header button are
 * re-raised as this control's own Click.
 */
using System.ComponentModel;

namespace DaldeLix.UXLib.Controls;

[ToolboxItem(true)]
public class UXLeftNavItem : UXUserControl
{
    private readonly UXLeftNavItemControl mainItem;
    private readonly Panel panelSubItems;
    private bool expanded;

    public UXLeftNavItem() : this(null)
    {
    }

    /// <summary>
    /// Derived types can pass their own header control. Null falls back to a plain
    /// UXLeftNavItemControl, which gets the main-entry fonts, colours and padding here; AddSubItem
    /// later overrides these for children.
    /// </summary>
    protected UXLeftNavItem(UXLeftNavItemControl ctlItem) : base()
    {
        SetStyle(ControlStyles.SupportsTransparentBackColor, true);

        mainItem = ctlItem ?? new UXLeftNavItemControl();
        mainItem.Dock = DockStyle.Top;
        mainItem.NormalFont = UXStyleGuides.LeftNavMainItemHeaderFont;
        mainItem.SelectedFont = UXStyleGuides.LeftNavMainItemHeaderFont;
        mainItem.NormalTextColor = UXStyleGuides.LeftNavMainItemHeaderTextColor;
        mainItem.SelectedTextColor = UXStyleGuides.LeftNavMainItemHeaderTextColor;
        mainItem.DescriptionColor = UXStyleGuides.LeftNavMainItemDescriptionTextColor;
        mainItem.DescriptionFont = UXStyleGuides.LeftNavMainItemDescriptionFont;
        mainItem.Padding = UXStyleGuides.LeftNavMainItemPadding;
        mainItem.Click += OnMainItemClick;

        // Starts hidden because expanded is still false at this point; afterwards its visibility
        // follows the Expanded setter.
        panelSubItems = new Panel()
        {
            Dock = DockStyle.Fill,
            Visible = Expanded,
            AutoSize = true,
            AutoSizeMode = AutoSizeMode.GrowAndShrink
        };

        // The panel is added first and the header is then sent to the back. The back-most docked
        // control is laid out first, so the header claims the top strip and the Fill panel takes
        // the space below it.
        Controls.Add(panelSubItems);
        Controls.Add(mainItem);
        mainItem.SendToBack();

        SubItemColor = Color.Transparent;
        SelectedBackColor = UXStyleGuides.LeftNavSelectedBackColor;
        NormalBackColor = UXStyleGuides.LeftNavNormalBackColor;
        ShowDivider = true;

        Location = new Point(0, 0);
        // AutoSize and AutoSizeMode are written on base because the public overrides below discard
        // any assignment, so the entry keeps growing and shrinking with its header plus visible
        // children.
        base.AutoSize = true;
        base.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        AutoScroll = false;
        DoubleBuffered = true;
        Padding = UXStyleGuides.LeftNavItemPadding;
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override bool AutoSize
    {
        get { return base.AutoSize; }
        // The empty setter ignores designer and caller assignments, so the sizing mode set in the
        // constructor stays in force.
        set { }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new AutoSizeMode AutoSizeMode
    {
        get { return base.AutoSizeMode; }
        set { }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Color BackColor
    {
        // The colour is derived on each read rather than stored. Sub-entries use SubItemCount's
        // sibling SubItemColor, and a main entry uses NormalBackColor while collapsed and
        // SelectedBackColor while expanded. The Expanded setter invalidates, which repaints the
        // entry in the new colour.
        get
        {
            if (DesignMode)
            {
                return SystemColors.Window;
            }
            else if (mainItem.IsSubItem)
            {
                return SubItemColor;
            }
            else if (!Expanded)
            {
                return NormalBackColor;
            }
            else
            {
                return SelectedBackColor;
            }
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    protected override Size DefaultSize
    {
        get { return new Size(96, 32); }
    }

    [Category("Appearance")]
    [DefaultValue("")]
    [Description("The text to display for the component description.")]
    public string DescriptionText
    {
        get { return mainItem.DescriptionText; }
        set { mainItem.DescriptionText = value; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool Expanded
    {
        get { return expanded; }
        // Only a real change does anything, which also ends the upward recursion. Setting a child
        // to true sets its parent true, and a main entry's ParentItem is null, so the chain stops
        // there. Collapsing a child likewise collapses its parent.
        set
        {
            if (value != expanded)
            {
                expanded = value;
                panelSubItems.Visible = value;
                if (ParentItem != null)
                {
                    ParentItem.Expanded = value;
                }
                Invalidate();
            }
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Font Font
    {
        get { return base.Font; }
        set { base.Font = value; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Color ForeColor
    {
        get { return base.ForeColor; }
        set { base.ForeColor = value; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public UXLeftNavItem FirstSubItem
    {
        // AddSubItem re-adds children in reverse, so the child with the lowest ListOrder ends up
        // at the highest index and is laid out at the top. Scanning from the end returns that
        // child and skips controls that are not entries.
        get
        {
            for (int i = panelSubItems.Controls.Count - 1; i >= 0; i--)
            {
                if (panelSubItems.Controls[i] is UXLeftNavItem)
                {
                    return (UXLeftNavItem)panelSubItems.Controls[i];
                }
            }
            return null;
        }
    }

    [Category("Appearance")]
    [DefaultValue("")]
    [Description("The text to display for the component header.")]
    public string HeaderText
    {
        get { return mainItem.Text; }
        set { mainItem.Text = value; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool IsAnyChildSelected
    {
        get
        {
            // Sub-entries answer false without looking at their own panel.
            if (IsSubItem)
            {
                return false;
            }

            for (int i = panelSubItems.Controls.Count - 1; i >= 0; i--)
            {
                if (panelSubItems.Controls[i] is UXLeftNavItem item && item.Selected)
                {
                    return true;
                }
            }
            return false;
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool IsSubItem
    {
        get { return mainItem.IsSubItem; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public UXLeftNavItem LastSubItem
    {
        get
        {
            // Mirrors FirstSubItem: index 0 holds the child added last, which has the highest
            // ListOrder and sits at the bottom.
            for (int i = 0; i < panelSubItems.Controls.Count; i++)
            {
                if (panelSubItems.Controls[i] is UXLeftNavItem)
                {
                    return (UXLeftNavItem)panelSubItems.Controls[i];
                }
            }
            return null;
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int ListOrder { get; set; }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    protected UXLeftNavItemControl MainItem
    {
        get { return mainItem; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public UXLeftNavItem NextItem { get; set; }

    [Category("Appearance")]
    [DefaultValue(typeof(Color), "0xf0f0f0")]
    [Description("The component's normal background color.")]
    public Color NormalBackColor { get; set; }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new Padding Padding
    {
        get { return base.Padding; }
        set { base.Padding = value; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public object PanelObject { get; set; }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    protected Panel PanelSubItems
    {
        get { return panelSubItems; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public UXLeftNavItem ParentItem
    {
        // A sub-entry lives inside panelSubItems, so its grandparent control is the owning entry.
        // Main entries report null wherever they are hosted.
        get
        {
            if (IsSubItem == false)
            {
                return null;
            }

            if (Parent.Parent is UXLeftNavItem item)
            {
                return item;
            }

            return null;
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public UXLeftNavItem PrevItem { get; set; }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool Selected
    {
        get { return mainItem.Selected; }
        set { mainItem.Selected = value; }
    }

    [Category("Appearance")]
    [DefaultValue(typeof(Color), "White")]
    [Description("The component's selected background color.")]
    public Color SelectedBackColor { get; set; }

    [Category("Appearance")]
    [DefaultValue(true)]
    [Description("Set to hide or show the divider line.")]
    public bool ShowDivider { get; set; }

    [Category("Appearance")]
    [DefaultValue(typeof(Color), "Transparent")]
    [Description("The subitem color of the component.")]
    public Color SubItemColor { get; set; }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    protected virtual Padding SubItemPadding
    {
        get { return UXStyleGuides.LeftNavSubItemPadding; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int SubItemCount
    {
        // Counts every control in the sub panel, including any that are not UXLeftNavItem
        // instances.
        get { return panelSubItems.Controls.Count; }
    }

    public void AddSubItem(UXLeftNavItem item, int listOrder)
    {
        // Set up the proper properties in the item
        item.Dock = DockStyle.Top;
        // Writing the child's private mainItem marks it as a sub-entry, which changes what its
        // ParentItem, BackColor, IsAnyChildSelected and divider painting do. It also swaps in the
        // sub-entry fonts, text colours and the overridable SubItemPadding.
        item.mainItem.IsSubItem = true;
        item.mainItem.NormalFont = UXStyleGuides.LeftNavSubItemNormalFont;
        item.mainItem.SelectedFont = UXStyleGuides.LeftNavSubItemSelectedFont;
        item.mainItem.NormalTextColor = UXStyleGuides.LeftNavSubItemNormalTextColor;
        item.mainItem.SelectedTextColor = UXStyleGuides.LeftNavSubItemSelectedTextColor;
        item.mainItem.Padding = SubItemPadding;
        item.Visible = true;
        item.Padding = new Padding(0, 0, 0, 0);
        item.ListOrder = listOrder;

        // Copies the children out in reverse panel order, which is ascending ListOrder, then
        // empties the panel so every child can be re-added in the new order.
        var controls = new List<Control>();
        for (int i = panelSubItems.Controls.Count - 1; i >= 0; i--)
        {
            controls.Add(panelSubItems.Controls[i]);
        }
        panelSubItems.Controls.Clear();

        int insertIdx;
        // The new item goes before the first child with a strictly larger ListOrder, so equal
        // values keep their insertion order. With existing orders 1, 3, 3, a new 3 lands at index
        // 3 and a new 2 lands at index 1.
        for (insertIdx = 0; insertIdx < controls.Count; insertIdx++)
        {
            if (controls[insertIdx] is UXLeftNavItem itm && itm.ListOrder > listOrder)
            {
                break;
            }
        }
        controls.Insert(insertIdx, item);

        // Update the prev items and add the controls in reverse order (due to
        // dock top being used). Set up prev and next item for each
        UXLeftNavItem nextItem = null;
        // Walking the sorted list backwards lets nextItem carry the nearest entry already
        // processed, skipping other controls. PrevItem instead reads the immediate predecessor, so
        // it becomes null when that predecessor is not an entry. TabIndex follows the sorted
        // position starting at 1, and adding from the end puts the first-sorted control in the top
        // slot.
        for (int i = controls.Count - 1; i >= 0; i--)
        {
            if (controls[i] is UXLeftNavItem itm)
            {
                itm.PrevItem = (i - 1 >= 0 ? controls[i - 1] as UXLeftNavItem : null);
                itm.NextItem = nextItem;
                nextItem = itm;
            }

            controls[i].TabIndex = i + 1;
            panelSubItems.Controls.Add(controls[i]);
        }
    }

    /// <summary>
    /// Creates a default-styled entry with only its header text set, adds it as a child and returns
    /// it so the caller can keep configuring it.
    /// </summary>
    public UXLeftNavItem AddSubItem(string itemText, int listOrder = 0)
    {
        UXLeftNavItem item = new()
        {
            HeaderText = itemText
        };

        AddSubItem(item, listOrder);
        return item;
    }

    /// <summary>
    /// Locate the index based on the itemIdx; returns null if itemIdx is out of
    /// bounds or idx is not a LeftNavItem
    /// </summary>
    /// <param name="itemIdx"></param>
    /// <returns></returns>
    public UXLeftNavItem FindSubItem(int itemIdx)
    {
        // Don't allow idx outside of the controls range
        if (itemIdx < 0 || itemIdx > panelSubItems.Controls.Count - 1)
        {
            return null;
        }

        // Search the controls for a UXLeftNavItem. Return null if not
        // found.
        for (int i = itemIdx; i >= 0; i--)
        {
            // Scanning toward index 0 moves down the visual list, so an index holding a non-entry
            // control yields the nearest entry below it. For example, with three entries and
            // itemIdx 2, the top child is returned.
            if (panelSubItems.Controls[i] is UXLeftNavItem navItem)
            {
                return navItem;
            }
        }
        return null;
    }

    /// <summary>
    /// Find a sub item idx
    /// </summary>
    /// <param name="navItem"></param>
    /// <returns></returns>
    public int FindSubItemIdx(UXLeftNavItem navItem)
    {
        // Walk through the main controls to find the item. If not,
        // return -1 (not found)
        for (int i = panelSubItems.Controls.Count - 1; i >= 0; i--)
        {
            // The returned value is a panel position, where Count - 1 is the top child and 0 is
            // the bottom one.
            if (panelSubItems.Controls[i] is UXLeftNavItem item && item == navItem)
            {
                return i;
            }
        }
        return -1;
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        // Only main entries get the divider. It is drawn on the bottom pixel row across the full
        // width, so it sits below the header and any expanded children.
        if (mainItem.IsSubItem == false && ShowDivider)
        {
            using (Pen pen = new(UXStyleGuides.LeftNavDividerColor))
            {
                e.Graphics.DrawLine(pen, 0, Height - 1, Width, Height - 1);
            }
        }
    }

    private void OnMainItemClick(object sender, EventArgs e)
    {
        // Re-raising through OnClick lets handlers attached to the nav entry fire when the inner
        // header button is clicked.
        OnClick(e);
    }
}
