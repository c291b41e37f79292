namespace DaldeLix.UXLib.Controls;

using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DaldeLix.Common;

/// <summary>
/// UxListView provides a way for centralizing all list view customizations
/// UxListView has user interface features that implementation developers can use.
/// </summary>
[ToolboxItem(false)]
public class UXListView : ListView
{
    // Win32 Constants
    private const int HDI_FORMAT = 0x0004;
    private const int HDF_LEFT = 0x0000;
    private const int HDF_RIGHT = 0x0001;
    private const int HDF_CENTER = 0x0002;
    private const int HDF_STRING = 0x4000;
    private const int HDF_BITMAP_ON_RIGHT = 0x1000;
    private const int HDF_SORTUP = 0x0400;
    private const int HDF_SORTDOWN = 0x0200;
    private const int HDM_FIRST = 0x1200;                 // Header messages
    private const int HDM_SETITEM = HDM_FIRST + 12;

    // Notification codes
    private const uint NM_CUSTOMDRAW = unchecked((uint)-12);

    // ListView messages
    private const int LVM_FIRST = 0x1000;
    private const int LVM_GETHEADER = LVM_FIRST + 31;

    // variable for column sorting
    private int sortColumn = -1;

    /// <summary>
    /// Initializes a new instance of the <see cref="UXListView"/> class.
    /// </summary>
    public UXListView()
        : base()
    {
        // Set up the delegates to be executed when the item in column header clicked
        this.ColumnClick += new ColumnClickEventHandler(this.OnColumnClick);
        this.AutomationId = string.Empty;
    }

    [DefaultValue("")]
    [Bindable(true)]
    [Category("Data")]
    [Description("Sets the user-defined data used for automation testing purposes.")]
    [Localizable(false)]
    [TypeConverterAttribute(typeof(StringConverter))]
    public object AutomationId
    {
        get; set;
    }

    /// <summary>
    /// Custom-draw notifications reflected back from the parent are answered with default drawing
    /// here and never reach the base ListView, so the list ignores per-item custom draw. Other
    /// reflected notifications still pass to base.
    /// </summary>
    protected override void WndProc(ref Message m)
    {
        // prevent the native WM_NOTIFY processing, which would repaint the specific cell
        if (m.Msg == (int)WM.REFLECT + (int)WM.NOTIFY)
        {
            // The lParam of a WM_NOTIFY message always begins with an NMHDR, so reading only that
            // header is valid whatever the notification code.
            NMHDR hdr = (NMHDR)m.GetLParam(typeof(NMHDR));
            // NM_CUSTOMDRAW is -12 as a signed value, so the code field is compared against the
            // unchecked unsigned constant.
            if (hdr.code == NM_CUSTOMDRAW)
            {
                m.Result = (IntPtr)CDRF.DODEFAULT;
                return;
            }
        }

        // We process the message...
        base.WndProc(ref m);
    }

    private void OnColumnClick(object sender, ColumnClickEventArgs e)
    {
        // A click on a new column clears the arrow on the previous one and restarts at ascending.
        // A repeat click on the same column toggles the direction.
        if ((e.Column != this.sortColumn))
        {
            // Set the sort column to the new column.
            if (this.sortColumn != -1)
            {
                // sortColumn is -1 until the first sort, so there is no old arrow to clear then.
                ShowListViewColumnIcon(this, this.sortColumn, SortOrder.None);
            }

            this.sortColumn = e.Column;

            // Set the sort order to ascending by default.
            this.Sorting = SortOrder.Ascending;
        }
        else
        {
            // Determine what the last sort order was and change it.
            if (this.Sorting == SortOrder.Ascending)
            {
                this.Sorting = SortOrder.Descending;
            }
            else
            {
                this.Sorting = SortOrder.Ascending;
            }
        }

        // The arrow is set before the sort so the header shows the new direction even when the row
        // order does not change.
        ShowListViewColumnIcon(this, e.Column, this.Sorting);

        // Call the sort method to manually sort.
        this.ListViewItemSorter = new UXListViewItemComparer(e.Column, this.Sorting);
        this.Sort();
    }

