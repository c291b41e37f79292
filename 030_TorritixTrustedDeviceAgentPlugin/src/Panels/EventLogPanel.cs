using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DaldeLix.Common.Annotations;
using DaldeLix.UXLib;
using Torritix.TrustedDevice.Sel.Consumer.EventQueueElements;
using Torritix.TrustedDevice.Sel.Interfaces;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.LocalConsole.Common.DataObjects;
using Torritix.TrustedDevice.LocalConsole.Common.Interfaces;
using Torritix.TrustedDevice.LocalConsole.Common.Panels;
using Resources = Torritix.TrustedDevice.Resources;

namespace Torritix.TrustedDevice.Agent.Plugin.SecureEventLog.Panels
{
    /// <summary>
    /// User controls to display system events
    /// </summary>
    [Plugin("{1BB3B883-F4C2-4AC1-8146-D1D518FECE9D}", nameof(EventLogPanel), Version = "1.0")]
    public partial class EventLogPanel : PanelBase
    {
        /// <summary>
        /// This panel's plugin ID as defined by the plugin host.
        /// </summary>
        private const string PluginId = "{1BB3B883-F4C2-4AC1-8146-D1D518FECE9D}";

        /// <summary>
        /// Started by OnActivate, the Refresh button and a change of selected queue; each start
        /// first cancels the wrapper it replaces, so only the latest task is held here.
        /// </summary>
        private readonly ITaskFactory _taskFactory;
        private ICancellableTaskWrapper _taskWrapper;
        /// <summary>
        /// Cleared by the Refresh button so that UpdateUI reloads the count and the queue list; set
        /// only after UpdateUI has run both loads and the reader reset.
        /// </summary>
        private bool _eventDataLoaded;

        /// <summary>
        /// Create a new instance of <see cref="EventLogPanel"/>
        /// </summary>
        public EventLogPanel()
        {
            InitializeComponent();
            // The designer-time constructor still needs a task factory, because OnActivate and the
            // handlers use it without a null check.
            _taskFactory = new TaskFactory(LogHelper, @"Unhandled exception in " + PagePluginId);
        }

        /// <summary>
        /// Create a new instance of <see cref="EventLogPanel"/>
        /// </summary>
        /// <param name="console">The console creating this panel</param>
        public EventLogPanel(IConsole console) : base(console)
        {
            InitializeComponent();
            base.HeaderText = Resources.strPanelEventLogHeader;
            base.PromptText = Resources.strPanelEventLogPrompt;

            _taskFactory = new TaskFactory(LogHelper, @"Unhandled exception in " + PagePluginId);
        }

        /// <summary>
        /// Called when the parent page activates this panel
        /// </summary>
        public override void OnActivate()
        {
            if (PagePlugin != null)
            {
                PagePlugin.HideApplyButton(this);
                PagePlugin.HideDefaultsButton(this);
            }

            // If this page hasn't been activated yet.
            if (!_eventDataLoaded)
            {
                // Show an empty count in the status label
                _labelStatus.Text = string.Format(CultureInfo.InvariantCulture, Resources.strCount, string.Empty);

                // Sets the button to unclickable until the user clicks on an event source
                _buttonPrimary.Enabled = false;
            }
            // Cancels any task still running from an earlier activation or click so two loads do
            // not race to fill the same controls.
            _taskWrapper?.Cancel();
            // Runs on every activation, but UpdateUI does nothing once the data is loaded, so
            // going back to the panel keeps the current list and count.
            _taskWrapper = _taskFactory.StartTask(UpdateUI);
        }

        /// <summary>
        /// Called when the parent page is deactivated
        /// </summary>
        public override void OnDeactivate()
        {
            // Leaving the page only cancels the task; the wrapper is kept until the next start
            // replaces it or Dispose releases it.
            _taskWrapper?.Cancel();
        }

        /// <inheritdoc />
        protected override string PluginNavText => Resources.strPanelEventLogLeftNavHeader;

        /// <inheritdoc />
        protected override int PluginNavPosition => 100;

