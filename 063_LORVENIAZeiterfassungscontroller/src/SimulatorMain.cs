// Stands in for the on-screen terminal simulator (the window that shows the terminal's QML display
// and offers its keys and card reader), which is not part of this code base: a headless simulator
// that keeps the page properties the screens set and hands on the events raised through Raise.

using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using log4net;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace LORVENIA.Zeiterfassungscontroller.HardwareAdapter.Simulator.Adapter
{
    public class SimulatorMain
    {
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
        private readonly Dictionary<string, string> _PageProperties = new Dictionary<string, string>();

        /// <summary>The simulator that runs, null while none does.</summary>
        public static SimulatorMain Current { get; private set; }

        /// <summary>An event of the simulated terminal: a key, a card, an input.</summary>
        public event Action<EreignisBaseModel> OnEreignis;

        public bool IsRunning { get; private set; }

        /// <summary>The display as it stands: the last value set for each page property.</summary>
        public IReadOnlyDictionary<string, string> PageProperties
        {
            get
            {
                lock (_PageProperties)
                {
                    return new Dictionary<string, string>(_PageProperties);
                }
            }
        }

        public void Start(IModelConfiguration configuration)
        {
            if (configuration == null)
                throw new ArgumentNullException(nameof(configuration));

            IsRunning = true;
            Current = this;
            _logger.LORVENIAInfo("SimulatorMain started. Display '{0}'", configuration.ZT.QmlDirPath);
        }

        public void Stop()
        {
            IsRunning = false;
            if (Current == this)
                Current = null;
            _logger.LORVENIAInfo("SimulatorMain stopped");
        }

        /// <summary>Shows a value on the display; false while the simulator does not run.</summary>
        public bool SetPageProperty(string name, string value)
        {
            if (!IsRunning || string.IsNullOrEmpty(name))
                return false;

            lock (_PageProperties)
            {
                _PageProperties[name] = value;
            }
            _logger.LORVENIATraceFormat("SimulatorMain.SetPageProperty '{0}' = '{1}'", name, value);
            return true;
        }

        /// <summary>Raises an event at the simulated terminal, as its keys and reader do.</summary>
        public void Raise(EreignisBaseModel ereignis)
        {
            if (!IsRunning)
                throw new InvalidOperationException("SimulatorMain is not running");

            _logger.LORVENIADebug("SimulatorMain.Raise '{0}'", ereignis.EreignisTyp.ToString());
            OnEreignis?.Invoke(ereignis);
        }
    }
}
