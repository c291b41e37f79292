/*
 * Lets the user reorder the list's items by dragging one vertically with the mouse, or by pressing
 * Ctrl+Up or Ctrl+Down on the selected item, and raises ListChanged when its item collection
 * changes. A press on an item records its container, index, data item and start positions. Moves
 * past the system drag distance shift that container under the pointer and hit-test for the item
 * beneath it to choose a target index. On release the item is removed and reinserted at that
 * index, in the bound IList when ItemsSource is one and otherwise in Items. The press, move and
 * release handlers share the private drag fields, which a release after a drag and each keyboard
 * move reset in finally blocks.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using DaldeLix.UX.WPF.ResourceManager;

namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Custom List Box to be used for UX*
    /// </summary>
    public class UXDraggableListBox : ListBox
    {
        /// <summary>
        /// Set once the pointer, while pressed over an item, moves past the system minimum drag
        /// distance; the release only reorders when it is true.
        /// </summary>
        private bool _isDragging;
        /// <summary>
        /// Set by a press that lands on a ListBoxItem; move handling does nothing while it is
        /// false.
        /// </summary>
        private bool _isMouseDown;
        /// <summary>
        /// Index and data item captured from the container under the press; -1 and null mean no
        /// gesture is in progress.
        /// </summary>
        private int _selectedIndex = -1;
        private object _selectedItem;
        /// <summary>
        /// Container of the pressed item; this is the element that is translated and raised above
        /// its neighbours during the drag.
        /// </summary>
        private FrameworkElement _selectedElement;
        private const bool _useHitTesting = true;
        /// <summary>
        /// On press this holds the pressed item's top-left in list coordinates when the items are
        /// themselves elements, and otherwise the pointer position relative to the item; move
        /// handling subtracts the pointer position relative to the item now under the pointer from
        /// it to test the drag threshold.
        /// </summary>
        private Point _localDragStartPosition;
        /// <summary>
        /// Pointer position in list coordinates at press; the dragged container's vertical offset
        /// is the current pointer Y minus this Y.
        /// </summary>
        private Point _controlDragStartPosition;
        /// <summary>
        /// Z-index given to the dragged container so it draws above the others; the hit-test
        /// callback uses this value to skip the dragged container and find the one beneath it.
        /// </summary>
        private const int _defaultDragZIndex = 10;
        /// <summary>
        /// Target index for the drop, set by hit testing during a move or derived from the
        /// selection by the keyboard commands; -1 blocks any reorder.
        /// </summary>
        private int _hoverIndex = -1;

        /// <summary>
        /// Vertical limits in list coordinates around the tops of the first and last items,
        /// measured once in the Loaded handler and only when the items are elements. With the first
        /// item at Y 0 and the last at Y 120 the limits are -1 and 121.
        /// </summary>
        private double _firstItemStartPosition = 0;
        private double _lastItemStartPosition = 0;

        /// <summary>
        /// True while the current drag offset is under _minYDragforRelocation; the release then
        /// only restores the item visually and leaves the collection order unchanged.
        /// </summary>
        private bool _isItemReinstatated;

        private const double _itemPositionOffset = 1; //desired threshold for last and first items while dragging
        /// <summary>
        /// Example: a drag of 30 units up or down snaps back on release, while one of 60 units
        /// moves the item to the hovered index.
        /// </summary>
        private const int _minYDragforRelocation = 50; //minimum vertical drag distance needed to relocate the item

        /// <summary>
        /// Raised when the items of the list change
        /// </summary>
        public event EventHandler ListChanged;

        /// <summary>
        /// Constructor
        /// </summary>
        public UXDraggableListBox()
        {
            //mouse down events
            PreviewMouseDown += UXDraggableListBox_PreviewMouseDownHitTesting;
            //mouse move event to recognize the actual drag
            PreviewMouseMove += UXDraggableListBox_PreviewMouseMoveHitTesting;
            //mouse up event
            PreviewMouseUp += UXDraggableListBox_PreviewMouseUpHitTesting;

            //loaded event
            Loaded += UXDraggableListBox_Loaded;

            // Ctrl+Up and Ctrl+Down are bound through the list's own CommandBindings, so they run
            // when the gesture is raised from the list or an element inside it, typically while it
            // holds keyboard focus.
            RoutedCommand KeyboardMoveUpCMD = new RoutedCommand();
            KeyboardMoveUpCMD.InputGestures.Add(new KeyGesture(Key.Up, ModifierKeys.Control));
            CommandBindings.Add(new CommandBinding(KeyboardMoveUpCMD, KeyboardMoveUp));

            RoutedCommand KeyboardMoveDownCMD = new RoutedCommand();
            KeyboardMoveDownCMD.InputGestures.Add(new KeyGesture(Key.Down, ModifierKeys.Control));
            CommandBindings.Add(new CommandBinding(KeyboardMoveDownCMD, KeyboardMoveDown));

            GotKeyboardFocus += UXDraggableListBox_GotKeyboardFocus;
        }

        /// <summary>
        /// Keyboard focus arriving at the list, or through event routing at an element inside it,
        /// selects the first item when there is one. The count comes from ItemsSource when it is an
        /// IList and from Items otherwise.
        /// </summary>
        private void UXDraggableListBox_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if(ItemsSource is IList items)
            {
                if (items.Count > 0)
                    SelectedIndex = 0;
            }
            else
            {
                if (Items.Count > 0)
                    SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Event handler for when item changes in the listbox
        /// </summary>
        /// <param name="e"></param>
        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            // Base handling runs first so ListChanged subscribers see the updated collection. A
            // reorder is a removal followed by an insertion, so one move can raise ListChanged
            // twice when the collection reports both changes.
            base.OnItemsChanged(e);

            this.ListChanged?.Invoke(this, System.EventArgs.Empty);
        }

        /// <inheritdoc/>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            // A help text already set on the control is kept; otherwise the localized resource
            // text, when one exists, is stored as the help text.
            string helpText = AutomationProperties.GetHelpText(this);
            string automationName = AutomationProperties.GetName(this);
            if (string.IsNullOrEmpty(helpText))
            {
                helpText = UxLocalizationManager.Instance?.ResourceManager?.GetString("UXDraggableListBoxHelpText");
                if (!string.IsNullOrEmpty(helpText))
                {
                    AutomationProperties.SetHelpText(this, helpText);
                }
            }
            // The automation name becomes the existing name, the control-type string and the help
            // text joined by spaces; an empty part still leaves its separating space.
            string controlType = GetControlTypeString();
            AutomationProperties.SetName(this, $"{automationName} {controlType} {helpText}");
            return new ListBoxAutomationPeer(this);
        }

        /// <summary>
        /// Resolves the control-type wording in this order: the localization resource, a built-in
        /// table keyed by the current UI culture name, the same table keyed by the parent culture,
        /// and finally English.
        /// </summary>
        private static string GetControlTypeString()
        {
            string controlTypeString;
            var localizationManager = UxLocalizationManager.Instance;
            if (localizationManager != null && localizationManager.ResourceManager != null)
            {
                // Any exception from the resource lookup is swallowed so the culture tables still
                // supply a string; a null resource value falls through the same way.
                try
                {
                    var ResManager = UxLocalizationManager.Instance.ResourceManager;
                    var StringResource = ResManager.GetString("UXDraggableListBoxType");
                    if (StringResource != null)
                    {
                        controlTypeString = StringResource;
                        return controlTypeString;
                    }
                }
                catch (Exception)
                {
                    //Continue to use the culture info
                }
            }
            // Only exact culture names match here; an unmatched name yields an empty string, which
            // sends the lookup on to the parent culture.
            var cultureName = CultureInfo.CurrentUICulture.Name;
            switch (cultureName)
            {
                case "de":
                    controlTypeString = "Verschiebbares Listenfeld";
                    break;

                case "zh-CN":
                    controlTypeString = "可拖动列表框";
                    break;

                case "es":
                    controlTypeString = "Cuadro de lista arrastrable";
                    break;

                case "fr":
                    controlTypeString = "Zone de liste déplaçable";
                    break;

                case "pt-BR":
                    controlTypeString = "Caixa de lista arrastável";
                    break;

                case "ja":
                    controlTypeString = "ドラッグ可能なリスト ボックス";
                    break;

                case "zh-TW":
                case "zh-Hant":
                    controlTypeString = "可拖曳清單方塊";
                    break;

                case "zh-Hans":
                case "zh":
                    controlTypeString = "可拖动列表框";
                    break;

                case "ko":
                    controlTypeString = "드래그할 수 있는 목록 상자";
                    break;

                default:
                    controlTypeString = string.Empty;
                    break;
            }
            if (!string.IsNullOrEmpty(controlTypeString))
            {
                return controlTypeString;
            }
            // The parent culture covers regional variants. For "de-AT" the first switch finds
            // nothing and the parent "de" gives the German text. For "en-US" the parent "en" falls
            // to the English default, as does the invariant culture's empty name.
            var parentCultureName = CultureInfo.CurrentUICulture.Parent.Name;
            controlTypeString = parentCultureName switch
            {
                "de" => "Verschiebbares Listenfeld",
                "zh-CN" => "可拖动列表框",
                "es" => "Cuadro de lista arrastrable",
                "fr" => "Zone de liste déplaçable",
                "pt-BR" => "Caixa de lista arrastável",
                "ja" => "ドラッグ可能なリスト ボックス",
                "zh-TW" or "zh-Hant" => "可拖曳清單方塊",
                "zh-Hans" or "zh" => "可拖动列表框",
                "ko" => "드래그할 수 있는 목록 상자",
                _ => "Draggable List Box",
            };
            return controlTypeString;
        }

        /// <summary>
        /// Records the vertical limits used by the move handler. Items[0] as DependencyObject is
        /// non-null only when the items are elements placed in the list directly; with data items
        /// both limits stay 0, and the move handler skips the range check in that case.
        /// </summary>
        private void UXDraggableListBox_Loaded(object sender, RoutedEventArgs e)
        {
            ListBox DraggableListBox = null;
            if(e.Source is ListBox)
            {
                DraggableListBox = e.Source as ListBox;
            }
            if(DraggableListBox?.Items.Count>0){

                var firstlistboxElement = GetListBoxElement(DraggableListBox.Items[0] as DependencyObject);
                if (firstlistboxElement != null)
                {
                    // TranslatePoint gives the item's top in list coordinates; one unit of slack
                    // is subtracted above the first item and added below the last.
                    var firstlistboxIndexElementPos = firstlistboxElement.TranslatePoint(new Point(0, 0), this);
                    _firstItemStartPosition = firstlistboxIndexElementPos.Y - _itemPositionOffset;
                }

                int lastindex = DraggableListBox.Items.Count - 1;
                var lastlistboxElement = GetListBoxElement(DraggableListBox.Items[lastindex] as DependencyObject);

                if (lastlistboxElement != null)
                {
                    var lastlistboxIndexElementPos = lastlistboxElement.TranslatePoint(new Point(0, 0), this);
                    _lastItemStartPosition = lastlistboxIndexElementPos.Y + _itemPositionOffset;
                }
            }          
        }

        /// <summary>
        /// Moves the selected item one place up. With items A, B, C, D and C selected (index 2),
        /// the target is 1: C is removed from index 2 and inserted at 1, giving A, C, B, D. With
        /// the first item selected the target is -1 and the guard skips the move, as it does when
        /// nothing is selected.
        /// </summary>
        private void KeyboardMoveUp(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                _hoverIndex =_selectedIndex = SelectedIndex;

                _hoverIndex -= 1; //assign -1 to the hover index to move up

                _selectedItem = SelectedItem;

                if (_selectedIndex != -1 && _hoverIndex != -1 && _selectedItem != null)
                {
                    // A bound IList is edited directly so the change reaches the source
                    // collection; Items is edited only when ItemsSource is not an IList.
                    IList objIList = ItemsSource as IList;
                    if (objIList != null)
                    {
                        if (_hoverIndex < objIList.Count)
                        {
                            // Removal comes before insertion, so the target index refers to the
                            // list without the moved item; an error from either call is swallowed
                            // by the catch.
                            objIList.RemoveAt(_selectedIndex);
                            objIList.Insert(_hoverIndex, _selectedItem);
                        }
                    }
                    else  if (_hoverIndex < Items.Count)
                    {
                        Items.RemoveAt(_selectedIndex);
                        Items.Insert(_hoverIndex, _selectedItem);
                    }
                }
                return;
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                // The shared drag fields are cleared whatever happened, which also ends any mouse
                // gesture that was in progress when the command ran.
                _isDragging = false;
                _isMouseDown = false;

                _selectedIndex = -1;
                _selectedItem = null;
                _selectedElement = null;

                _hoverIndex = -1;
            }
        }

        /// <summary>
        /// Moves the selected item one place down. With A, B, C, D and B selected, the target is 2:
        /// B is removed from index 1, leaving A, C, D, and inserted at 2, giving A, C, B, D. From
        /// the last index the target equals Count, so the count check skips the move.
        /// </summary>
        private void KeyboardMoveDown(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                _hoverIndex= _selectedIndex = SelectedIndex;
                _hoverIndex += 1; //assign +1 to the hover index to move down
                _selectedItem = SelectedItem;

                if (_selectedIndex != -1 && _hoverIndex != -1 && _selectedItem != null)
                {
                    IList objIList = ItemsSource as IList;
                    if (objIList != null)
                    {
                        if (_hoverIndex < objIList.Count)
                        {
                            objIList.RemoveAt(_selectedIndex);
                            objIList.Insert(_hoverIndex, _selectedItem);
                        }
                    }
                    else if (_hoverIndex < Items.Count)
                    {
                        Items.RemoveAt(_selectedIndex);
                        Items.Insert(_hoverIndex, _selectedItem);
                    }
                }
                return;
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                _isDragging = false;
                _isMouseDown = false;

                _selectedIndex = -1;
                _selectedItem = null;
                _selectedElement = null;

                _hoverIndex = -1;
            }
        }

        /// <summary>
        /// Ends a mouse gesture. The cursor override set at press is cleared on every release, but
        /// the order changes only after a drag. A release without a drag returns before the try, so
        /// the press fields keep their values until the next press overwrites them.
        /// </summary>
        void UXDraggableListBox_PreviewMouseUpHitTesting(object sender, MouseButtonEventArgs e)
        {
            _isMouseDown = false;

            Mouse.OverrideCursor = null;

            if (!_isDragging)
            {
                return;
            }
            
            try
            {
                ListBox DraggableListBox = null;
                // The list is resolved from the event source: directly, through a Run's parent, or
                // by walking up the visual tree. A Run is a content element, not a Visual, so its
                // Parent is walked instead.
                if (e.Source is ListBox)
                {
                    DraggableListBox = e.Source as ListBox;
                }
                else if (e.Source is Run objRun)
                {
                    DraggableListBox = GetListBox(objRun.Parent);
                }
                else
                {
                    DraggableListBox = GetListBox(e.Source as DependencyObject);
                }
                if (DraggableListBox != null)
                {
                    //initialize z-index & render transformation for the dragged item back to its original place
                    if (_selectedIndex != -1 && _hoverIndex != -1 && _selectedElement != null)
                    {
                        // Removing the transform and resetting the z-index puts the container back
                        // in its slot before the collection is reordered.
                        _selectedElement.RenderTransform = null;
                        _selectedElement.SetValue(Canvas.ZIndexProperty, 0);
                    }

                    // Drop example: with A, B, C, D, B pressed at index 1, a hover index of 3 and
                    // an offset of 60, B is removed, leaving A, C, D, and inserted at 3, giving A,
                    // C, D, B. With an offset under 50 the item is reinstated and the order stays
                    // as it was.
                    if (_selectedIndex != -1 && _hoverIndex != -1 && _selectedItem != null && !_isItemReinstatated)
                    {
                        IList objIList = ItemsSource as IList;
                        if (objIList != null)
                        {
                            if (_hoverIndex < objIList.Count)
                            {
                                (objIList).RemoveAt(_selectedIndex);
                                (objIList).Insert(_hoverIndex, _selectedItem);
                            }
                        }
                        else if (_hoverIndex < Items.Count)
                        {
                            Items.RemoveAt(_selectedIndex);
                            Items.Insert(_hoverIndex, _selectedItem);
                        }
                    }
                }
                return;
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                // Every drag field returns to its idle value, including _isItemReinstatated, which
                // only this handler clears.
                _isDragging = false;
                _isMouseDown = false;

                _selectedIndex = -1;
                _selectedItem = null;
                _selectedElement = null;

                _hoverIndex = -1;

                _isItemReinstatated = false;
            }
        }

        /// <summary>
        /// Runs during a press. After resolving the list and the item under the pointer, it ignores
        /// items outside the recorded vertical limits. Once the pointer has moved past the system
        /// drag distance, it marks the drag, hit-tests for the target index and shifts the pressed
        /// container vertically by the pointer's offset from the press point.
        /// </summary>
        void UXDraggableListBox_PreviewMouseMoveHitTesting(object sender, MouseEventArgs e)
        {
            try
            {
                //if mouse button is not pressed, we're not dragging, no further action required
                if (!_isMouseDown)
                {
                    return;
                }

               

                ListBox DraggableListBox = null;
                if (e.Source is ListBox)
                {
                    DraggableListBox = e.Source as ListBox;
                }
                else if (e.Source is Run objRun)
                {
                    DraggableListBox = GetListBox(objRun.Parent);
                }
                else
                {
                    DraggableListBox = GetListBox(e.Source as DependencyObject);
                }
                if (DraggableListBox != null)
                {
                    ListBoxItem ListBoxItem = null;
                    if (e.OriginalSource is Run objRun1)
                    {
                        ListBoxItem = GetListBoxElement(objRun1.Parent);
                    }
                    else
                    {
                        ListBoxItem = GetListBoxElement(e.OriginalSource as DependencyObject);
                    }
                    if (ListBoxItem != null)
                    {
                        Point currentlistboxIndexElementPos = ListBoxItem.TranslatePoint(new Point(0, 0), this);


                        // The range check applies only when the items are elements, the only case
                        // in which Loaded measured the limits.
                        if (DraggableListBox.Items[0] is DependencyObject)
                        {
                            if(currentlistboxIndexElementPos.Y < _firstItemStartPosition || currentlistboxIndexElementPos.Y > _lastItemStartPosition)
                            {
                                return;
                            }
                       
                        }

                        currentlistboxIndexElementPos = e.GetPosition(ListBoxItem);
                        // The press position is compared with the pointer position relative to the
                        // item now under the pointer; either axis beyond the system minimum starts
                        // the drag or keeps it going.
                        var diff = _localDragStartPosition - currentlistboxIndexElementPos;

                        //check for minimum horizontal drag distance as well as minimum vertical drag distance
                        if (Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance ||
                            Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance)
                        {
                            _isDragging = true;

                            // Hit testing at the pointer, in the coordinates of the element the
                            // handler is attached to, calls PreviewMouseMoveHitTestResult for
                            // visuals from top to bottom and sets _hoverIndex from the first
                            // container that is not the raised dragged one.
                            VisualTreeHelper.HitTest(DraggableListBox, null, PreviewMouseMoveHitTestResult, new PointHitTestParameters(e.GetPosition((UIElement)sender)));

                            if (_selectedElement != null)
                            {
                                // The transform is created and the container raised only on the
                                // first move of a drag; later moves reuse the same
                                // TranslateTransform.
                                if (_selectedElement.RenderTransform == Transform.Identity || _selectedElement.RenderTransform == null)
                                {
                                    _selectedElement.RenderTransform = new TranslateTransform();

                                    _selectedElement.SetValue(Canvas.ZIndexProperty, _defaultDragZIndex);
                                }

                                var mapXform = _selectedElement.RenderTransform as TranslateTransform;
                                if (mapXform != null)
                                {
                                    var pt = e.GetPosition(this);

                                    // Example: a press at Y 100 in list coordinates with the
                                    // pointer now at 160 gives an offset of 60, so the container
                                    // is drawn 60 units lower and, at 50 or more, the drop will
                                    // relocate the item. At Y 130 the offset is 30 and the item
                                    // will be reinstated.
                                    var diffFromMouse = pt.Y - _controlDragStartPosition.Y;

                                    mapXform.Y = diffFromMouse;
                                    
                                    _isItemReinstatated = (Math.Abs(diffFromMouse) < _minYDragforRelocation);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Starts a gesture when the press lands on a ListBoxItem of this list. It sets the
        /// application-wide cursor to SizeAll until release, scrolls the item into view, and
        /// records its container, index, data item and both start positions. A press elsewhere
        /// leaves the state untouched.
        /// </summary>
        void UXDraggableListBox_PreviewMouseDownHitTesting(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Get the ListBox object
                ListBox DraggableListBox = null;
                if (e.Source is ListBox)
                {
                    DraggableListBox = e.Source as ListBox;
                }
                else if (e.Source is Run objRun)
                {
                    DraggableListBox = GetListBox(objRun.Parent);
                }
                else
                {
                    DraggableListBox = GetListBox(e.Source as DependencyObject);
                }

                if (DraggableListBox != null)
                {

                    ListBoxItem ListBoxItem = null;

                    if (e.OriginalSource is Run objRun1)
                    {
                        ListBoxItem = GetListBoxElement(objRun1.Parent);
                    }
                    else
                    {
                        ListBoxItem = GetListBoxElement(e.OriginalSource as DependencyObject);
                    }
                    if (ListBoxItem != null)
                    {
                        _isMouseDown = true;
                        Mouse.OverrideCursor = Cursors.SizeAll;
                        _selectedElement = ListBoxItem;

                        DraggableListBox.ScrollIntoView(ListBoxItem);

                        // IndexFromContainer and ItemFromContainer map the container back to its
                        // position and data item, which also works when the items are data objects
                        // wrapped in generated containers.
                        _selectedIndex = DraggableListBox.ItemContainerGenerator.IndexFromContainer(ListBoxItem);
                        _selectedItem = DraggableListBox.ItemContainerGenerator.ItemFromContainer(ListBoxItem);

                        _localDragStartPosition = DraggableListBox.Items[0] is DependencyObject ? ListBoxItem.TranslatePoint(new Point(0, 0), this)
                            : e.GetPosition(ListBoxItem);
                        _controlDragStartPosition = e.GetPosition(this);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
       
       

        void DraggableListBox_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (!_isDragging)
            {
                return;
            }

            if (_selectedElement != null)
            {
                _selectedElement.SetValue(Canvas.ZIndexProperty, -1);
            }
        }

     
        

        /// <summary>
        /// Mouse up event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DraggableListBox_MouseUp(object sender, MouseButtonEventArgs e)
        {
            _isMouseDown = false;
            if (!_isDragging)
            {
                return;
            }
             
            try
            {
                if (e.Source is ListBox)
                {
                    ListBoxItem ListBoxItem = null;
                    if (e.OriginalSource is Run objRun)
                    {
                        ListBoxItem = GetListBoxElement(objRun.Parent);
                    }
                    else
                    {
                        ListBoxItem = GetListBoxElement(e.OriginalSource as DependencyObject);
                    }
                    if (ListBoxItem != null)
                    {
                        //initialize z-index & render transformation for the dragged item back to its original place
                        if (_selectedIndex != -1 && _hoverIndex != -1 && _selectedElement != null)
                        {
                            _selectedElement.RenderTransform = null;
                            _selectedElement.SetValue(Canvas.ZIndexProperty, 0);
                        }

                        if (_selectedIndex != -1 && _hoverIndex != -1 && _selectedItem != null)
                        {
                            IList objIList = ItemsSource as IList;
                            if (objIList != null)
                            {
                                if (_hoverIndex < objIList.Count)
                                {
                                    objIList.RemoveAt(_selectedIndex);
                                    objIList.Insert(_hoverIndex, _selectedItem);
                                }
                            }
                            else if (_hoverIndex < Items.Count)
                            {
                                Items.RemoveAt(_selectedIndex);
                                Items.Insert(_hoverIndex, _selectedItem);
                            }
                        }
                    }
                }
                return;
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                _isDragging = false;
                _isMouseDown = false;

                _selectedIndex = -1;
                _selectedItem = null;
                _selectedElement = null;

                _hoverIndex = -1;
            }
        }

        /// <summary>
        /// Mouse Move event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DraggableListBox_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                //if mouse button is not pressed, we're not dragging, no further action required
                if (!_isMouseDown)
                {
                    return;
                }

                // Get the ListBox object
                ListBox DraggableListBox = e.Source as ListBox;
                if (DraggableListBox != null)
                {
                    ListBoxItem ListBoxItem = null;
                    if (e.OriginalSource is Run objRun)
                    {
                        ListBoxItem = GetListBoxElement(objRun.Parent);
                    }
                    else
                    {
                        ListBoxItem = GetListBoxElement(e.OriginalSource as DependencyObject);
                    }
                    if (ListBoxItem != null)
                    {
                        var position = e.GetPosition(ListBoxItem);

                        //check for minimum horizontal drag distance as well as minimum vertical drag distance
                        if ((_localDragStartPosition.X - position.X) > SystemParameters.MinimumHorizontalDragDistance ||
                            (_localDragStartPosition.Y - position.Y) > SystemParameters.MinimumVerticalDragDistance)
                        {
                            _isDragging = true;
                            _hoverIndex = DraggableListBox.ItemContainerGenerator.IndexFromContainer(ListBoxItem);
                            e.Handled = true;
                        }

                        if (_selectedElement != null)
                        {
                            if (_selectedElement.RenderTransform == Transform.Identity || _selectedElement.RenderTransform == null)
                            {
                                _selectedElement.RenderTransform = new TranslateTransform();

                                _selectedElement.SetValue(Canvas.ZIndexProperty, _defaultDragZIndex);
                            }

                            var mapXform = _selectedElement.RenderTransform as TranslateTransform;
                            if (mapXform != null)
                            {
                                var pt = e.GetPosition(this);

                                var diffFromMouse = pt.Y - _controlDragStartPosition.Y;

                                mapXform.Y = diffFromMouse;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

      
        void UXDraggableListBox_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Get the ListBox object
                ListBox DraggableListBox = e.Source as ListBox;
                if (DraggableListBox != null)
                {
                    ListBoxItem ListBoxItem = null;

                    if (e.OriginalSource is Run objRun)
                    {
                        ListBoxItem = GetListBoxElement(objRun.Parent);
                    }
                    else
                    {
                        ListBoxItem = GetListBoxElement(e.OriginalSource as DependencyObject);
                    }
                    if (ListBoxItem != null)
                    {
                        _isMouseDown = true;
                        _selectedElement = ListBoxItem;

                        DraggableListBox.ScrollIntoView(ListBoxItem);

                        _selectedIndex = DraggableListBox.ItemContainerGenerator.IndexFromContainer(ListBoxItem);
                        _selectedItem = DraggableListBox.ItemContainerGenerator.ItemFromContainer(ListBoxItem);
                        _localDragStartPosition = e.GetPosition(ListBoxItem);
                        _controlDragStartPosition = e.GetPosition(this);
                    }
                }
            }
            catch (Exception)
            {

            }

        }

        void DraggableListBox_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                //if mouse button is not pressed, we're not dragging, no further action required
                if (!_isMouseDown)
                {
                    return;
                }

                // Get the ListBox object
                ListBox DraggableListBox = e.Source as ListBox;
                if (DraggableListBox != null)
                {
                    ListBoxItem ListBoxItem = null;
                    if (e.OriginalSource is Run objRun)
                    {
                        ListBoxItem = GetListBoxElement(objRun.Parent);
                    }
                    else
                    {
                        ListBoxItem = GetListBoxElement(e.OriginalSource as DependencyObject);
                    }
                    if (ListBoxItem != null)
                    {
                        var position = e.GetPosition(ListBoxItem);

                        //check for minimum horizontal drag distance as well as minimum vertical drag distance
                        if ((_localDragStartPosition.X - position.X) > SystemParameters.MinimumHorizontalDragDistance ||
                            (_localDragStartPosition.Y - position.Y) > SystemParameters.MinimumVerticalDragDistance)
                        {
                            _isDragging = true;
                            _hoverIndex = DraggableListBox.ItemContainerGenerator.IndexFromContainer(ListBoxItem);
                            e.Handled = true;
                        }

                        if (_selectedElement != null)
                        {
                            if (_selectedElement.RenderTransform == Transform.Identity || _selectedElement.RenderTransform == null)
                            {
                                _selectedElement.RenderTransform = new TranslateTransform();

                                _selectedElement.SetValue(Canvas.ZIndexProperty, _defaultDragZIndex);
                            }

                            var mapXform = _selectedElement.RenderTransform as TranslateTransform;
                            if (mapXform != null)
                            {
                                var pt = e.GetPosition(this);

                                var diffFromMouse = pt.Y - _controlDragStartPosition.Y;

                                mapXform.Y = diffFromMouse;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Walks up the visual tree from the source, itself included, to the nearest element whose
        /// type is exactly ListBoxItem; a derived container type does not match. Returns null for
        /// null input or when the root is reached. The source must be a Visual or Visual3D, because
        /// VisualTreeHelper.GetParent accepts nothing else.
        /// </summary>
        private static ListBoxItem GetListBoxElement(DependencyObject source)
        {
            if (source == null)
            {
                return null;
            }

            var parent = source;

            while (parent.GetType() != typeof(ListBoxItem))
            {
                parent = VisualTreeHelper.GetParent(parent);
                if (parent == null)
                {
                    break;
                }
            }

            return parent as ListBoxItem;
        }

        /// <summary>
        /// Same walk as GetListBoxElement, stopping at an element whose exact type is
        /// UXDraggableListBox; with nested lists the innermost one is returned.
        /// </summary>
        private static UXDraggableListBox GetListBox(DependencyObject source)
        {
            if (source == null)
            {
                return null;
            }

            var parent = source;

            while (parent.GetType() != typeof(UXDraggableListBox))
            {
                parent = VisualTreeHelper.GetParent(parent);
                if (parent == null)
                {
                    break;
                }
            }

            return parent as UXDraggableListBox;
        }

        /// <summary>
        /// Called once per visual hit, topmost first. From the hit it walks up to the nearest
        /// ListBoxItem whose z-index is not the drag value, records that container's index and
        /// returns Stop. Otherwise Continue moves on to the next visual underneath, which is how
        /// the item beneath the dragged container is reached. Panel.ZIndexProperty is the same
        /// property that is set through Canvas.ZIndexProperty.
        /// </summary>
        HitTestResultBehavior PreviewMouseMoveHitTestResult(HitTestResult result)
        {
            DependencyObject obj = result.VisualHit;
            do
            {
                if (obj != null)
                {
                    var dependecyObj = obj as ListBoxItem;
                    if (dependecyObj != null && (int)dependecyObj.GetValue(Panel.ZIndexProperty) != _defaultDragZIndex)
                    {
                        //Set the hover Index while we are hit testing over the item
                        _hoverIndex = this.ItemContainerGenerator.IndexFromContainer(dependecyObj);
                        return HitTestResultBehavior.Stop;
                    }

                    obj = VisualTreeHelper.GetParent(obj);
                }
            } while (obj != null);

            return HitTestResultBehavior.Continue;
        }

    }
}
