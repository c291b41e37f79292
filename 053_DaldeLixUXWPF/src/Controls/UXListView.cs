/*
 * Extends ListView so that a GridView can be sorted by clicking its column headers, and keeps
 * column widths from being dragged below a minimum. Header clicks and the SortBy/SortDirection
 * properties all end in Sort, which rewrites the SortDescriptions of the ItemsSource's default
 * collection view. Sort then writes the result back into SortBy and SortDirection under the
 * _syncing flag so that their change callbacks do not sort a second time. The header Tag of the
 * active column holds the direction as text, and _currentSortByColumn tracks which header to
 * clear. A double click runs an optional bound command.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace DaldeLix.UX.WPF.Controls
{
	class UXListView : ListView
	{
		/// <summary>
		/// With the default of 0, ThumbDragDelta never widens a column because of this property, so
		/// only the header's own MinWidth limits a drag.
		/// </summary>
		public static readonly DependencyProperty ColumnMinWidthProperty = DependencyProperty.Register("ColumnMinWidth", typeof(double), typeof(UXListView), new FrameworkPropertyMetadata(0.0));
		public double ColumnMinWidth
		{
			get => (double)GetValue(ColumnMinWidthProperty);
			set => SetValue(ColumnMinWidthProperty, value);
		}

		/// <summary>
		/// Set only while Sort writes SortBy and SortDirection back, so the change callbacks skip
		/// UpdateSort during that write.
		/// </summary>
		bool _syncing;

		public UXListView()
		{
			// GridViewColumnHeader derives from ButtonBase, so header clicks bubble up to this
			// handler.
			AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(GridViewColumnHeaderClickedHandler));
			// Passing true also receives drag events already marked handled, since the header's
			// resize thumb handles its own drags.
			AddHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(ThumbDragDelta), true);
		}

		public static readonly DependencyProperty SortByProperty = DependencyProperty.Register(
			"SortBy", typeof(string), typeof(UXListView), new FrameworkPropertyMetadata((object)null, new PropertyChangedCallback(SortByChanged)));
		public string SortBy
		{
			get => (string)GetValue(SortByProperty);
			set => SetValue(SortByProperty, value);
		}
		/// <summary>
		/// Changing SortBy from outside, for example through a binding, re-applies the sort through
		/// UpdateSort.
		/// </summary>
		static void SortByChanged(DependencyObject instance, DependencyPropertyChangedEventArgs args)
		{
			var listView = instance as UXListView;
			if (null != listView && !listView._syncing)
			{
				listView.UpdateSort();
			}
		}

		public static readonly DependencyProperty SortDirectionProperty = DependencyProperty.Register(
			"SortDirection", typeof(ListSortDirection?), typeof(UXListView), new FrameworkPropertyMetadata((object)null, new PropertyChangedCallback(SortDirectionChanged)));
		public ListSortDirection? SortDirection
		{
			get => (ListSortDirection?)GetValue(SortDirectionProperty);
			set => SetValue(SortDirectionProperty, value);
		}
		static void SortDirectionChanged(DependencyObject instance, DependencyPropertyChangedEventArgs args)
		{
			var listView = instance as UXListView;
			if (null != listView && !listView._syncing && string.IsNullOrEmpty(listView.SortBy))
			{
				listView.UpdateSort();
			}
		}

		/// <summary>
		/// Finds the first column whose SortPropertyName equals SortBy and sorts it in
		/// SortDirection. If no column matches, nothing changes. An empty SortBy clears the sort.
		/// </summary>
		void UpdateSort()
		{
			if (!string.IsNullOrEmpty(SortBy))
			{
				var gridView = View as GridView;
				if (null != gridView && null != gridView.Columns && gridView.Columns.Count > 0)
				{
					foreach (var column in gridView.Columns)
					{
						var propertyName = GetSortPropertyName(column);
						if (SortBy == propertyName)
						{
							Sort(column, SortDirection);
							return;
						}
					}
				}
			}
			else
			{
				Sort(null);
			}
		}

		/// <summary>
		/// Attached to a GridViewColumn; a column without it is ignored by header clicks.
		/// </summary>
		public static readonly DependencyProperty SortPropertyNameProperty = DependencyProperty.RegisterAttached("SortPropertyName", typeof(string), typeof(UXListView));

		public static string GetSortPropertyName(GridViewColumn obj)
		{
			return (string)obj?.GetValue(SortPropertyNameProperty);
		}

		public static void SetSortPropertyName(GridViewColumn obj, string value)
		{
			obj.SetValue(SortPropertyNameProperty, value);
		}

		void GridViewColumnHeaderClickedHandler(object sender, RoutedEventArgs e)
		{
			if (e.OriginalSource is GridViewColumnHeader headerClicked && null != GetSortPropertyName(headerClicked.Column))
			{
				Sort(headerClicked.Column);
			}
		}

		/// <summary>
		/// With an explicit direction the column is sorted that way. Otherwise a new column starts
		/// Ascending, and the current column toggles. A column with no Header object of type
		/// GridViewColumnHeader falls to the clearing branch.
		/// </summary>
		void Sort(GridViewColumn newSortByColumn, ListSortDirection? newDirection = null)
		{
			if (newSortByColumn is not null && newSortByColumn.Header is GridViewColumnHeader newSortByColumnHeader)
			{
				// Only one header shows a direction at a time, so the previous column's Tag is
				// cleared.
				if (newSortByColumn != _currentSortByColumn && _currentSortByColumn != null)
				{
					((GridViewColumnHeader)_currentSortByColumn.Header).Tag = null; // remove sort indicator from previous column
				}
				if (newDirection.HasValue)
				{
					newSortByColumnHeader.Tag = newDirection.Value == ListSortDirection.Descending ? "Descending" : "Ascending";
				}
				else if (newSortByColumn != _currentSortByColumn)
				{
					newSortByColumnHeader.Tag = "Ascending";
					newDirection = ListSortDirection.Ascending;
				}
				else
				{
					// Clicking the sorted column again flips the direction: Ascending becomes
					// Descending, and Descending or null becomes Ascending.
					if (SortDirection == ListSortDirection.Ascending)
					{
						newSortByColumnHeader.Tag = "Descending";
						newDirection = ListSortDirection.Descending;
					}
					else
					{
						newSortByColumnHeader.Tag = "Ascending";
						newDirection = ListSortDirection.Ascending;
					}
				}
				var sortBy = GetSortPropertyName(newSortByColumn);
				// The property name falls back to a string header when the column carries no
				// SortPropertyName.
				if (string.IsNullOrEmpty(sortBy))
				{
					sortBy = newSortByColumn.Header as string;
				}
				var sortDescription = new SortDescription(sortBy, newDirection.Value);

				// Without a view for ItemsSource, the view is not re-sorted and SortBy,
				// SortDirection and _currentSortByColumn are not updated.
				var dataView = System.Windows.Data.CollectionViewSource.GetDefaultView(ItemsSource);
				if (null != dataView)
				{
					dataView.SortDescriptions.Clear();
					dataView.SortDescriptions.Add(sortDescription);
					dataView.Refresh();

					_currentSortByColumn = newSortByColumn;
					// SortDirection is written before SortBy, and both are written under _syncing,
					// so neither callback re-enters UpdateSort.
					_syncing = true;
					SortDirection = newDirection;
					SortBy = sortBy;
					_syncing = false;
				}
			}
			else
			{
				// Removes every sort description and the header indicator, then resets both
				// properties to null.
				var dataView = System.Windows.Data.CollectionViewSource.GetDefaultView(ItemsSource);
				if (null != dataView)
				{
					dataView.SortDescriptions.Clear();
					dataView.Refresh();

					if (_currentSortByColumn != null)
					{
						((GridViewColumnHeader)_currentSortByColumn.Header).Tag = null; // remove sort indicator
						_currentSortByColumn = null;
					}
					_syncing = true;
					SortDirection = null;
					SortBy = null;
					_syncing = false;
				}
			}
		}

		/// <summary>
		/// Remembers the column whose header currently carries the direction Tag, so Sort can clear
		/// it later.
		/// </summary>
		GridViewColumn _currentSortByColumn;

		/// <summary>
		/// Clamps the dragged column to the larger relevant minimum. For example, with
		/// ColumnMinWidth 40 and an ActualWidth of 30, the Width is set to 40. Any exception is
		/// swallowed.
		/// </summary>
		void ThumbDragDelta(object sender, DragDeltaEventArgs e)
		{
			if (e.OriginalSource is Control control)
			{
				try
				{
					GridViewColumnHeader gridViewColumnHeader = control.TemplatedParent as GridViewColumnHeader;
					if (gridViewColumnHeader != null)
					{
						if (gridViewColumnHeader.Column.ActualWidth < ColumnMinWidth)
						{
							gridViewColumnHeader.Column.Width = ColumnMinWidth;
						}
						if (gridViewColumnHeader.Column.ActualWidth < gridViewColumnHeader.MinWidth)
						{
							gridViewColumnHeader.Column.Width = gridViewColumnHeader.MinWidth;
						}
					}
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Invokes the double click command
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			// A null command, or one whose CanExecute returns false for the parameter, leaves the
			// double click with only the base behaviour.
			if (MouseDoubleClickCommand != null && MouseDoubleClickCommand.CanExecute(MouseDoubleClickCommandParameter))
			{
				MouseDoubleClickCommand.Execute(MouseDoubleClickCommandParameter);
			}
		}

		public static readonly DependencyProperty MouseDoubleClickCommandProperty =
			DependencyProperty.Register("MouseDoubleClickCommand", typeof(ICommand), typeof(UXListView),
				new FrameworkPropertyMetadata(null)
			);

		/// <summary>
		/// Gets or sets the command to execute when the double click event occurs.
		/// </summary>
		public ICommand MouseDoubleClickCommand
		{
			get
			{
				return (ICommand)GetValue(MouseDoubleClickCommandProperty);
			}
			set
			{
				SetValue(MouseDoubleClickCommandProperty, value);
			}
		}

		public static readonly DependencyProperty MouseDoubleClickCommandParameterProperty =
			DependencyProperty.Register("MouseDoubleClickCommandParameter", typeof(object), typeof(UXListView),
				new FrameworkPropertyMetadata(null)
			);

		/// <summary>
		/// Gets or sets the parameter to pass to the double click command
		/// </summary>
		public object MouseDoubleClickCommandParameter
		{
			get
			{
				return GetValue(MouseDoubleClickCommandParameterProperty);
			}
			set
			{
				SetValue(MouseDoubleClickCommandParameterProperty, value);
			}
		}
	}
}