    /// <summary>
    /// Add or remove a icon for the specified column
    /// </summary>
    /// <param name="list">UXListView control</param>
    /// <param name="columnIndex">The column index [0..Columns.Count - 1]</param>
    /// <param name="sortOrder">The sort order: Ascending / Descending or None (remove icons)</param>
    private static void ShowListViewColumnIcon(ListView list, int columnIndex, SortOrder sortOrder)
    {
        // The header arrow uses Win32 header messages, so on other platform families the sort
        // still runs but no arrow is drawn.
        if (DaldeLix.Common.Platform.Instance.Family != Platform.Family.Windows)
        {
            return;
        }

        // Check index validity
        if (columnIndex < 0 || columnIndex >= list.Columns.Count)
        {
            return;
        }

        // Get the header control window we need it for the message send
        IntPtr hHeader = SafeNativeMethods.SendMessage(list.Handle, LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero);

        ColumnHeader col = list.Columns[columnIndex];

        HDITEM hditem = new ();
        // Only the format field is marked valid, so the header text, width and image stay as they
        // are.
        hditem.mask = HDI_FORMAT;

        switch (col.TextAlign)
        {
            case HorizontalAlignment.Left:
                // HDF_STRING keeps the caption text shown. Without it the format replaces the
                // string display and the caption disappears.
                hditem.fmt = (HDF_LEFT | HDF_BITMAP_ON_RIGHT | HDF_STRING);
                break;
            case HorizontalAlignment.Center:
                hditem.fmt = (HDF_CENTER | HDF_BITMAP_ON_RIGHT | HDF_STRING);
                break;
            // Right-aligned columns leave out the bitmap-on-right flag so the text stays flush
            // right.
            default: // HorizontalAlignment.Right
                hditem.fmt = (HDF_RIGHT | HDF_STRING);
                break;
        }

        // Assign the sortOrder as requested
        switch (sortOrder)
        {
            case SortOrder.Ascending:
                hditem.fmt |= HDF_SORTUP;
                break;
            case SortOrder.Descending:
                hditem.fmt |= HDF_SORTDOWN;
                break;
            // None adds no arrow flag, which is how the arrow is removed from a column that is no
            // longer sorted.
            default:
                break;
        }

        // Reassign the header now
        SafeNativeMethods.SendMessage2(hHeader, HDM_SETITEM, new IntPtr(columnIndex), ref hditem);
    }

    /// <summary>
    /// UXListViewItemComparer Class: UXListViewItemComparer is used to sort a particular column
    /// of a list view. Each UXListView has UXListViewItems populated into it. UXListViewItem has an ID
    /// which sets the ID of the first sub item. Each sub item has a tag which sets the value being used for
    /// comparison. When the column header is clicked, the UXListViewItemComparer is called to sort that
    /// column in either ascending or descending order.
    /// </summary>
    public class UXListViewItemComparer : IComparer
    {
        private readonly int col;

        /// <summary>
        /// Initializes a new instance of the <see cref="UXListViewItemComparer"/> class.
        /// </summary>
        /// <param name="column">Gets/Sets the Column Index Upon which we would sort.</param>
        /// <param name="so">Gets/Sets the SortOrder (either ascending or descending).</param>
        public UXListViewItemComparer(int column, SortOrder so)
        {
            this.col = column;
            this.Order = so;
        }

        /// <summary>
        /// Gets or Sets the Sort Order.
        /// </summary>
        public SortOrder Order { get; set; }

        private ListViewItem.ListViewSubItem SubItemAt(ListViewItem item)
        {
            return this.col < item.SubItems.Count ? item.SubItems[this.col] : new ListViewItem.ListViewSubItem();
        }

