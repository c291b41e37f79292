/*
 * Keeps one HealthMonitorModel for the Unity container and refreshes its per-day log file
 * information each time the container asks for the value. SetValue must run first to supply the
 * model, because GetValue works on it directly. GetValue compares today's date with the last date
 * it resolved and picks a full reload, a partial reload or a reread of today only, all through the
 * injected reader service. The kept window runs from 15 days before today up to today. Reads and
 * writes of the model happen under one static lock, so every instance of this manager shares it.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.HealthMonitoring;
using System;
using System.Linq;
using Unity;
using Unity.Lifetime;

namespace LORVENIA.Base.Service.BusinessLayer.Services.HealthMonitoring
{
    public class HealthMonitorLifetimeManager : LifetimeManager, IInstanceLifetimeManager
    {
        public HealthMonitorLifetimeManager(ILogfileInfoReaderService logfileInfoReaderService)
        {
            if (logfileInfoReaderService == null)
            {
                throw new ArgumentNullException(nameof(logfileInfoReaderService));
            }
            _Service = logfileInfoReaderService;
            // Length of the window in days; today minus this value is the lower bound kept in the
            // dictionary.
            _DaysInPast = 15;
        }

        protected override LifetimeManager OnCreateLifetimeManager()
        {
            // The copy shares the reader service but starts with no model and no resolved date, so
            // it also needs SetValue before GetValue.
            return new HealthMonitorLifetimeManager(_Service);
        }

        public override object GetValue(ILifetimeContainer container = null)
        {
            lock (_SYNC)
            {
                DateTime today = DateTime.Now.Date;
                // A null date means nothing has been loaded since the last SetValue; FullUpdate
                // then takes today minus 15 days as its start.
                if (!_LastDateResolved.HasValue)
                {
                    // first read
                    FullUpdate(today);
                }
                else
                {
                    if (_LastDateResolved.Value != today)
                    {
                        // date is changed
                        DateTime from = today.AddDays(-1 * _DaysInPast);
                        // A last date older than the window, or later than today after the clock
                        // went back, cannot be patched, so the dictionary is rebuilt. Example: a
                        // date resolved 3 days ago lies inside the 15-day window and takes the
                        // partial path, while one resolved 20 days ago falls outside and triggers
                        // a full reload.
                        if (_LastDateResolved.Value < from || _LastDateResolved.Value > today)
                        {
                            // out of bounds
                            FullUpdate(today, from);
                        }
                        else
                        {
                            // resolved date is somewhere in the moment resulted by from and today
                            // We do a partial update
                            PartialUpdate(today, from);
                        }
                    }
                    else
                    {
                        // last read for today, read again
                        _Instance.LoggerInfo[today] = _Service.Read(today);
                    }
                }
                // Set after every branch, so the next call only rereads from this day on.
                _LastDateResolved = today;
            }
            return _Instance;
        }

        public override void RemoveValue(ILifetimeContainer container = null)
        {
            // should not be deleted, intentionally
            throw new InvalidOperationException("Should not be removed");
        }

        // Instance is immutable, but newValue should be a HealthMonitorModel object, initialized without any dictionary object
        public override void SetValue(object newValue, ILifetimeContainer container = null)
        {
            if (newValue == null)
            {
                throw new ArgumentException(nameof(newValue));
            }
            lock (_SYNC)
            {
                _Instance = (HealthMonitorModel)newValue;
                if (_Instance.LoggerInfo == null)
                {
                    // Ensures a dictionary exists so the update helpers can clear, add and remove
                    // without null checks.
                    _Instance.LoggerInfo = new System.Collections.Generic.Dictionary<DateTime, LogfileInfoModel>();
                }
                // Clearing the date forces the next GetValue to do a full load into the new model.
                _LastDateResolved = null;
            }
        }

        #region Private members

        // Helper members
        private void FullUpdate(DateTime today, DateTime? from = null)
        {
            // Existing entries go first, since Add would throw on a key that is already present.
            _Instance.LoggerInfo.Clear();
            if (!from.HasValue)
            {
                from = today.AddDays(-1 * _DaysInPast);
            }
            foreach (var item in _Service.Read(from.Value, today).LoggerInfo)
            {
                _Instance.LoggerInfo.Add(item.Key, item.Value);
            }
        }

        /// <summary>
        /// Trims and tops up the dictionary when the date has moved on but the last resolved day is
        /// still inside the window. It reads from the last resolved day through today, so that day,
        /// possibly read while still in progress, is refreshed as well.
        /// </summary>
        private void PartialUpdate(DateTime today, DateTime from)
        {
            // Remove items that are out of bound
            foreach (DateTime utem in _Instance.LoggerInfo.Keys.Where(s => s < from).ToList())
            {
                _Instance.LoggerInfo.Remove(utem);
            }
            // Add partial information to the dictionary
            foreach (var item in _Service.Read(_LastDateResolved.Value, today).LoggerInfo)
            {
                // The overlap day is already a key, so it is replaced rather than added, which Add
                // would reject.
                if (_Instance.LoggerInfo.ContainsKey(item.Key))
                {
                    _Instance.LoggerInfo[item.Key] = item.Value;
                }
                else
                {
                    _Instance.LoggerInfo.Add(item.Key, item.Value);
                }
            }
        }

        // Instance Variables
        private int _DaysInPast;
        private ILogfileInfoReaderService _Service;
        private HealthMonitorModel _Instance;
        private DateTime? _LastDateResolved;
        /// <summary>
        /// Static, so one lock serialises GetValue and SetValue across every instance of this
        /// class.
        /// </summary>
        private static readonly object _SYNC = new object();
        #endregion
    }
}
