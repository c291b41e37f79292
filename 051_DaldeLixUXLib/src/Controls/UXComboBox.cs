using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DaldeLix.UXLib.Controls
{
	/// <summary>
	/// Custom user control class for UXComboBox.
	/// </summary>
	[ToolboxItem(true)]
	public class UXComboBox : UserControl
	{
		/// <summary>
		/// Defines the UXUI color scheme.
		/// </summary>
		public enum ColorScheme
		{
			/// <summary>
			/// Light color scheme
			/// </summary>
			LightUI,

			/// <summary>
			/// Dark color scheme
			/// </summary>
			DarkUI,
		}

		/// <summary>
		/// Holds the default font.
		/// </summary>
		private static readonly Font _font = new ("Segoe UI", 10f, FontStyle.Regular);

		/// <summary>
		/// Defines the color scheme.
		/// </summary>
		private ColorScheme scheme;

		/// <summary>
		/// Holds whether the drop down is down.
		/// </summary>
		private bool isDroppedDown;

		/// <summary>
		/// Holds the width of the drop down arrow.
		/// </summary>
		private const int DropDownArrowWidth = 30;

		/// <summary>
		/// Holds the selected index
		/// </summary>
		private int selectedIndex;

		/// <summary>
		/// Holds the selected item.
		/// </summary>
		private string selectedValue;

		/// <summary>
		/// Holds whether the combo box is searchable.
		/// </summary>
		private bool searchable;

		/// <summary>
		/// Holds whether the combo box is editable.
		/// </summary>
		private bool editable;

		/// <summary>
		/// Holds the width of the label.
		/// </summary>
		private int labelWidth = 75;

		/// <summary>
		/// Holds the height of the label.
		/// </summary>
		private int labelHeight = 20;

		/// <summary>
		/// Holds the height of the drop down arrow.
		/// </summary>
		private int dropDownArrowHeight = 20;

		/// <summary>
		/// Holds the width of the list.
		/// </summary>
		private int listBoxWidth = 91;

		/// <summary>
		/// Holds the height of the list.
		/// </summary>
		private int listBoxHeight = 80;

		/// <summary>
		/// Holds the height of the item.
		/// </summary>
		private int itemHeight = 20;

		/// <summary>
		/// Holds the stroke color.
		/// </summary>
		private Color strokeColor = Color.White;

		/// <summary>
		/// Holds the background color.
		/// </summary>
		private Color backGroundColor = Color.FromArgb(255, 255, 255);

		/// <summary>
		/// Holds the border color.
		/// </summary>
		private Color broder = Color.FromArgb(223, 223, 223);

		/// <summary>
		/// Holds the non-selected background color.
		/// </summary>
		private Color notSelectedBackgroundColor = Color.FromArgb(255, 255, 255);

		/// <summary>
		/// Holds the selected background color.
		/// </summary>
		private Color selectedBackgroundColor = Color.FromArgb(244, 252, 255);

		/// <summary>
		/// Holds the selected text color.
		/// </summary>
		private Color selectedTextColor = Color.FromArgb(0, 133, 195);

		/// <summary>
		/// Holds the non selected text color.
		/// </summary>
		private Color notSelectedTextColor = Color.FromArgb(68, 68, 68);

		/// <summary>
		/// Holds the list box.
		/// </summary>
		private UXListBox listBox;

		/// <summary>
		/// Holds the text box.
		/// </summary>
		private UXTextBox label;

		/// <summary>
		/// Holds the drop down arrow.
		/// </summary>
		private readonly UXDropDownArrow uxDropDownArrow = new ();

		/// <summary>
		/// Holds the control host.
		/// </summary>
		private ToolStripControlHost controlHost;

		/// <summary>
		/// Holds the popup control.n
		/// </summary>
		private ToolStripDropDown popupControl;

		/// <summary>
		/// Gets or sets a value indicating whether the focus color.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color FocusColor { get; set; } = Color.Gray;

		/// <summary>
		/// Gets or sets a value indicating whether the disabled control background color.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color DisabledBackGroundColor { get; set; } = Color.FromArgb(246, 246, 246);

		/// <summary>
		/// Gets or sets a value indicating whether the disabled control border color.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color DisabledBorderColor { get; set; } = Color.FromArgb(221, 221, 221);

		/// <summary>
		/// Gets or sets a value indicating whether the disabled text color.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color DisabledTextColor { get; set; } = Color.FromArgb(170, 170, 170);

		/// <summary>
		/// Gets or sets a value indicating the max dropdown height.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(80)]
		[Description("Sets the max drop down height.")]
		public int MaxDropDownHeight { get; set; } = 80;

		/// <summary>
		/// Gets or sets a value indicating the max number of drop down items.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(4)]
		[Description("Sets the max number of drop down items.")]
		[SuppressMessage("Microsoft.Reliability", "CA2214", Justification = "Do not call overridable methods in constructors.")]
		public int MaxDropDownItems { get; set; } = 4;

		/// <summary>
		/// Initializes a new instance of the <see cref="UXComboBox"/> class.
		/// </summary>
		public UXComboBox()
			: this(ColorScheme.LightUI)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UXComboBox"/> class with the given color scheme.
		/// </summary>
		/// <param name="scheme">The color scheme.</param>
		public UXComboBox(ColorScheme scheme)
		{
			InitializeComponent();
			Scheme = scheme;
			AutomationId = string.Empty;
		}

		/// <summary>
		/// Represents the method that handles the drop down opened and closed events.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event data.</param>
		public delegate void DropDownDroppedDownEventHandler(object sender, EventArgs e);

		/// <summary>
		/// Represents the method that handles the selected index changed event.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event data.</param>
		public delegate void SelectedIndexChangedEventHandler(object sender, EventArgs e);

		/// <summary>
		/// Occurs when IsDroppedDown changed to True.
		/// </summary>
		[Category("Behavior")]
		[Description("Occurs when IsDroppedDown changed to True.")]
		public event DropDownDroppedDownEventHandler DroppedDown;

		/// <summary>
		/// Occurs when IsDroppedDown changed to False.
		/// </summary>
		[Category("Behavior")]
		[Description("Occurs when IsDroppedDown changed to False.")]
		public event DropDownDroppedDownEventHandler DroppedDownClosed;

		/// <summary>
		/// Occurs when the index is changed.
		/// </summary>
		[Category("Behavior")]
		[Description("Occurs when the index is changed.")]
		public event SelectedIndexChangedEventHandler SelectedIndexChanged;

		/// <summary>
		/// Gets or sets a value indicating whether the background color.
		/// </summary>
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
				base.BackColor = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the control background color.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color BackGroundColor
		{
			get
			{
				return backGroundColor;
			}

			set
			{
				backGroundColor = value;
				// The text box's normal back color is updated too, so restoring from disabled
				// keeps the scheme's background.
				label.BackColor = value;
				label.NormalBackColor = value;
				listBox.BackColor = value;
				uxDropDownArrow.BackColor = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the foreground color.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}

			set
			{
				// The value goes only to the list; base.ForeColor is left unchanged, so the getter
				// keeps returning the old color.
				listBox.ForeColor = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating the stroke color of the control.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color StrokeColor
		{
			get
			{
				return strokeColor;
			}

			set
			{
				strokeColor = value;
				// The stroke color is painted as the UserControl's own background, which shows
				// around the inner two-pixel inset.
				base.BackColor = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating the border color of the control.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color BorderColor
		{
			get
			{
				return broder;
			}

			set
			{
				broder = value;
				if (listBox != null)
				{
					listBox.BorderColor = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating the background color of an unselected list item.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color NotSelectedBackgroundColor
		{
			get
			{
				return notSelectedBackgroundColor;
			}

			set
			{
				notSelectedBackgroundColor = value;
				if (listBox != null)
				{
					listBox.NotSelectedBackgroundColor = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating the background color of a selected list item.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color SelectedBackgroundColor
		{
			get
			{
				return selectedBackgroundColor;
			}

			set
			{
				selectedBackgroundColor = value;
				if (listBox != null)
				{
					listBox.SelectedBackgroundColor = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating the text color of a selected list item.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color SelectedTextColor
		{
			get
			{
				return selectedTextColor;
			}

			set
			{
				selectedTextColor = value;
				if (listBox != null)
				{
					listBox.SelectedTextColor = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating the text color of an unselected list item.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color NotSelectedTextColor
		{
			get
			{
				return notSelectedTextColor;
			}

			set
			{
				notSelectedTextColor = value;
				label.NormalTextColor = value;
				if (listBox != null)
				{
					listBox.NotSelectedTextColor = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the max ListBox height.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(80)]
		[Description("Sets the maximum height of the list box.")]
		public int MaxListBoxHeight
		{
			get
			{
				return listBoxHeight;
			}

			set
			{
				listBoxHeight = value;
				_adjustControls();
			}
		}

		/// <summary>
		/// Gets or sets the font.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(typeof(Font), "Segoe UI, 10pt")]
		[Description("Sets the font.")]
		public override Font Font
		{
			get
			{
				return base.Font;
			}

			set
			{
				base.Font = value;
				label.Font = value;
				listBox.Font = value;
				// Control height follows the font height plus 17 pixels, which is 36 with the
				// default 10pt font's height of 19.
				Size = new Size(Size.Width, value.Height + 17);
			}
		}

		/// <summary>
		/// Gets the items.
		/// </summary>
		[Category("Data")]
		[Description("Gets the items in the collection.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Localizable(true)]
		[Editor("System.Windows.Forms.Design.StringCollectionEditor", typeof(UITypeEditor))]
		[MergableProperty(false)]
		public ObservableCollection<object> Items
		{
			get { return listBox.Items; }
		}

		/// <summary>
		/// Gets or sets the item height.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(20)]
		[Description("Sets the height of an item in the ListBox.")]
		public int ItemHeight
		{
			get
			{
				return itemHeight;
			}

			set
			{
				// Range is checked before storing; an out-of-range value leaves both this control
				// and the list unchanged.
				if (value < 0 || value > 255)
				{
					throw new ArgumentOutOfRangeException("ItemHeight", "ItemHeight must be between 0 and 255 pixels.");
				}

				itemHeight = value;
				listBox.ItemHeight = value;
			}
		}

		/// <summary>
		/// Gets or sets the data member.
		/// </summary>
		[Category("Data")]
		[DefaultValue("")]
		[Description("Gets or sets the property to display for the ListBox.")]
		[SuppressMessage("Microsoft.Wintrust", "CA2214", Justification = "Does not call overridable methods in constructors.")]
		public string DataMember
		{
			get
			{
				return listBox != null ? listBox.DataMember : string.Empty;
			}

			set
			{
				if (listBox != null)
				{
					listBox.DataMember = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the combo box is searchable or not.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(false)]
		[Description("Enables or disables the ability to type/search for items in the combo box.")]
		public bool Searchable
		{
			get
			{
				return searchable;
			}

			set
			{
				searchable = value;
				if (label != null)
				{
					// The text box is read-only only when both search and editing are off, so each
					// setter consults the other flag.
					label.ReadOnly = !value && !editable;
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the combo box is editable or not.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(false)]
		[Description("Enables or disables the ability to type in the text box and does not search for items.")]
		public bool Editable
		{
			get
			{
				return editable;
			}

			set
			{
				editable = value;
				if (label != null)
				{
					// Mirrors the Searchable setter; either flag on makes the text box writable.
					label.ReadOnly = !value && !searchable;
				}
			}
		}

		/// <summary>
		/// Gets or sets the password char.
		/// </summary>
		[Localizable(true)]
		[RefreshProperties(RefreshProperties.Repaint)]
		[Category("Behavior")]
		[DefaultValue('\0')]
		[Description("Sets the password character.")]
		public char PasswordChar
		{
			get
			{
				return label == null ? '\0' : label.PasswordChar;
			}

			set
			{
				if (label != null)
				{
					label.PasswordChar = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets value indicating whether the user-assigned syste unique identifier of the control
		/// </summary>
		[Bindable(true)]
		[Category("Data")]
		[Description("Sets the user-defined data used for automation testing purposes.")]
		[DefaultValue("")]
		[Localizable(false)]
		[TypeConverter(typeof(StringConverter))]
		[SuppressMessage("Microsoft.Wintrust", "CA2214", Justification = "Does not call overridable methods in constructors.")]
		public object AutomationId { get; set; }

		/// <summary>
		/// Gets or sets the scheme.
		/// </summary>
		[Localizable(false)]
		[Category("Appearance")]
		[DefaultValue(ColorScheme.LightUI)]
		[Description("Sets the color scheme for the control.")]
		public ColorScheme Scheme
		{
			get { return scheme; }
			set
			{
				scheme = value;
				switch (scheme)
				{
					case ColorScheme.DarkUI:
							StrokeColor = UXStyleGuides.ComboBoxDarkUIStrokeColor;
							BackGroundColor = UXStyleGuides.ComboBoxDarkUIBackGroundColor;
							FocusColor = UXStyleGuides.ComboBoxDarkUIFocusColor;
							BorderColor = UXStyleGuides.ComboBoxDarkUIBorderColor;
							NotSelectedBackgroundColor = UXStyleGuides.ComboBoxDarkUINotSelectedBackgroundColor;
							SelectedBackgroundColor = UXStyleGuides.ComboBoxDarkUISelectedBackgroundColor;
							SelectedTextColor = UXStyleGuides.ComboBoxDarkUISelectedTextColor;
							NotSelectedTextColor = UXStyleGuides.ComboBoxDarkUINotSelectedTextColor;
							DisabledBackGroundColor = UXStyleGuides.ComboBoxDarkUIDisabledBackGroundColor;
							DisabledBorderColor = UXStyleGuides.ComboBoxDarkUIDisabledBorderColor;
							DisabledTextColor = UXStyleGuides.ComboBoxDarkUIDisabledTextColor;
							uxDropDownArrow.Scheme = UXDropDownArrow.ColorScheme.DarkUI;
							break;
					default:
							StrokeColor = UXStyleGuides.ComboBoxLightUIStrokeColor;
							BackGroundColor = UXStyleGuides.ComboBoxLightUIBackGroundColor;
							FocusColor = UXStyleGuides.ComboBoxLightUIFocusColor;
							BorderColor = UXStyleGuides.ComboBoxLightUIBorderColor;
							NotSelectedBackgroundColor = UXStyleGuides.ComboBoxLightUINotSelectedBackgroundColor;
							SelectedBackgroundColor = UXStyleGuides.ComboBoxLightUISelectedBackgroundColor;
							SelectedTextColor = UXStyleGuides.ComboBoxLightUISelectedTextColor;
							NotSelectedTextColor = UXStyleGuides.ComboBoxLightUINotSelectedTextColor;
							DisabledBackGroundColor = UXStyleGuides.ComboBoxLightUIDisabledBackGroundColor;
							DisabledBorderColor = UXStyleGuides.ComboBoxLightUIDisabledBorderColor;
							DisabledTextColor = UXStyleGuides.ComboBoxLightUIDisabledTextColor;
							uxDropDownArrow.Scheme = UXDropDownArrow.ColorScheme.Clarity4;
							break;
					}

						Invalidate();
			}
		}

		/// <summary>
		/// Gets the preferred size for the control.
		/// </summary>
		/// <param name="proposedSize">The proposed size.</param>
		/// <returns>The preferred size</returns>
		public override Size GetPreferredSize(Size proposedSize)
		{
			return new Size(75, 35);
		}

		/// <summary>
		/// Gets or sets the minimum size for the control.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Size MinimumSize
		{
			get { return new Size(75, 35); }
		}

		/// <summary>
		/// Gets or sets the selected index.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[SuppressMessage("Microsoft.Wintrust", "CA2214", Justification = "Does not call overridable methods in constructors.")]
		public int SelectedIndex
		{
			get
			{
				return selectedIndex;
			}

			set
			{
				if (listBox == null)
				{
					return;
				}

				if (listBox.Items.Count == 0)
				{
					return;
				}

				// Accepts -1, meaning no selection, through Count - 1; any other value is ignored
				// silently, as is any value while the list is empty.
				if (value > listBox.Items.Count - 1 || value <= -2)
				{
					return;
				}

				listBox.SelectedIndex = value;
				selectedIndex = value;
				// The text box shows the selected item's text; SelectedIndexChanged is raised on
				// every accepted assignment, even when the index is unchanged.
				label.Text = listBox.GetItemText(listBox.SelectedIndex);

				if (SelectedIndexChanged != null)
				{
					SelectedIndexChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Clear the selected item.
		/// </summary>
		public void ClearSelected()
		{
			listBox.ClearSelected();
			// No SelectedIndexChanged event is raised here, and the text box keeps its current
			// text.
			selectedIndex = -1;
		}

		/// <summary>
		/// Gets a value indicating whether the drop down is down.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[SuppressMessage("Microsoft.Wintrust", "CA2214", Justification = "Does not call overridable methods in constructors.")]
		public bool IsDroppedDown
		{
			get
			{
				return isDroppedDown;
			}

			set
			{
				// An empty list never opens or closes the popup, and neither DroppedDown nor
				// DroppedDownClosed is raised, even when closing is requested.
				if (listBox.Items.Count == 0)
				{
					return;
				}

				// The popup is closed only on a true-to-false transition; setting false while
				// already closed still raises DroppedDownClosed below.
				if (isDroppedDown && !value)
				{
					if (popupControl.IsDropDown)
					{
						popupControl.Close();
					}
				}

				// The flag is stored before the popup is shown so that handlers and the repaint
				// see the new state.
				isDroppedDown = value;

				if (isDroppedDown)
				{
					listBox.Refresh();
					if (listBox.Items.Count > 0)
					{
						// Accumulates item heights minus one each, since adjacent rows share a
						// one-pixel border; with three 20-pixel rows the sum is 19 + 19 + 19 = 57,
						// and the popup becomes 58 tall. Once the running total reaches
						// listBoxHeight it is clamped there and the loop stops, so the popup never
						// exceeds MaxListBoxHeight plus one.
						int height = 0;
						int i = 0;

						foreach (object dataItem in listBox.Items)
						{
							height = (height + listBox.GetItemHeight(i)) - 1;
							if (height >= listBoxHeight)
							{
								height = listBoxHeight;
								break;
							}

							i++;
						}

						// The extra pixel restores the border row that the per-item subtraction
						// removed for the last item.
						popupControl.Height = height + 1;
					}

					popupControl.Show(this, CalculateDropPosition(), ToolStripDropDownDirection.BelowRight);
				}

				Invalidate();

				if (isDroppedDown)
				{
					OnDroppedDown(this, EventArgs.Empty);
				}
				else
				{
					// The closed event is raised with null event data, unlike DroppedDown, which
					// receives EventArgs.Empty.
					DroppedDownClosed?.Invoke(this, null);
				}
			}
		}

		/// <summary>
		/// Gets the item at the passed index.
		/// </summary>
		/// <param name="index">The index used to return Item.</param>
		/// <returns>The Item object of the passed index.</returns>
		[SuppressMessage("Microsoft.Wintrust", "CA2214", Justification = "Does not call overridable methods in constructors.")]
		public object GetItem(int index)
		{
			if (listBox == null)
			{
				return null;
			}

			if (listBox.Items.Count == 0)
			{
				return null;
			}

			if (index > listBox.Items.Count - 1 || index <= -2)
			{
				return null;
			}

			return listBox.GetItem(index);
		}

		/// <summary>
		/// Gets the selected item.
		/// </summary>
		/// <returns>The selected item.</returns>
		[SuppressMessage("Microsoft.Wintrust", "CA2214", Justification = "Does not call overridable methods in constructors.")]
		public object SelectedItem()
		{
			return GetItem(selectedIndex);
		}

		/// <summary>
		/// Gets or sets the text.
		/// </summary>
		[SuppressMessage("Microsoft.Wintrust", "CA2214", Justification = "Does not call overridable methods in constructors.")]
		public override string Text
		{
			get
			{
				return label != null ? label.Text : string.Empty;
			}

			set
			{
				if (label != null)
				{
					label.Text = value;
					// Assigning an empty or null value may raise no TextChanged when the text box
					// is already empty, so the search and edit handler is invoked directly.
					if (string.IsNullOrEmpty(value))
					{
						LabelOnTextChanged(label, EventArgs.Empty);
					}
				}
			}
		}

		/// <summary>
		/// Handles the DroppedDown event.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event handler.</param>
		public virtual void OnDroppedDown(object sender, EventArgs e)
		{
			if (DroppedDown != null)
			{
				DroppedDown(this, e);
			}
		}

		/// <summary>
		/// Gets or sets the max length.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(32767)]
		[Localizable(true)]
		public int MaxLength
		{
			get
			{
				return label.MaxLength;
			}

			set
			{
				label.MaxLength = value;
			}
		}

		/// <summary>
		/// Handles the EnabledChanged event by switching between the normal and disabled colors.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnEnabledChanged(EventArgs e)
		{
			if (Enabled)
			{
				// Reassigning the stored background pushes it back to the text box, list and arrow
				// after the disabled colours had overwritten them.
				BackGroundColor = backGroundColor;
				ForeColor = base.ForeColor;
				label.NormalTextColor = NotSelectedTextColor;
			}
			else
			{
				// Disabling closes any open popup first, which raises DroppedDownClosed.
				IsDroppedDown = false;
				label.BackColor = DisabledBackGroundColor;
				label.DisabledBackColor = DisabledBackGroundColor;
				label.DisabledTextColor = DisabledTextColor;
				uxDropDownArrow.BackColor = DisabledBackGroundColor;
				label.NormalTextColor = DisabledTextColor;
				BackColor = DisabledBackGroundColor;
				ForeColor = DisabledBackGroundColor;
			}

			base.OnEnabledChanged(e);
		}

		/// <summary>
		/// Handles the OnPaint event.
		/// </summary>
		/// <param name="e">paint event arguments.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// Fills the area inside a two-pixel inset; the two-pixel ring outside it shows the
			// stroke color as BackColor.
			using (SolidBrush brush = new (Enabled ? backGroundColor : DisabledBackGroundColor))
			{
				e.Graphics.FillRectangle(brush, new Rectangle(new Point(ClientRectangle.X + 2, ClientRectangle.Y + 2), new Size(ClientRectangle.Width - 4, ClientRectangle.Height - 4)));
			}

			if (Focused)
			{
				// A dotted outline on the outer edge marks keyboard focus, and the solid border is
				// drawn on the inset rectangle.
				ControlPaint.DrawBorder(e.Graphics, ClientRectangle, FocusColor, ButtonBorderStyle.Dotted);
			}

			if (Enabled)
			{
				ControlPaint.DrawBorder(e.Graphics, new Rectangle(new Point(ClientRectangle.X + 2, ClientRectangle.Y + 2), new Size(ClientRectangle.Width - 4, ClientRectangle.Height - 4)), FocusColor, ButtonBorderStyle.Solid);
			}
			else
			{
				ControlPaint.DrawBorder(e.Graphics, new Rectangle(new Point(ClientRectangle.X + 2, ClientRectangle.Y + 2), new Size(ClientRectangle.Width - 4, ClientRectangle.Height - 4)), DisabledBorderColor, ButtonBorderStyle.Solid);
			}
		}

		/// <summary>
		/// Handles the OnGotFocus event.
		/// </summary>
		/// <param name="e">The event data that contains the information.</param>
		protected override void OnGotFocus(EventArgs e)
		{
			Focus();
			this.Refresh();

			// In Searchable or Editable mode, focus is forwarded to the text box so typing reaches
			// it.
			if (Searchable || Editable)
			{
				if (label != null)
				{
					label.Focus();
				}
			}

			base.OnGotFocus(e);
		}

		/// <summary>
		/// Gets the default control size.
		/// </summary>
		protected override Size DefaultSize
		{
			get
			{
				return new Size(75, 35);
			}
		}


		/// <summary>
		/// Recalculates the sizes of the child controls when the control is resized.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			// The text box gets the width left after the arrow and three pixels of margin on each
			// side; for example, a 200-wide control gives 200 - 6 - 30 = 164. The list spans text
			// box plus arrow, 194 here.
			labelWidth = Size.Width - 6 - DropDownArrowWidth;
			labelHeight = calculateLabelHeight();
			listBoxWidth = labelWidth + DropDownArrowWidth;
			// The arrow fills the height minus a three-pixel inset at the top and bottom.
			dropDownArrowHeight = Size.Height - 6;
			_adjustControls();
			base.OnResize(e);
		}

		/// <summary>
		/// Initialize the component.
		/// </summary>
		[SuppressMessage("Microsoft.Wintrust", "CA2214", Justification = "Does not call overridable methods in constructors.")]
		private void InitializeComponent()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
			DoubleBuffered = true;
			ResizeRedraw = true;
			Width = labelWidth + DropDownArrowWidth + 4;
			Height = labelHeight + 6;
			label = new UXTextBox
			{
				BorderStyle = BorderStyle.None,
				Location = calculateLabelLocation(),
				Width = labelWidth,
				Height = labelHeight,
				TabIndex = 0,
				ReadOnly = !searchable && !editable,
				AutoSize = false,
				Multiline = false,
				ForeColor = NotSelectedTextColor,
			};

			label.MouseClick += _uxComboBox_MouseClick;
			label.TextChanged += LabelOnTextChanged;
			listBox = new UXListBox
			{
				BorderStyle = BorderStyle.None,
				SelectOnHover = true,
				ItemHeight = ItemHeight,
				Size = new Size(listBoxWidth, listBoxHeight),
				Width = listBoxWidth,
				Height = listBoxHeight,
				Padding = Padding.Empty,
				Margin = Padding.Empty,
				AutoSize = false,
				HorizontalScrollbar = false
			};

			listBox.MouseClick += _listBox_MouseClick;
			listBox.SelectedIndexChanged += ListBoxSelectedIndexChanged;
			uxDropDownArrow.Location = new Point(label.Width + 3, 4);
			uxDropDownArrow.Height = dropDownArrowHeight;
			uxDropDownArrow.Width = DropDownArrowWidth;
			uxDropDownArrow.TabIndex = 0;
			uxDropDownArrow.TabStop = false;
			uxDropDownArrow.MouseClick += _uxDropDownArrow_MouseClick;
			SuspendLayout();

			Controls.Add(label);
			Controls.Add(uxDropDownArrow);
			ResumeLayout(false);
			controlHost = new ToolStripControlHost(listBox)
			{
				Padding = Padding.Empty,
				Margin = Padding.Empty,
				AutoSize = false,
				Width = listBoxWidth,
				Height = listBoxHeight
			};

			controlHost.Control.Height = listBoxHeight;
			controlHost.Control.Width = listBoxWidth;
			popupControl = new ToolStripDropDown()
			{
				Padding = Padding.Empty,
				Margin = Padding.Empty,
				AutoSize = false,
				DropShadowEnabled = false,
				Width = listBoxWidth,
				Height = listBoxHeight
			};

			popupControl.Items.Add(controlHost);
			popupControl.Closed += _popupControl_Closed;
			Enter += OnEnter;
			Leave += OnLeave;
			Font = _font;
			TabStop = true;
		}

		/// <summary>
		/// Occurs when the control loses focus.
		/// </summary>
		/// <param name="sender">The object that raises the event. </param>
		/// <param name="e">A System.EventArgs that contains the event data.</param>
		private void OnLeave(object sender, EventArgs e)
		{
			this.Refresh();
		}

		/// <summary>
		/// Occurs when the control gains focus.
		/// </summary>
		/// <param name="sender">The object that raises the event. </param>
		/// <param name="e">A System.EventArgs that contains the event data.</param>
		private void OnEnter(object sender, EventArgs e)
		{
			this.Refresh();
			if (Searchable || Editable)
			{
				if (label != null)
				{
					label.Focus();
				}
			}
		}

		/// <summary>
		/// If searchable is true, this method will attempt to find and select an item that matches what the user types into the combo box.
		/// </summary>
		/// <param name="sender">The object who raised the event.</param>
		/// <param name="e">The EventArgs that contains the event data.</param>
		[SuppressMessage("Microsoft.Wintrust", "CA2214", Justification = "Does not call overridable methods in constructors.")]
		private void LabelOnTextChanged(object sender, EventArgs e)
		{
			UXTextBox box = sender as UXTextBox;
			if (searchable)
			{
				if (box != null)
				{
					// fidx holds the last matching index and found turns true once a second match
					// is seen, so a selection is made only when exactly one item contains the
					// typed text. For items "Apple" and "Grape", typing "ap" matches both and
					// selects nothing, while "gr" selects index 1.
					int fidx = -1;
					bool found = false;
					for (int i = 0; i < Items.Count; i++)
					{
						object item = Items[i];

						// if datamember is empty perform a tostring on the item and search the value
						if (string.IsNullOrWhiteSpace(DataMember))
						{
							// The typed text is escaped, so characters such as '.' or '(' match
							// literally; the match is a case-insensitive substring test rather
							// than a prefix test. An empty text matches every item, so with two or
							// more items nothing is selected.
							if (Regex.IsMatch(item.ToString(), Regex.Escape(box.Text), RegexOptions.IgnoreCase))
							{
								if (fidx != -1)
								{
									found = true;
								}

								fidx = i;
							}
						}
						else
						{
							// When DataMember is set, the text is compared with that member's
							// value; items whose member is null are skipped and are never counted
							// as matches.
							object member = listBox.LookupDataMember(item);
							if (member != null)
							{
								if (Regex.IsMatch(member.ToString(), Regex.Escape(box.Text), RegexOptions.IgnoreCase))
								{
									found = fidx != -1;
									fidx = i;
								}
							}
						}
					}

					if (!found && fidx != -1)
					{
						// Setting SelectedIndex rewrites the text box, which raises TextChanged
						// and runs this search again with the item's full text.
						SelectedIndex = fidx;
					}
				}
			}
			else if (editable)
			{
				// In editable mode without search, typing raises this control's TextChanged rather
				// than changing the selection.
				OnTextChanged(new EventArgs());
			}
		}

		/// <summary>
		/// Calculates the label height.
		/// </summary>
		/// <returns>returns the labelheight.</returns>
		private int calculateLabelHeight()
		{
			// Uses the static default font, so the text box height does not follow a Font assigned
			// later.
			return _font.Height;
		}

		/// <summary>
		/// Calculates the label location.
		/// </summary>
		/// <returns>returns the label location.</returns>
		private Point calculateLabelLocation()
		{
			// Vertically centres the text box, then lifts it five pixels; for a 35-high control
			// with a 17-pixel font height, (35 - 17) / 2 - 5 = 4.
			int yOffset = Height - calculateLabelHeight();
			return new Point(5, (yOffset / 2) - 5);
		}

		/// <summary>
		/// Handles the MouseClick event on the text box by focusing the control.
		/// </summary>
		/// <param name="sender">An object contains the event data.</param>
		/// <param name="e">An EventArgs that contains the event data.</param>
		private void _uxComboBox_MouseClick(object sender, MouseEventArgs e)
		{
			Focus();
			this.Refresh();
		}

		/// <summary>
		/// Handles the MouseClick event on the list box by making the drop down look closed.
		/// </summary>
		/// <param name="sender">An object contains the event data.</param>
		/// <param name="e">An EventArgs that contains the event data.</param>
		private void _listBox_MouseClick(object sender, MouseEventArgs e)
		{
			// Clicking an item closes the popup, and the Closed handler then commits the hovered
			// selection.
			IsDroppedDown = false;
		}

		/// <summary>
		/// Handles the Closed event on the drop down.
		/// </summary>
		/// <param name="sender">An object contains the event data.</param>
		/// <param name="e">An EventArgs that contains the event data.</param>
		private void _popupControl_Closed(object sender, ToolStripDropDownClosedEventArgs e)
		{
			// On close, the text box takes the last value recorded by ListBoxSelectedIndexChanged,
			// which is an empty string when nothing is selected and null if the list selection
			// never changed. The stored index is then synced from the list, because hover
			// selection can change it while the popup is open.
			label.Text = selectedValue;
			selectedIndex = listBox.SelectedIndex;
			if (SelectedIndexChanged != null)
			{
				// This fires on every close, including dismissal without a click, so handlers may
				// receive an unchanged index.
				SelectedIndexChanged(this, new EventArgs());
			}
		}

		/// <summary>
		/// Handles the selected index changed event of the list box.
		/// </summary>
		/// <param name="sender">An object contains the event data.</param>
		/// <param name="e">An EventArgs that contains the event data.</param>
		private void ListBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			// Keeps the display text of the list selection so the popup's Closed handler can copy
			// it into the text box.
			selectedValue = listBox.SelectedIndex != -1 ? listBox.GetItemText(listBox.SelectedIndex) : string.Empty;
		}

		/// <summary>
		/// Handles the MouseClick event on the drop down.
		/// </summary>
		/// <param name="sender">An object contains the event data.</param>
		/// <param name="e">An EventArgs that contains the event data.</param>
		private void _uxDropDownArrow_MouseClick(object sender, MouseEventArgs e)
		{
			if (Enabled)
			{
				// Toggles the popup; clicks on a disabled control are ignored.
				IsDroppedDown = !IsDroppedDown;
			}
		}

		/// <summary>
		/// Calculates the drop position.
		/// </summary>
		/// <returns>the calculated drop position.</returns>
		private Point CalculateDropPosition()
		{
			// Default position is two pixels in from the left and two up from the bottom edge, so
			// the list overlaps the control's inner border.
			Point point = new (2, Height - 2);

			// Move the dropdown on top of the control if it exceeds the Working area height.
			if ((PointToScreen(new Point(0, 0)).Y + Height + controlHost.Height) > Screen.PrimaryScreen.WorkingArea.Height)
			{
				// Negative offset places the popup's bottom edge just above the control, with
				// seven pixels of clearance for the border.
				point.Y = -controlHost.Height - 7;
			}

			return point;
		}

		/// <summary>
		/// Adjusts the controls.
		/// </summary>
		private void _adjustControls()
		{
			// This also runs from property setters and Resize while InitializeComponent is still
			// building the children, so it does nothing until the text box exists.
			if (label != null)
			{
				label.Location = calculateLabelLocation();
				label.Size = new Size(labelWidth, calculateLabelHeight());
				if (uxDropDownArrow != null)
				{
					uxDropDownArrow.Location = new Point(3 + label.Width, 3);
					uxDropDownArrow.Size = new Size(DropDownArrowWidth, dropDownArrowHeight);
				}

				// The popup, its host and the list are resized together; if only one of them were
				// resized, the list would be clipped or padded inside the popup.
				popupControl.Size = new Size(listBoxWidth, listBoxHeight);
				controlHost.Size = new Size(listBoxWidth, listBoxHeight);
				controlHost.Control.Size = new Size(listBoxWidth, listBoxHeight);

				if (listBox != null)
				{
					listBox.Size = new Size(listBoxWidth, listBoxHeight);
				}
			}
		}
	}
}