        /// <summary>
        /// Compare Method: This is an overriden method which returns
        /// either assert to the sorting column or desceding column.
        /// </summary>
        /// <param name="x">Gets the reference to UXListviewItem.</param>
        /// <param name="y">Gets the reference to UXListviewItem.</param>
        /// <returns>Returns assert to the sorting column or desceding column.</returns>
        public int Compare(object x, object y)
        {
            ListViewItem item1 = x as ListViewItem;
            ListViewItem item2 = y as ListViewItem;

            // Non-items compare as equal, so they keep no defined position relative to real rows
            // instead of throwing.
            if (item1 == null || item2 == null)
            {
                return 0;
            }

            // Tags are used for comparing the column's bing sorted.
            // if we have a tag, use that to perform the sort.
            ListViewItem.ListViewSubItem sub1 = this.SubItemAt(item1);
            ListViewItem.ListViewSubItem sub2 = this.SubItemAt(item2);
            object itemAtColTag1 = sub1.Tag;
            object itemAtColTag2 = sub2.Tag;
            int result = 0;

            // Typed comparison needs both tags non-null and of the exact same runtime type. Mixed
            // types, such as an int beside a long, or a null tag fall back to ordinal text, so one
            // column can sort rows in two different ways.
            if ((itemAtColTag1 != null)
                && (itemAtColTag2 != null)
                && (itemAtColTag1.GetType() == itemAtColTag2.GetType()))
            {
                // This switch statement is called 1 time for each
                // item until all items are sorted. If the number of
                // items is large, performance here becomes an issue.
                // Therefore, use the minimal code to achieve the
                // desired result. Note the use of unchecked and
                // recheck.
                if (itemAtColTag1 is ulong)
                {
                    // The tag was checked to be ulong, so unboxing cannot fail. A boxed ulong
                    // unboxes only to ulong, and a boxed int would not match here.
                    UInt64 ul1 = unchecked((UInt64)itemAtColTag1);
                    UInt64 ul2 = unchecked((UInt64)itemAtColTag2);

                    if (ul1 < ul2)
                    {
                        result = -1;
                    }
                    else if (ul1 > ul2)
                    {
                        result = 1;
                    }
                }
                else if (itemAtColTag1 is Int64)
                {
                    Int64 l1 = unchecked((Int64)itemAtColTag1);
                    Int64 l2 = unchecked((Int64)itemAtColTag2);

                    if (l1 < l2)
                    {
                        result = -1;
                    }
                    else if (l1 > l2)
                    {
                        result = 1;
                    }
                }
                else if (itemAtColTag1 is DateTime)
                {
                    // Tags of any other shared type, including int or string, are not compared by
                    // value; they go to the text branch below.
                    result = DateTime.Compare((DateTime)itemAtColTag1, (DateTime)itemAtColTag2);
                }
                else
                {
                    // Fall back to the normal string comparison
                    result = string.CompareOrdinal(sub1.Text, sub2.Text);
                }
            }
            else
            {
                // Ordinal comparison is case-sensitive and culture-independent: "B" sorts before
                // "a", and "10" sorts before "9".
                result = string.CompareOrdinal(sub1.Text, sub2.Text);
            }

            if (this.Order == SortOrder.Descending)
            {
                // Negation reverses the order without touching the compare logic. The results are
                // only -1, 0, 1, or an ordinal difference, so int.MinValue never appears and
                // negation cannot overflow.
                return result = result * (-1);
            }

            return result;
        }
    }

    /// <summary>
    /// The field order and sizes must match the native NMHDR, because the message's lParam is read
    /// straight into this struct.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct NMHDR
    {
        public IntPtr hwndFrom;
        public UIntPtr idFrom;
        public uint code;    // NM_ code
    }

    /// <summary>
    /// The layout must match the native HDITEM field for field. Unused fields are kept only so that
    /// fmt lands at the right offset.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    private struct HDITEM
    {
        // Contains a value that specifies which members of the structure are to be retrieved or set. This member can be one or more of the following HDI_* constants
        public int mask;
        int cxy;

        [MarshalAs(UnmanagedType.LPTStr)]
        string pszText;

        IntPtr hbm;
        int cchTextMax;
        public int fmt;             // Format of the item (this value can be a combination of the HDF_* constants)
        int lParam;
        int iImage;
        int iOrder;
    }

    private static class SafeNativeMethods
    {
        #region Native wrapper
        [DllImport("user32", CallingConvention = CallingConvention.Winapi, CharSet = CharSet.Auto)]
        internal static extern IntPtr SendMessage(
            IntPtr handle, int msg, IntPtr wParam, IntPtr lParam);

        // Version of SendMessage with no LPARAM but with a normal stack with a pointer to lParamAddress
        [DllImport("user32", CallingConvention = CallingConvention.Winapi, CharSet = CharSet.Auto, EntryPoint = "SendMessage")]
        internal static extern IntPtr SendMessage2(
            IntPtr handle, int msg, IntPtr wParam, ref HDITEM lParam);
        #endregion
    }
}
