using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;

namespace DaldeLix.UXLib.Controls
    {
    /// <summary>
    /// UXListBox control.
    /// </summary>
    /// 

    [ToolboxItem(false)]
    public class UXListBox : UserControl
    {
        /// <summary>
        /// Enumeration Style listing.version of list box
        /// </summary>
        public enum ColorScheme
        {
            /// <summary>
            /// UXListBox control visual appearance of Light UI
            /// </summary>
            LightUI = 0,

            /// <summary>
            /// UXListBox control visual appearance of Dark UI
            /// </summary>
            DarkUI,

        };

        /// <summary>
        /// This event is invoked when there is a change in selection index of the control UXListBox.
        /// </summary>
        public delegate void SelectedIndexChangedEventHandler(object sender, EventArgs e);

        /// <summary>
        /// This event is invoked when there is a change in selection index of the control UXListBox.
        /// </summary>
        public event SelectedIndexChangedEventHandler SelectedIndexChanged;

        /// <summary>
        /// This event is invoked when there is a change in selection index of the control UXListBox.
        /// </summary>
        public event SelectedIndexChangedEventHandler SelectedIndiciesChanged;

        /// <summary>
        /// This event is invoked when there is a change in list box control value or text.
        /// </summary>
        /// 
        public delegate void SelectedItemChangedEventHandler(object sender, EventArgs e);

        /// <summary>
        /// This event is invoked when there is a change in list box control value or text.
        /// </summary>
        public event SelectedItemChangedEventHandler SelectedItemChanged;


        private ColorScheme scheme;
        private static readonly Font font = new Font("Segoe UI", 10, FontStyle.Regular);
        private readonly ObservableCollection<Object> itemsCollection;
        private int scrollBarItemWidth;
        private bool scrollBarDisplayed;
        private bool selectOnHover;
        private int selectedIndex = -1;
        private readonly List<string> selectedId = new List<string>();
        private const int heightPadding = 12;
        private int maxTextWidth;
        private const int scrollBarWidth = 17;
        private int itemHeight = 20;
        private readonly UXScrollablePanel scrollablePanel = new UXScrollablePanel();
        private readonly ObservableCollection<int> selectedIndicies;
        private bool isDirty;

        /// <summary>
        /// UXListBox default constructor.
        /// </summary>
        public UXListBox() : this(ColorScheme.LightUI)
        {
        }

        #region < Properties >

        /// <summary>
        /// Gets or sets the border color.
        /// </summary>
        /// <value>Border color of control.</value>
        /// 
        [Category("Property"),
        Description("Gets or sets the border color.")]
        public Color BorderColor { get; set; } = Color.FromArgb(223, 223, 223);

        /// <summary>
        /// Gets or sets the unselected item background color.
        /// </summary>
        /// <value>Unselected listbox item background color.</value>
        [Category("Property"),
        Description("Gets or sets the unselected item background color.")]
        public Color NotSelectedBackgroundColor { get; set; } = Color.FromArgb(255, 255, 255);

        /// <summary>
        /// Gets or sets the selected item background color.
        /// </summary>
        /// <value>Selected listbox item background color.</value>
        [Category("Property"),
        Description("Gets or sets the selected item background color.")]
        public Color SelectedBackgroundColor { get; set; } = Color.FromArgb(244, 252, 255);

        /// <summary>
        /// Gets or sets the selected text color.
        /// </summary>
        /// <value>Selected listbox item text color.</value>
        [Category("Property"),
        Description("Gets or sets the selected text color.")]
        public Color SelectedTextColor { get; set; } = Color.FromArgb(0, 133, 195);

        /// <summary>
        /// Gets or sets the unselected text color.
        /// </summary>
        /// <value>Unselected listbox item text color.</value>
        [Category("Property"),
        Description("Gets or sets the unselected text color.")]
        public Color NotSelectedTextColor { get; set; } = Color.FromArgb(68, 68, 68);

        /// <summary>
        /// Gets or sets the property where the selected value is returned for a list box control.
        /// </summary>
        /// <value>The <see cref="UXListBox"/> returns the string stored in DataMember.</value>
        public string DataMember { get; set; } = String.Empty;

        /// <summary>
        /// Gets or sets the method in which items are selected in the <see cref="UXListBox"/>.
        /// </summary>
        /// <value>The <see cref="UXListBox"/> returns with a kind of <see cref="SelectionMode"/>.</value>
        [Category("Property"),
        Description("Gets or sets the method in which items are selected in the ListBox.")]
        public SelectionMode SelectionMode { get; set; } = SelectionMode.One;

        /// <summary>
        /// UXListBox control constructor with paramenter.
        /// </summary>
        /// <param name="scheme">Decides the front color of the UIListBox control.</param>
        public UXListBox(ColorScheme scheme)
        {
            itemsCollection = new ObservableCollection<object>();
            itemsCollection.CollectionChanged += _itemsCollection_CollectionChanged;
            selectedIndicies = new ObservableCollection<int>();
            selectedIndicies.CollectionChanged += selectedIndicies_CollectionChanged;
            // The Font setter also sets ItemHeight to the font height plus 2 and lays out the
            // labels again.
            Font = font;

            AutoScroll = false;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            DoubleBuffered = true;
            ResizeRedraw = true;
            // The label width when a scroll bar is showing: with the default 150 px control, 150 -
            // 17 = 133.
            scrollBarItemWidth = Size.Width - scrollBarWidth;
            scrollablePanel.AutoFlowControls = false;
            scrollablePanel.Resize += scrollablePanel_OnResizeScrollBars;
            Controls.Add(scrollablePanel);

            // The scheme is applied last because its setter overwrites all five colour properties
            // and calls Invalidate.
            Scheme = scheme;

            AutomationId = string.Empty;
        }

        /// <summary>
        /// Sets preferred size of the list box.
        /// </summary>
        /// <returns>Returns the preferred size of the control.</returns>
        public override Size GetPreferredSize(Size proposedSize)
        {
            return new Size(75, 75);
        }

        /// <summary>
        /// Sets minimum size of the list box.
        /// </summary>
        /// <value>returns the minimum size of the control.</value>
        public override Size MinimumSize
        {
            get { return new Size(75, 35); }
        }

        /// <summary>
        /// This event is called when the control gets resized.
        /// </summary>
        /// 
        /// <param name="e">Controls event data</param>
        protected override void OnResize(EventArgs e)
        {
            // The panel is sized before the label widths are worked out, so _checkScrollBar reads
            // the scroll bar state for the new size.
            scrollablePanel.Size = Size;
            scrollBarItemWidth = Size.Width - scrollBarWidth;
            _adjustLabelWidthOnResize();
            _checkScrollBar();
            base.OnResize(e);
        }

        /// <summary>
        /// This event is called when the control's parent becomes visible or invisible.
        /// </summary>
        /// <param name="e">Controls event data</param>
        protected override void OnParentVisibleChanged(EventArgs e)
        {
            // so that it's re-calculated after some items are deleted.
            if (isDirty)
            {
                // After items change while hidden, widths and the scroll bar are recalculated once
                // the parent becomes visible.
                _adjustLabelWidthOnResize();
                _checkScrollBar();
            }
            isDirty = false;
            base.OnParentVisibleChanged(e);
        }

        /// <summary>
        /// Sets or gets the index of the selected item in the control ID.
        /// </summary>
        /// <value>Returns selected index of the item in the control. If it returns -1, then no item is selected.</value>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                // -1 is allowed and means no selection; anything else must be an existing label
                // index. The old label is deselected before the new one is selected, because in
                // single mode _selectItem clears selectedId.
                if (value >= -1 && value < scrollablePanel.Controls.Count)
                {
                    if (selectedIndex != -1)
                    {
                        _deselectsItem(scrollablePanel.Controls[selectedIndex] as Label);
                    }
                    if (value != -1)
                    {
                        _selectItem(scrollablePanel.Controls[value] as Label);
                    }
                    selectedIndex = value;
                    // The event is raised on every assignment, even when the value does not
                    // change, so hover selection can raise it over and over.
                    if (SelectedIndexChanged != null)
                    {
                        SelectedIndexChanged(this, new EventArgs());
                    }

                }
                else
                {
                    throw new ArgumentOutOfRangeException("SelectedIndex", "Invalid index.");
                }
            }
        }
        #endregion

        #region < Helper Methods >

        /// <summary>
        /// To get the text of the control.
        /// </summary>
        /// <param name="index">index in the list box.</param>
        /// <returns>label text value of the given index.</returns>
        public string GetItemText(int index)
        {
            if (index >= -1 && index < scrollablePanel.Controls.Count)
            {
                // -1 is taken as no selection and returns an empty string instead of throwing.
                if (index == -1)
                {
                    return string.Empty;
                }
                if (scrollablePanel.Controls[index] is Label label)
                {
                    return label.Text;
                }
            }
            throw new ArgumentOutOfRangeException("index", "SelectedIndex", "Invalid index.");
        }

        /// <summary>
        /// To get the item from the items collection
        /// </summary>
        /// <param name="index">index in the list box.</param>
        /// <returns>item from the collection</returns>
        public Object GetItem(int index)
        {
            if (index >= 0 && index < itemsCollection.Count)
            {
                var item = itemsCollection[index];
                // A null entry throws just as an out-of-range index does, so a caller cannot tell
                // the two cases apart.
                if (item != null)
                {
                    return item;
                }
            }
            throw new ArgumentOutOfRangeException("index", "SelectedIndex", "Invalid index.");
        }

        /// <summary>
        /// To get the height of the control.
        /// </summary>
        /// <param name="index">index in the list box.</param>
        /// <returns>height of the control.</returns>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int GetItemHeight(int index)
        {
            if (index >= 0 && index < scrollablePanel.Controls.Count)
            {
                if (scrollablePanel.Controls[index] is Label label)
                {
                    return label.Height;
                }
            }
            throw new ArgumentOutOfRangeException("index", "SelectedIndex", "Invalid index.");
        }

        /// <summary>
        /// function to get the currently selected item from list box control.
        /// </summary>
        /// <returns>The selected item.</returns>
        public Object SelectedItem()
        {
            // SelectedIndex is checked against the label count, but GetItem reads from
            // itemsCollection, so the two counts must match for this to return the item.
            if (SelectedIndex >= 0 && SelectedIndex < scrollablePanel.Controls.Count)
            {
                return GetItem(SelectedIndex);
            }
            return null;
        }

        /// <summary>
        /// List box method to clear.
        /// </summary>
        public void ClearSelected()
        {
            // Only the single-selection state is cleared; SelectedIndices and any labels selected
            // through it stay as they are, and no event is raised.
            if (selectedIndex != -1)
            {
                _deselectsItem(scrollablePanel.Controls[selectedIndex] as Label);
            }
            selectedIndex = -1;
        }

        /// <summary>
        /// Get the automation ID for the control.
        /// </summary>
        [Bindable(true), Category("Data"),
        Description("Sets the user-defined data used for automation testing purposes."),
        DefaultValue(""),
        TypeConverter(typeof(StringConverter)),
        Localizable(false)]
        public Object AutomationId { get; set; }

        /// <summary>
        /// Get the collection of the items in the list box.
        /// </summary>
        [Description("Gets the items in the collection."),
        DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content),
        Localizable(true),
        Editor("System.Windows.Forms.Design.StringCollectionEditor", typeof(UITypeEditor)),
        MergableProperty(false)]
        public ObservableCollection<Object> Items
        {
            get { return itemsCollection; }
        }

        /// <summary>
        /// Gets the collection that contains the zero-based indexes of all currently selected items in the <see cref="UXListBox"/>.
        /// </summary>
        [Description("Gets a collection that contains the zero-based indexes of all currently selected items in the ListBox.")]
        public ObservableCollection<int> SelectedIndices
        {
            get { return selectedIndicies; }
        }

        /// <summary>
        /// Gets or sets the height of an item in the <see cref="UXListBox"/>.
        /// </summary>
        /// <value>The height in pixels of an item in the <see cref="UXListBox"/>. The value must be set to an integer between 0 and 255. The default value is 20.</value>
        [Category("Property"),
        Description("Gets or sets the height of an item in the ListBox.")]
        public int ItemHeight
        {
            get { return itemHeight; }
            set
            {
                // 0 and 255 are both allowed. The setter only stores the value; the labels that
                // already exist are not resized.
                if (value < 0 || value > 255)
                {
                    throw new ArgumentOutOfRangeException("ItemHeight", "ItemHeight must be between 0 and 255 pixels.");
                }
                itemHeight = value;
            }
        }

        /// <summary>
        /// Sets the color scheme for the control.
        /// </summary>
        /// <value>scheme type.</value>
        [Localizable(false),
        Category("Appearance"),
        DefaultValue(ColorScheme.LightUI),
        Description("Sets the color scheme for the control.")]
        public ColorScheme Scheme
        {
            get { return scheme; }

            set
            {
                scheme = value;
                // Any value outside the enum falls back to the light colours.
                switch (scheme)
                {
                    case ColorScheme.LightUI:
                        BorderColor = Color.FromArgb(223, 223, 223);
                        NotSelectedBackgroundColor = Color.FromArgb(255, 255, 255);
                        SelectedBackgroundColor = Color.FromArgb(244, 252, 255);
                        SelectedTextColor = Color.FromArgb(0, 133, 195);
                        NotSelectedTextColor = Color.FromArgb(68, 68, 68);

                        break;
                    case ColorScheme.DarkUI:
                        BorderColor = Color.FromArgb(162, 162, 162);
                        NotSelectedBackgroundColor = Color.FromArgb(180, 180, 180);
                        SelectedBackgroundColor = Color.FromArgb(223, 223, 223);
                        SelectedTextColor = Color.FromArgb(72, 73, 75);
                        NotSelectedTextColor = Color.FromArgb(255, 255, 255);

                        break;
                    default:
                        {
                            BorderColor = Color.FromArgb(223, 223, 223);
                            NotSelectedBackgroundColor = Color.FromArgb(255, 255, 255);
                            SelectedBackgroundColor = Color.FromArgb(244, 252, 255);
                            SelectedTextColor = Color.FromArgb(0, 133, 195);
                            NotSelectedTextColor = Color.FromArgb(68, 68, 68);
                        }
                        break;
                }

                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the list box will automatically select an item when it is hovered over.
        /// </summary>
        [Category("Property"),
         Description("Will automatically select an item when it is hovered over.")]
        public bool SelectOnHover
        {
            get { return selectOnHover; }
            set
            {
                // The hover handler is attached or detached only when the flag actually changes,
                // so no label ever gets it twice.
                if (selectOnHover && !value)
                {
                    _removeSelectOnHover();
                }
                else if (!selectOnHover & value)
                {
                    _addSelectOnHover();
                }
                selectOnHover = value;
            }
        }

        /// <summary>
        /// Gets or sets the UXListBox font.
        /// </summary>
        /// <value>The font to be rendered in each UXListBox's items.</value>
        [Category("Property"),
        Description("Gets or sets the listbox font.")]
        public sealed override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
                // Font.Height + 2 becomes the new ItemHeight, so a font with Height 253 or more
                // makes the ItemHeight setter throw.
                ItemHeight = value.Height + 2;
                AdjustLabelHeightOnResize();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a horizontal scroll bar should be displayed.
        /// </summary>
        /// <value>True if the control should display a horizontal scroll bar.</value>
        [Browsable(false)]
        public bool HorizontalScrollbar { get; set; }

        #endregion

        #region < On Events >

        #region < VerticalScroll Event Handling >

        /// <summary>
        /// This function is executed when the State of the control Changes.
        /// </summary>
        /// <param name="sender">Sender object of the listbox control.</param>
        /// <param name="e">Control passed as arguments in the event.</param>
        private void scrollablePanel_OnResizeScrollBars(object sender, System.EventArgs e)
        {
            _checkScrollBar();
        }

        #endregion

        #region < Observable Collections >

        /// <summary>
        /// This function is executed when the Collection of the control Changes.
        /// </summary>
        /// <param name="sender">Sender object of the listbox control.</param>
        /// <param name="e">CollectionChanged event for selected index of the list box control.</param>
        private void _itemsCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // isDirty tells OnParentVisibleChanged to recompute widths and the scroll bar
                    // the next time the parent is shown.
                    isDirty = true;
                    int insertIndex = e.NewStartingIndex;

                    foreach (object newItem in e.NewItems)
                    {
                        if (newItem != null)
                        {
                            // With no DataMember each item shows its ToString(); otherwise it
                            // shows the value of the named property.
                            if (string.IsNullOrWhiteSpace(DataMember))
                            {
                                _addNewItem(newItem.ToString());
                                _moveLastLabelTo(insertIndex++);
                            }
                            else
                            {
                                Object value = LookupDataMember(newItem);

                                if (value != null)
                                {
                                    _addNewItem(value.ToString());
                                    _moveLastLabelTo(insertIndex++);
                                }
                                else
                                {
                                    // An item whose DataMember value is null gets no label and is
                                    // removed from Items, which keeps labels and items
                                    // index-aligned.
                                    SilentlyRemoveItem(newItem);
                                }
                            }
                        }
                        else
                        {
                            // A null item is removed from Items without creating a label.
                            SilentlyRemoveItem(null);
                        }
                    }
                    break;

                case NotifyCollectionChangedAction.Remove:
                    isDirty = true;
                    // Only the first removed index is handled, so a single-item Remove is assumed,
                    // which is what ObservableCollection raises.
                    _removeItem(e.OldStartingIndex);
                    break;

                case NotifyCollectionChangedAction.Replace:
                    isDirty = true;

                    foreach (object newItem in e.NewItems)
                    {
                        if (newItem != null)
                        {
                            if (string.IsNullOrWhiteSpace(DataMember))
                            {
                                _replaceItem(newItem.ToString(), e.OldStartingIndex);
                            }
                            else
                            {
                                Object value = LookupDataMember(newItem);

                                if (value != null)
                                {
                                    _replaceItem(value.ToString(), e.OldStartingIndex);
                                }
                                else
                                {
                                    SilentlyRemoveItem(newItem); //This handles when entering an incorrect property
                                }
                            }
                        }
                        else
                        {
                            // Setting an entry to null removes its label but leaves the null in
                            // Items.
                            _removeItem(e.OldStartingIndex); //This handles when setting as NULL
                        }
                    }
                    break;

                // A reset clears every label and sets selectedIndex to -1, but selectedId and
                // SelectedIndices are not changed here.
                case NotifyCollectionChangedAction.Reset:
                    isDirty = true;
                    selectedIndex = -1;
                    // Hiding the panel while it clears avoids repainting once for every label that
                    // is removed.
                    scrollablePanel.Visible = false;
                    scrollablePanel.Controls.Clear();
                    scrollablePanel.Visible = true;
                    _checkScrollBar();
                    break;
                case NotifyCollectionChangedAction.Move:
                default:
                    break;
            }
        }

        /// <summary>
        /// This function is executed when the index of the control Changes.
        /// </summary>
        /// <param name="sender">Sender object of the listbox control.</param>
        /// <param name="e">CollectionChanged event for selected index of the list box control.</param>
        private void selectedIndicies_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (int newItem in e.NewItems)
                    {
                        // -1 is accepted but selects nothing; an index outside the labels throws
                        // after the index has already been stored in SelectedIndices.
                        if (newItem >= -1 && newItem < scrollablePanel.Controls.Count)
                        {
                            if (newItem != -1)
                            {
                                _selectItem(scrollablePanel.Controls[newItem] as Label);
                            }
                        }
                        else
                        {
                            throw new ArgumentOutOfRangeException("e", "NewItems SelectedIndicies", "Invalid index.");
                        }
                        // The event is raised once for each index that was added, not once per
                        // collection change.
                        if (SelectedIndiciesChanged != null)
                        {
                            SelectedIndiciesChanged(this, new EventArgs());
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (int oldItem in e.OldItems)
                    {
                        if (oldItem >= -1 && oldItem < scrollablePanel.Controls.Count)
                        {
                            if (oldItem != -1)
                            {
                                _deselectsItem(scrollablePanel.Controls[oldItem] as Label);
                            }
                        }
                        else
                        {
                            throw new ArgumentOutOfRangeException("e", "OldItems SelectedIndicies", "Invalid index.");
                        }
                        if (SelectedIndiciesChanged != null)
                        {
                            SelectedIndiciesChanged(this, new EventArgs());
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Replace:
                    // A replace first deselects the old indices and then selects the new ones,
                    // raising the event for each.
                    foreach (int oldItem in e.OldItems)
                    {
                        if (oldItem >= -1 && oldItem < scrollablePanel.Controls.Count)
                        {
                            if (oldItem != -1)
                            {
                                _deselectsItem(scrollablePanel.Controls[oldItem] as Label);
                            }
                        }
                        else
                        {
                            throw new ArgumentOutOfRangeException("e", "OldItems SelectedIndicies", "Invalid index.");
                        }
                        if (SelectedIndiciesChanged != null)
                        {
                            SelectedIndiciesChanged(this, new EventArgs());
                        }
                    }
                    foreach (int newItem in e.NewItems)
                    {
                        if (newItem >= -1 && newItem < scrollablePanel.Controls.Count)
                        {
                            if (newItem != -1)
                            {
                                _selectItem(scrollablePanel.Controls[newItem] as Label);
                            }
                        }
                        else
                        {
                            throw new ArgumentOutOfRangeException("e", "NewItems SelectedIndicies", "Invalid index.");
                        }
                        if (SelectedIndiciesChanged != null)
                        {
                            SelectedIndiciesChanged(this, new EventArgs());
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Reset:
                    foreach (var label in scrollablePanel.Controls.OfType<Label>())
                    {
                        if (selectedId.Contains(label.Name) && scrollablePanel.Controls.IndexOf(label) != selectedIndex)
                        {
                            _deselectsItem(label);
                        }
                    }
                    if (SelectedIndiciesChanged != null)
                    {
                        SelectedIndiciesChanged(this, new EventArgs());
                    }
                    break;
            }
        }

        #endregion

        #endregion

        #region < Utility Functions >

        /// <summary>
        /// This function is to get the specified property from the item in the list box.
        /// </summary>
        /// <param name="item">The item in the list box.</param>
        /// <returns>The property asked for.</returns>
        public object LookupDataMember(object item)
        {
            // Throws when the item's type has no public property named DataMember, because
            // GetProperty then returns null. A property whose value is null returns null, and the
            // callers then drop the item.
            return item.GetType().GetProperty(DataMember).GetValue(item, null);
        }

        /// <summary>
        /// This function is to remove the item silently.
        /// </summary>
        /// <param name="items">Items to be removed from the list box.</param>
        private void SilentlyRemoveItem(object items)
        {
            //This handles when adding an incorrect property

            itemsCollection.CollectionChanged -= _itemsCollection_CollectionChanged;

            int index = 0;

            // Matching is by reference equality with ==, and only the first match is removed, so a
            // null or duplicate value takes out its earliest occurrence, not necessarily the one
            // just added.
            foreach (object item in itemsCollection)
            {
                if (items == item)
                {
                    itemsCollection.RemoveAt(index);
                    break;
                }
                index++;
            }
            // The handler is attached again even when nothing matched, so the subscription count
            // stays at one.
            itemsCollection.CollectionChanged += _itemsCollection_CollectionChanged;
        }

        /// <summary>
        /// This function is to replace the item in the list box.
        /// </summary>
        /// <param name="value">Item text to be replaced.</param>
        /// <param name="index">index of the item to be replaced, in the list box.</param>
        private void _replaceItem(string value, int index)
        {
            if (scrollablePanel.Controls.Count < index || index <= -1)
            {
                throw new ArgumentOutOfRangeException("index", "index", "The index is invalid.");
            }
            if (index == SelectedIndex)
            {
                if (SelectedItemChanged != null)
                {
                    SelectedItemChanged(this, null);
                }
            }
            scrollablePanel.Controls[index].Text = value;
        }

        /// <summary>
        /// This function is to remove the item from the list box.
        /// </summary>
        /// <param name="index">index of the item to be removed, in the list box.</param>
        private void _removeItem(int index)
        {
            if (index == SelectedIndex)
            {
                if (SelectedItemChanged != null)
                {
                    SelectedItemChanged(this, null);
                }
            }
            // The panel's Controls list is kept index-aligned with itemsCollection, so the removed
            // collection index is also the label index to drop.
            scrollablePanel.Controls.RemoveAt(index);
            if (index == selectedIndex)
            {
                selectedIndex = -1;
            }
            else if (index < selectedIndex)
            {
                selectedIndex--;
            }
            _updateAfterRemove(index);
            _checkScrollBar();
        }

        /// <summary>
        /// This function is to update the control after removing any item in the list box.
        /// </summary>
        /// <param name="index">index of the removed item.</param>
        private void _updateAfterRemove(int index)
        {
            if (scrollablePanel.Controls.Count < index)
            {
                return;
            }
            for (int i = index; i < scrollablePanel.Controls.Count; i++)
            {
                var holder = scrollablePanel.Controls[i];
                // Every label after the removed one moves up by exactly one row step, so the rows
                // stay packed in the same order as itemsCollection.
                holder.Location = new Point(holder.Location.X, holder.Location.Y - (ItemHeight - 1 + heightPadding));
            }
        }

        /// <summary>
        /// This function is to add new item to the list box.
        /// </summary>
        /// <param name="value">The item to the list box.</param>
        private void _addNewItem(string value)
        {
            var tempLabel = _createDefaultLabel();
            tempLabel.Location = _calculateLabelLocation();
            tempLabel.Text = value;
            tempLabel.MouseClick += _tempLabel_MouseClick;
            if (selectOnHover)
            {
                // Labels added while hover selection is on get the handler here; labels that
                // already exist get it from _addSelectOnHover.
                tempLabel.MouseHover += _tempLabel_MouseHover;
            }

            // Text is measured with the static font, not the Font property, and wrapped at the
            // control width; an empty string is measured as "W" so it still gets a non-zero width.
            SizeF labelSize;
            using (Graphics graphics = CreateGraphics())
            {
                labelSize = graphics.MeasureString(string.IsNullOrEmpty(value) ? "W" : value, font, Size.Width);
            }
            var size = new Size((int)labelSize.Width, Size.Height);
            // maxTextWidth is never less than the control width. It grows past that only when
            // HorizontalScrollbar is on and the text is wider, and then every label is widened to
            // it.
            if (size.Width > maxTextWidth && HorizontalScrollbar)
            {
                if (size.Width < Size.Width)
                {
                    maxTextWidth = Size.Width;
                }
                else
                {
                    maxTextWidth = size.Width;
                }
                _adjustLabelWidthOnMaxWidthChange();
            }
            else if (maxTextWidth < Size.Width)
            {
                maxTextWidth = Size.Width;
            }

            scrollablePanel.Controls.Add(tempLabel);
            _checkScrollBar();
        }

        /// <summary>
        /// Moves the last added label to the given index and shifts the following labels down one row.
        /// </summary>
        /// <param name="index">Target index of the label.</param>
        private void _moveLastLabelTo(int index)
        {
            int last = scrollablePanel.Controls.Count - 1;
            if (index < 0 || index >= last)
            {
                return;
            }
            var label = scrollablePanel.Controls[last];
            label.Location = scrollablePanel.Controls[index].Location;
            scrollablePanel.Controls.SetChildIndex(label, index);
            for (int i = index + 1; i <= last; i++)
            {
                var holder = scrollablePanel.Controls[i];
                holder.Location = new Point(holder.Location.X, holder.Location.Y + (ItemHeight - 1 + heightPadding));
            }
            if (selectedIndex >= index)
            {
                selectedIndex++;
            }
        }

        /// <summary>
        /// This function is to select an item in the list box.
        /// </summary>
        /// <param name="item">The item holding the list box.</param>
        private void _selectItem(Label item)
        {
            // Only MultiSimple keeps earlier selections; every other mode keeps at most one
            // selected label name.
            if (SelectionMode != SelectionMode.MultiSimple)
            {
                selectedId.Clear();
            }
            // Selection is tracked by label Name, a GUID, rather than by index, so moving rows
            // after a removal does not change which label is painted as selected.
            selectedId.Add(item.Name);
            // Scrolling into view happens only when the vertical bar is shown, because there is
            // nothing to scroll otherwise.
            if (scrollablePanel.VScroll)
            {
                scrollablePanel.ScrollControlIntoView(item);
            }
            // Refresh forces an immediate repaint, so the paint handler picks up the new
            // membership in selectedId.
            item.Refresh();
        }

        /// <summary>
        /// This function is to deselects an item in the list box.
        /// </summary>
        /// <param name="item">The item holding the list box.</param>
        private void _deselectsItem(Label item)
        {
            selectedId.Remove(item.Name);
            item.Refresh();
        }

        /// <summary>
        /// This function is to remove "OnSelectOnHover" function of the listbox control.
        /// </summary>
        private void _removeSelectOnHover()
        {
            foreach (var tempLabel in scrollablePanel.Controls.OfType<Label>())
            {
                tempLabel.MouseHover -= _tempLabel_MouseHover;
            }
        }

        /// <summary>
        /// This function is to add "OnSelectOnHover" function of the listbox control.
        /// </summary>
        private void _addSelectOnHover()
        {
            foreach (var tempLabel in scrollablePanel.Controls.OfType<Label>())
            {
                tempLabel.MouseHover += _tempLabel_MouseHover;
            }
        }

        /// <summary>
        /// This function checks the visibility of the vertical scroll bar. if it is visible this function
        /// makes the corresponding changes in the control appearance.
        /// </summary>
        private void _checkScrollBar()
        {
            // Without a horizontal scroll bar, the label width follows whether the vertical bar is
            // currently shown.
            if (!HorizontalScrollbar)
            {
                if (scrollablePanel.VScroll)
                {
                    scrollBarDisplayed = true;
                    _adjustLabelWidthOnScrollBar();
                    Refresh();
                }
                else if (!scrollablePanel.VScroll)
                {
                    scrollBarDisplayed = false;
                    _adjustLabelWidthOnScrollBar();
                    Refresh();
                }
            }
            else
            {
                _adjustLabelWidthOnScrollBar();
                Refresh();
            }

            scrollablePanel.Refresh();
        }

        /// <summary>
        /// This function is to adjust the width of the label inside the list box, when the text inside the 
        /// list box exceeds the width of label.
        /// </summary>
        private void _adjustLabelWidthOnMaxWidthChange()
        {
            foreach (var label in scrollablePanel.Controls.OfType<Label>())
            {
                label.Width = maxTextWidth;
            }
            Refresh();
        }

        /// <summary>
        /// This function is to adjust the width of the label displayed in list box control 
        /// on scrolling.
        /// </summary>
        private void _adjustLabelWidthOnScrollBar()
        {
            foreach (var label in scrollablePanel.Controls.OfType<Label>())
            {
                if (!HorizontalScrollbar)
                {
                    label.Width = scrollBarDisplayed ? scrollBarItemWidth : Size.Width;
                }
                else
                {
                    if (maxTextWidth > Size.Width)
                    {
                        // Wide content takes maxTextWidth, minus the bar width while the vertical
                        // bar is shown.
                        label.Width = scrollBarDisplayed ? maxTextWidth - scrollBarWidth : maxTextWidth;
                    }
                    else
                    {
                        label.Width = scrollBarDisplayed ? scrollBarItemWidth : Size.Width;
                    }
                }
            }
        }

        /// <summary>
        /// This function is to adjust the width of the label displayed in list box control 
        /// on resizing the control.
        /// </summary>
        private void _adjustLabelWidthOnResize()
        {
            foreach (var label in scrollablePanel.Controls.OfType<Label>())
            {
                label.Width = Size.Width;
            }
            Refresh();
        }

        /// <summary>
        /// This function is to adjust the label height on resize of the control.
        /// </summary>
        private void AdjustLabelHeightOnResize()
        {
            int count = 0;
            int locationCalc = 0;
            // The scroll positions are reset to zero first, so the new locations are counted from
            // the top of the content.
            if (VerticalScroll.Enabled)
            {
                VerticalScroll.Value = 0;
            }
            if (HorizontalScrollbar && HorizontalScroll.Enabled)
            {
                HorizontalScroll.Value = 0;
            }
            foreach (var zero in scrollablePanel.Controls.OfType<Label>())
            {
                var control = (Control)zero;
                control.Height = ItemHeight + heightPadding;
                control.Location = count != 0 ? new Point(0, locationCalc) : new Point(0, 0);
                // Each row advances by ItemHeight - 1 + heightPadding, one pixel less than the
                // label height, so neighbouring FixedSingle borders overlap into a single line.
                // With ItemHeight 20 the labels are 32 high and placed 31 apart: 0, 31, 62.
                locationCalc += ItemHeight - 1 + heightPadding;
                count++;
            }
            Refresh();
        }

        /// <summary>
        /// This function is to create a default label inside the list box, to display all the items.
        /// </summary>
        /// <returns>Returns a label control.</returns>
        private Label _createDefaultLabel()
        {
            var tempLabel = new Label
            {

                Height = ItemHeight + heightPadding,
                Font = Font,
                Enabled = Enabled,
                BorderStyle = BorderStyle.FixedSingle,
                AutoEllipsis = true,
            };

            // A new label takes the narrower width while the vertical bar is showing, so it does
            // not sit under the bar.
            tempLabel.Width = scrollBarDisplayed ? scrollBarItemWidth : Size.Width;
            tempLabel.TextAlign = ContentAlignment.MiddleLeft;
            // The GUID name is the key used by IndexOfKey in the mouse handlers and by selectedId.
            tempLabel.Name = Guid.NewGuid().ToString();
            // Every label is drawn by the owner, so the colour properties take effect on the next
            // repaint without rebuilding any labels.
            tempLabel.Paint += _tempLabelOnPaint;

            return tempLabel;
        }

        /// <summary>
        /// This function is to Render all the labels in the List box control.
        /// </summary>
        /// <param name="sender">Grphaics event container for any Object</param>
        /// <param name="paintEventArgs">Contains data for the System.Windows.Forms.Control.Paint event.</param>
        private void _tempLabelOnPaint(object sender, PaintEventArgs paintEventArgs)
        {
            // The brushes and pen are created on every paint from the current colour properties
            // and released in the finally block.
            SolidBrush selectedBackGroundBrush = new SolidBrush(SelectedBackgroundColor);
            SolidBrush notSelectedBackGroundBrush = new SolidBrush(NotSelectedBackgroundColor);
            Pen foreGroundPen = new Pen(BorderColor);
            SolidBrush selectedTextBrush = new SolidBrush(SelectedTextColor);
            SolidBrush notSelectedTextBrush = new SolidBrush(NotSelectedTextColor);

            try
            {
                var tempLabel = sender as Label;
                if (tempLabel != null && selectedId.Contains(tempLabel.Name))
                {
                    paintEventArgs.Graphics.FillRectangle(selectedBackGroundBrush, tempLabel.ClientRectangle);
                    paintEventArgs.Graphics.DrawRectangle(foreGroundPen, tempLabel.ClientRectangle);
                    StringFormat stringFormat = new StringFormat();
                    // TextAlign values are single bit flags, so log2 gives the bit position;
                    // position / 4 picks the vertical row (top, middle, bottom) and position % 4
                    // the horizontal column. MiddleLeft is 16, log2 gives 4, so LineAlignment is 1
                    // (Center) and Alignment is 0 (Near).
                    int tempAlign = (int)Math.Log((int)tempLabel.TextAlign, 2);
                    stringFormat.LineAlignment = (StringAlignment)(tempAlign / 4);
                    stringFormat.Alignment = (StringAlignment)(tempAlign % 4);
                    // With a horizontal scroll bar the text is drawn in full; otherwise it is cut
                    // with an ellipsis to fit the label.
                    stringFormat.Trimming = HorizontalScrollbar ? StringTrimming.None : StringTrimming.EllipsisCharacter;
                    stringFormat.FormatFlags = StringFormatFlags.NoWrap;
                    // The text area is inset 3 pixels from the left edge so the text does not
                    // touch the border.
                    var textBox = new Rectangle(tempLabel.ClientRectangle.Left + 3, tempLabel.ClientRectangle.Top, tempLabel.ClientRectangle.Width - 3, tempLabel.ClientRectangle.Height);
                    paintEventArgs.Graphics.DrawString(tempLabel.Text, Font, selectedTextBrush, textBox, stringFormat);

                }
                else if (tempLabel != null)
                {
                    paintEventArgs.Graphics.FillRectangle(notSelectedBackGroundBrush, tempLabel.ClientRectangle);
                    paintEventArgs.Graphics.DrawRectangle(foreGroundPen, tempLabel.ClientRectangle);
                    StringFormat stringFormat = new StringFormat();
                    int tempAlign = (int)Math.Log((int)tempLabel.TextAlign, 2);
                    stringFormat.LineAlignment = (StringAlignment)(tempAlign / 4);
                    stringFormat.Alignment = (StringAlignment)(tempAlign % 4);
                    stringFormat.Trimming = HorizontalScrollbar ? StringTrimming.None : StringTrimming.EllipsisCharacter;
                    stringFormat.FormatFlags = StringFormatFlags.NoWrap;
                    var textBox = new Rectangle(tempLabel.ClientRectangle.Left + 3, tempLabel.ClientRectangle.Top, tempLabel.ClientRectangle.Width - 3, tempLabel.ClientRectangle.Height);
                    paintEventArgs.Graphics.DrawString(tempLabel.Text, Font, notSelectedTextBrush, textBox, stringFormat);
                }
            }
            finally
            {
                //This code ensures that the brushes are disposed, regardless of whether the label is null or not.
                selectedBackGroundBrush.Dispose();
                notSelectedBackGroundBrush.Dispose();
                foreGroundPen.Dispose();
                selectedTextBrush.Dispose();
                notSelectedTextBrush.Dispose();
            }
        }

        /// <summary>
        /// This function is to calculate the position of the label in the list box.
        /// </summary>
        /// <returns>Returns the betst calculated position for the label.</returns>
        private Point _calculateLabelLocation()
        {
            if (scrollablePanel.Controls.Count <= 0)
            {
                return new Point(0, 0);
            }
            // The new row goes one step below the last label, using the same step as
            // AdjustLabelHeightOnResize and _updateAfterRemove; all three must keep the same
            // formula or rows will overlap or leave gaps.
            return new Point(0, scrollablePanel.Controls[scrollablePanel.Controls.Count - 1].Location.Y + ItemHeight - 1 + heightPadding);
        }

        #endregion

        #region < Private Event Handling >

        /// <summary>
        /// This function is to Display the selected label in the List box control.
        /// </summary>
        /// <param name="sender">The item that is selected.</param>
        /// <param name="e">The hover event data.</param>
        private void _tempLabel_MouseHover(object sender, EventArgs e)
        {
            var lbl = sender as Label;
            if (lbl != null)
            {
                // Hover goes through the SelectedIndex setter, so it follows single-selection
                // rules in every SelectionMode.
                SelectedIndex = scrollablePanel.Controls.IndexOfKey(lbl.Name);
            }
        }

        /// <summary>
        /// This function is to Display the selected label in the List box control.
        /// </summary>
        /// <param name="sender">The label in the List Box Control.</param>
        /// <param name="e">Event arguments related to clicking an item in the control.</param>
        private void _tempLabel_MouseClick(object sender, MouseEventArgs e)
        {
            switch (SelectionMode)
            {
                case SelectionMode.None:
                    break;
                case SelectionMode.One:
                    {
                        var lbl = sender as Label;
                        if (lbl != null)
                        {
                            SelectedIndex = scrollablePanel.Controls.IndexOfKey(lbl.Name);
                        }

                        // OnMouseClick is raised only in One and MultiSimple modes; None and
                        // MultiExtended do not pass the click on.
                        OnMouseClick(e);
                        break;
                    }
                case SelectionMode.MultiSimple:
                    {
                        var lbl = sender as Label;
                        int selectedindex = -1;
                        if (lbl != null)
                        {
                            selectedindex = scrollablePanel.Controls.IndexOfKey(lbl.Name);
                        }

                        // A second click never removes an index, so in MultiSimple mode clicking
                        // only adds to the selection.
                        if (!SelectedIndices.Contains(selectedindex))
                        {
                            SelectedIndices.Add(selectedindex);
                        }

                        OnMouseClick(e);
                        break;
                    }
                case SelectionMode.MultiExtended:
                default:
                    break;
            }
        }
        #endregion
    }

    /// <summary>
    /// This control is the same as the normal ux list box but only implments the darkugprind color scheme.
    /// This class is a wrapper for the normal <see cref="UXListBox"/> control.
    /// </summary>
    [ToolboxItem(false)]
    [Obsolete("Use UXListBox with a DarkUI color scheme instead")]
    public class UXListBoxDarkUI : UXListBox
    {
        /// <summary>
        /// Initializes a new instance of the UXListBoxDarkUI class.
        /// </summary>
        public UXListBoxDarkUI() : base(ColorScheme.DarkUI) { }
    }

    /// <summary>
    /// This control is the same as the normal ux list box but only implments the lightugprind color scheme.
    /// This class is a wrapper for the normal <see cref="UXListBox"/> control.
    /// </summary>
    [ToolboxItem(false)]
    [Obsolete("Use UXListBox with a LightUI color scheme instead")]
    public class UXListBoxLightUI : UXListBox
    {
        /// <summary>
        /// Initializes a new instance of the UXListBoxLightUI class.
        /// </summary>
        public UXListBoxLightUI() : base(ColorScheme.LightUI) { }
    }
}
