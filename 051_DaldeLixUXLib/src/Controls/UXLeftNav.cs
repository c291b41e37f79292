using System.ComponentModel;

namespace DaldeLix.UXLib.Controls;

/// <summary>
/// Hosts the main entries in an inner fill panel. Every entry docks Top, so the entry with the
/// highest index in panelNavItems.Controls is drawn at the top and index 0 at the bottom. The
/// index-based members below rely on that.
/// </summary>
public class UXLeftNav : Panel
{
    private readonly Panel panelNavItems;

    public UXLeftNav()
    {
        SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        panelNavItems = new Panel() { Dock = DockStyle.Fill };

        AutoScroll = true;
        AutomationId = string.Empty;

        Controls.Add(panelNavItems);
    }

    [Bindable(true)]
    [Category("Data")]
    [Description("Sets the user-defined data used for automation testing purposes.")]
    [DefaultValue("")]
    [Localizable(false)]
    [TypeConverter(typeof(StringConverter))]
    public object AutomationId { get; set; }

    [DefaultValue(true)]
    public override bool AutoScroll
    {
        get { return base.AutoScroll; }
        set { base.AutoScroll = value; }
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
    public UXLeftNavItem SelectedNavItem { get; private set; }

    public void AddItem(UXLeftNavItem item, int listOrder)
    {
        item.ListOrder = listOrder;
        item.Location = new Point(0, 0);
        item.Dock = DockStyle.Top;
        item.Visible = true;

        // Read the controls back top to bottom (highest index first) so the list is in display
        // order.
        var controls = new List<Control>();
        for (int i = panelNavItems.Controls.Count - 1; i >= 0; i--)
        {
            controls.Add(panelNavItems.Controls[i]);
        }
        panelNavItems.Controls.Clear();

        int insertIdx = 0;
        // Insert before the first entry with a larger ListOrder, so an entry with an equal
        // ListOrder lands after those already there. Example: orders 1, 2, 2, 5 plus a new 2 give
        // 1, 2, 2, 2 (new), 5.
        for (insertIdx = 0; insertIdx < controls.Count; insertIdx++)
        {
            if (controls[insertIdx] is UXLeftNavItem itm && itm.ListOrder > listOrder)
            {
                break;
            }
        }
        controls.Insert(insertIdx, item);

        UXLeftNavItem nextItem = null;
        // Re-add from the end of the list so its first element ends with the highest index and
        // docks at the top. TabIndex follows display order starting at 1. Prev/next links are
        // rebuilt for every entry, not just the new one.
        for (int i = controls.Count - 1; i >= 0; i--)
        {
            if (controls[i] is UXLeftNavItem itm)
            {
                itm.PrevItem = (i - 1 >= 0 ? controls[i - 1] as UXLeftNavItem : null);
                itm.NextItem = nextItem;
                nextItem = itm;
            }

            controls[i].TabIndex = i + 1;
            panelNavItems.Controls.Add(controls[i]);
        }
    }

    public UXLeftNavItem FindItem(string text)
    {
        // Searches in display order, so with duplicate header text the topmost match wins. Returns
        // null when no entry matches.
        for (int i = panelNavItems.Controls.Count - 1; i >= 0; i--)
        {
            if (panelNavItems.Controls[i] is UXLeftNavItem navItem && navItem.HeaderText == text)
            {
                return (UXLeftNavItem)panelNavItems.Controls[i];
            }
        }
        return null;
    }

    public UXLeftNavItem GetFirstItem()
    {
        // The topmost entry has the highest index. Returns null when the menu is empty.
        return FindItem(panelNavItems.Controls.Count - 1);
    }

    public UXLeftNavItem FindNextItem(UXLeftNavItem navItem)
    {
        // Next walks leaf entries. From a main entry it goes to the next main entry, not into its
        // own sub-entries. The end of a group continues at the next main entry, or at that entry's
        // first sub-entry if it has any. Returns null at the end.
        var retVal = navItem.NextItem;
        if (retVal != null || navItem.IsSubItem == false)
        {
            return retVal;
        }

        // If Left Nav item is a sub item, then this is a special case. If NavItem has children,
        // return the first child. Othewise return the next parent item.
        retVal = navItem.ParentItem.NextItem;
        if (retVal is not null && retVal.SubItemCount > 0)
        {
            retVal = retVal.FirstSubItem;
        }

        return retVal;
    }

    public UXLeftNavItem FindPrevItem(UXLeftNavItem navItem)
    {
        // Mirrors FindNextItem: stepping back into a main entry that has sub-entries lands on its
        // last sub-entry instead of the entry itself.
        var retVal = navItem.PrevItem;
        if (navItem.IsSubItem)
        {
            if (retVal != null)
            {
                return retVal;
            }

            // If Left Nav sub item, this is a special case. Find the
            // parent item and check to see if it has a previous item
            retVal = navItem.ParentItem.PrevItem;
        }

        if (retVal is not null && retVal.SubItemCount > 0)
        {
            retVal = retVal.LastSubItem;
        }

        return retVal;
    }

    public bool IsFirstItem(UXLeftNavItem navItem)
    {
        if (navItem.IsSubItem)
        {
            // A sub-entry is first only as the first child of the topmost main entry.
            return navItem.ParentItem.FirstSubItem == navItem && IsFirstItem(navItem.ParentItem);
        }
        int idx = FindItemIdx(navItem);
        // The top of the list has the highest index (see AddItem).
        return (idx == panelNavItems.Controls.Count - 1);
    }

    public bool IsLastItem(UXLeftNavItem navItem)
    {
        if (navItem.IsSubItem)
        {
            // A sub-entry is last only as the last child of the bottom main entry.
            return navItem.ParentItem.LastSubItem == navItem && IsLastItem(navItem.ParentItem);
        }
        int idx = FindItemIdx(navItem);
        // Index 0 docks at the bottom.
        return (idx == 0);
    }

    /// <summary>
    /// Fills one band per main entry, stacked from clientRect.Top in display order, using each
    /// entry's state-dependent BackColor. A band's height includes any shown sub-entries because
    /// the entry auto-sizes around them.
    /// </summary>
    public void PaintFrame(PaintEventArgs e, Rectangle clientRect)
    {
        if (Visible == false)
        {
            return;
        }

        int top = clientRect.Top;
        for (int i = panelNavItems.Controls.Count - 1; i >= 0; i--)
        {
            if (panelNavItems.Controls[i] is UXLeftNavItem navItem)
            {
                using (var brush = new SolidBrush(navItem.BackColor))
                {
                    e.Graphics.FillRectangle(brush, new Rectangle(clientRect.Left, top, clientRect.Width, navItem.Height));
                }
                top += navItem.Height;
            }
        }
    }

    public void SelectItem(UXLeftNavItem item)
    {
        if (item == null || SelectedNavItem == item)
        {
            return;
        }
        // Layout is suspended so collapsing one group and expanding another lay out only once.
        SuspendLayout();

        UXLeftNavItem rootNavItem = item.ParentItem;
        if (SelectedNavItem != null)
        {
            SelectedNavItem.Selected = false;

            // If SelectedNavItem is a SubItem, ensure SelectedNavItem (leaf node) and rootNavItem
            // (all other nodes) are properly in expanded or collapsed state
            var selectedNavRootItem = SelectedNavItem.ParentItem;
            // A previous sub-entry's group collapses only when the new item is in another group. A
            // previous main entry is collapsed even if the new item is one of its children; it is
            // expanded again below.
            if (SelectedNavItem.IsSubItem && selectedNavRootItem != rootNavItem)
            {
                selectedNavRootItem.Expanded = false;
            }
            else if (selectedNavRootItem == null)
            {
                SelectedNavItem.Expanded = false;
            }
        }

        SelectedNavItem = item;
        if (rootNavItem is not null)
        {
            rootNavItem.Expanded = true;
        }
        else
        {
            item.Expanded = true;
        }
        SelectedNavItem.Selected = true;
        // Keyboard focus moves to the selected entry so its focus cue is drawn there.
        _ = SelectedNavItem.Focus();

        ResumeLayout();
    }

    /// <summary>
    /// Find a left nav item based on the passed in index or 
    /// returns null if a left nav item was not found.
    /// </summary>
    /// <param name="itemIdx"></param>
    /// <returns></returns>
    private UXLeftNavItem FindItem(int itemIdx)
    {
        // Don't allow idx outside of the controls range
        if (itemIdx < 0 || itemIdx > panelNavItems.Controls.Count - 1)
        {
            return null;
        }

        // Search the controls for a UXLeftNavItem. Return null if not
        // found.
        for (int i = itemIdx; i >= 0; i--)
        {
            if (panelNavItems.Controls[i] is UXLeftNavItem navItem)
            {
                return navItem;
            }
        }
        return null;
    }

    /// <summary>
    /// Find the index of a nav item. Returns -1 if
    /// not found
    /// </summary>
    /// <param name="navItem"></param>
    /// <returns></returns>
    private int FindItemIdx(UXLeftNavItem navItem)
    {
        // Walk through the main controls to find the item. If not,
        // return -1 (not found)
        if (navItem.IsSubItem)
        {
            // Item is a sub item. Find it in the sub items
            return navItem.ParentItem.FindSubItemIdx(navItem);
        }
        else
        {
            // Item is not a sub item, find it in the main controls
            for (int i = panelNavItems.Controls.Count - 1; i >= 0; i--)
            {
                if (panelNavItems.Controls[i] is UXLeftNavItem item && item == navItem)
                {
                    return i;
                }
            }
        }
        return -1;
    }
}