        /// <summary>
        /// OnButton1Click event handler. Reloads and refreshes the Event Log list
        /// </summary>
        /// <param name="sender">source</param>
        /// <param name="e">carried data</param>
        [SuppressMessage(@"Microsoft.Design", @"CA1031:DoNotCatchGeneralExceptionTypes")]
        private void OnButton1Click(object sender, EventArgs e)
        {
            // Clearing the flag is what makes the new UpdateUI task reload everything, not just
            // re-enable the button.
            _eventDataLoaded = false;
            _buttonPrimary.Enabled =false;
            _labelStatus.Text = string.Format(CultureInfo.InvariantCulture, Resources.strCount, Resources.strProcessing);
            _taskWrapper?.Cancel();
            _taskWrapper = _taskFactory.StartTask(UpdateUI);
        }

        /// <summary>
        /// Handles a change of the selected event source by loading its events
        /// </summary>
        /// <param name="sender">source</param>
        /// <param name="e">carried data</param>
        [SuppressMessage(@"Microsoft.Design", @"CA1031:DoNotCatchGeneralExceptionTypes")]
        private void EventFileList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list stays disabled until UpdateEventData has filled the grid, so no second
            // selection can start another load partway through.
            _eventFileList.Enabled = false;
            _buttonPrimary.Enabled = false;
            _labelStatus.Text = Resources.strProcessing;
            _taskWrapper?.Cancel();
            _taskWrapper = _taskFactory.StartTask(UpdateEventData);
        }

        /// <summary>
        /// UpdateUI method. Checks if the event log has been initialised. If not it will:
        /// 1. Sets the Event Count
        /// 2. Sets the Event Sources
        /// 3. Sets the Log list to blank
        /// </summary>
        /// <param name="cancellationToken">Cancellation token</param>
        private void UpdateUI(CancellationToken cancellationToken)
        {
            // UpdateUI runs on a worker task, so every control change below goes through Invoke
            // when the calling thread does not own the control.
            if (!_eventDataLoaded)
            {
                UpdateCount();
                UpdateEventSources();
                // Resets the event reader with Guid.Empty before any queue is chosen, so the grid
                // starts from a fresh reader.
                ClearEventData(); // Calls this function just to initialise the Log list
                // The flag is set even when the count or queue list failed to load, since both
                // steps only log their exceptions; Refresh is the way to try again.
                _eventDataLoaded = true;

                if (_buttonPrimary.InvokeRequired)
                {
                    _buttonPrimary.Invoke((MethodInvoker)delegate { _buttonPrimary.Enabled = true; });
                }
                else
                {
                    _buttonPrimary.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Updates the event count
        /// </summary>
        [SuppressMessage(@"Microsoft.Design", @"CA1031:DoNotCatchGeneralExceptionTypes")]
        private void UpdateCount()
        {
            string statusText;
            try
            {
                int logCount = EventQueueController.GetCurrent(LogHelper).GetEventLogCount();

                statusText = string.Format(CultureInfo.InvariantCulture, Resources.strCount, logCount);
                if (_labelStatus.InvokeRequired)
                {
                    _labelStatus.Invoke((MethodInvoker)delegate { _labelStatus.Text = statusText; });
                }
                else
                {
                    _labelStatus.Text = statusText;
                }
            }
            catch (Exception ex)
            {
                // On failure the label keeps what it showed before, the empty count on first
                // activation or the processing text after Refresh.
                LogHelper?.LogException("Caught unhandled exception while obtaining the event log count", ex);
            }
        }

        /// <summary>
        /// Updates the Event Sources
        /// </summary>
        [SuppressMessage(@"Microsoft.Design", @"CA1031:DoNotCatchGeneralExceptionTypes")]
        private void UpdateEventSources()
        {
            try
            {
                Action updateEventData = delegate
                {
                    // The subscriptions are read inside the UI-thread delegate, so this call
                    // blocks the UI thread while it runs.
                    Dictionary<Guid, string> eventQueueDictionary = GetQueueSubscription();
                    // Setting a new DataSource can raise SelectedIndexChanged, which starts an
                    // UpdateEventData task for the first queue in the list.
                    _eventFileList.DataSource = new BindingSource(eventQueueDictionary, null);
                    _eventFileList.DisplayMember = "Value";
                    _eventFileList.ValueMember = "Key";
                };

                if (_eventFileList.InvokeRequired)
                {
                    _eventFileList.Invoke((MethodInvoker) delegate { updateEventData.Invoke(); });
                }
                else
                {
                    updateEventData.Invoke();
                }
            }
            catch (Exception ex)
            {
                LogHelper?.LogException("Caught unhandled exception while obtaining the event subscription", ex); ;
            }
        }

        /// <summary>
        /// Gets the event queue subscriptions, keyed by queue ID with the log name as value
        /// </summary>
        public Dictionary<Guid, string> GetQueueSubscription()
        {
            Dictionary<Guid, string> eventQueueDictionary = new Dictionary<Guid, string>();

            List<ISubscriberEventQueue> subscriptions = EventQueueController.GetCurrent(LogHelper).ListSubscriptions();
            if (subscriptions != null)
            {
                // ToDictionary throws if two subscriptions share a QueueId; UpdateEventSources
                // catches and logs that, and the list stays unbound.
                eventQueueDictionary = subscriptions.ToDictionary(key => key.QueueId, val => val.LogName);
            }

            return eventQueueDictionary;
        }

        /// <summary>
        /// Updates the event data
        /// </summary>
        /// <param name="cancellationToken">Cancellation token</param>
        [SuppressMessage(@"Microsoft.Design", @"CA1031:DoNotCatchGeneralExceptionTypes")]
        private void UpdateEventData(CancellationToken cancellationToken)
        {
            BindingList<IUserFriendlyEventData> eventData = new BindingList<IUserFriendlyEventData>();
            Action updateEventData = delegate
            {
                // With no queue selected, the grid is left as it was and the label shows the count
                // of an empty list, which is zero.
                if (_eventFileList.SelectedItem != null && _eventFileList.Items.Count > 0)
                {
                    KeyValuePair<Guid, string> eventDictionaryInfo = (KeyValuePair<Guid, string>)_eventFileList.SelectedItem;
                    _labelStatus.Text = string.Format(
                        CultureInfo.InvariantCulture, Resources.strEventLoadMessage, eventDictionaryInfo.Value);
                    _buttonPrimary.Enabled = false;
                    // Despite its name this call runs synchronously on the UI thread; the grid is
                    // bound only after it returns, so the grid gets the full list at once.
                    FindEventDataAsync(eventDictionaryInfo.Key, eventData);
                    _eventList.AutoGenerateColumns = false;
                    _eventList.DataSource = eventData;
                    _labelStatus.Text = string.Format(CultureInfo.InvariantCulture, Resources.strCount, eventData.Count);
                    // The list is enabled again only when a queue was selected; in the other
                    // branch it stays disabled until a later selection succeeds.
                    _eventFileList.Enabled = true;
                }
                else
                {
                    _labelStatus.Text = string.Format(CultureInfo.InvariantCulture, Resources.strCount, eventData.Count);
                }
            };

            if (_eventFileList.InvokeRequired)
            {
                _eventFileList.Invoke((MethodInvoker)delegate { updateEventData.Invoke(); });
            }
            else
            {
                updateEventData.Invoke();
            }
        }

        /// <summary>
        /// Finds event data for a specified event queue GUID and source
        /// </summary>
        /// <param name="key">Event Queue ID</param>
        /// <param name="eventData">The event data</param>
        [SuppressMessage(@"Microsoft.Design", @"CA1031:DoNotCatchGeneralExceptionTypes")]
        private void FindEventDataAsync(Guid key, BindingList<IUserFriendlyEventData> eventData)
        {
            LogHelper?.LogDebug($@"{nameof(FindEventDataAsync)} - Retrieving events for key {key}");

            try
            {
                // Passing an empty source asks the queue for events from every source, with no
                // severity filter.
                IEnumerable<IEventData> events = FindEvent(key, string.Empty);

                // A failure while opening or reading the queue is only logged, so the grid shows
                // whatever rows were added before the error, possibly none.
                if (events != null && eventData != null)
                {
                    // Add the events to the DataGridView
                    foreach (IEventData item in events)
                    {
                        eventData.Add(new UserFriendlyEventData(item));
                    }
                }
            }
            catch (IOException ex)
            {
                LogHelper?.LogException(ex);
            }
            catch (Exception ex)
            {
                LogHelper?.LogException(ex);
            }

            // The button is re-enabled even after a failure so the user can still refresh.
            if (_buttonPrimary.InvokeRequired)
            {
                _buttonPrimary.Invoke((MethodInvoker)delegate { _buttonPrimary.Enabled = true; });
            }
            else
            {
                _buttonPrimary.Enabled = true;
            }

            LogHelper?.LogDebug($@"{nameof(FindEventDataAsync)} - Acquired {eventData?.Count} events");
        }

        /// <summary>
        /// Gets the information about a specified event queue and source
        /// </summary>
        /// <param name="qID">Event Queue ID</param>
        /// <param name="source">Event source</param>
        /// <returns>IEventData of the specified queue.</returns>
        [SuppressMessage(@"Microsoft.Design", @"CA1031:DoNotCatchGeneralExceptionTypes")]
        public IEnumerable<IEventData> FindEvent(Guid qID, string source)
        {
            LogHelper?.LogDebug($@"{nameof(FindEvent)} - Retrieving events for queue ID {qID} and source '{source}'");
            IEnumerable<IEventData> events = new List<IEventData>();
            IConsumerEventQueue consumerEventQueue = null;
            try
            {
                consumerEventQueue = EventQueueController.GetCurrent(LogHelper).OpenQueue(qID) as IConsumerEventQueue;
            }
            catch (FileNotFoundException ex)
            {
                LogHelper?.LogException($@"Caught File Not Found exception while opening queue {qID}", ex);
                throw;
            }
            catch (Exception ex)
            {
                LogHelper?.LogException($@"Caught unhandled exception while opening queue {qID}", ex);
                throw;
            }
            // If the opened queue is not an IConsumerEventQueue, the method returns the empty list
            // and does not throw.
            if (consumerEventQueue != null)
            {
                try
                {
                    events = consumerEventQueue.Fetch(source, SeverityLevel.Undefined);
                }
                catch (Exception ex)
                {
                    LogHelper?.LogException($@"Caught unhandled exception while obtaining the event data from queue {qID} and source {source}", ex);
                    throw;
                }
            }

            // Count() enumerates the result, so a lazily produced sequence is read once here and
            // again by the caller.
            LogHelper?.LogDebug($@"{nameof(FindEvent)} - Acquired {events.Count()} events");

            return events;
        }

        /// <summary>
        /// Resets the event data.
        /// </summary>
        [SuppressMessage(@"Microsoft.Design", @"CA1031:DoNotCatchGeneralExceptionTypes")]
        private void ClearEventData()
        {
            try
            {
                Action clearEventDataCallback = delegate
                {
                    try
                    {
                        EventQueueController.GetCurrent(LogHelper).ResetEventReader(Guid.Empty);
                    }
                    catch (Exception ex)
                    {
                        LogHelper?.LogException(ex);
                    }
                };

                if (_eventFileList.InvokeRequired)
                {
                    _eventFileList.Invoke((MethodInvoker)delegate { clearEventDataCallback.Invoke(); });
                }
                else
                {
                    clearEventDataCallback.Invoke();
                }
            }
            catch (Exception ex)
            {
                LogHelper?.LogException(@"Caught unhandled exception while obtaining the event data", ex);
            }
        }

        /// <summary>
        /// Dispose this object
        /// </summary>
        /// <param name="disposing">Whether the disposal is initiated by the call of
        /// <see cref="System.IDisposable.Dispose"/> (true); or by the garbage collector (false).</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                components = null;
                // The wrapper is disposed without being cancelled here.
                _taskWrapper?.Dispose();
                _taskWrapper = null;
            }

            base.Dispose(disposing);
        }
    }
}
