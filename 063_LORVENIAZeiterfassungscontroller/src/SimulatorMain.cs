// Stands in for the on-screen terminal simulator (the window that shows the terminal's QML display
// and offers its keys and card reader), which is not part of this code base: a headless simulator
// that keeps the page properties the screens set and hands on the events raised through Raise.
// From outside the process, below <ctihomedir>/stub_state/: its reader boots by itself shortly after
// the start, a line "card <number>" or "key <button id>" appended to simulator_events is raised as a
// transponder or a key, and every page property set is appended to simulator_display as name=value.

using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;

namespace LORVENIA.Zeiterfassungscontroller.HardwareAdapter.Simulator.Adapter
{
    public class SimulatorMain
    {
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
        private readonly Dictionary<string, string> _PageProperties = new Dictionary<string, string>();
        private const int BootDelayMilliseconds = 2000;
        private string _EventsFilePath;
        private string _DisplayFilePath;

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

            string stubState = Directory.CreateDirectory(Path.Combine(configuration.HomeDirPath, "stub_state")).FullName;
            _EventsFilePath = Path.Combine(stubState, "simulator_events");
            _DisplayFilePath = Path.Combine(stubState, "simulator_display");
            IsRunning = true;
            Current = this;
            _logger.LORVENIAInfo("SimulatorMain started. Display '{0}'", configuration.ZT.QmlDirPath);
            new Thread(ReadEvents) { IsBackground = true, Name = nameof(SimulatorMain) }.Start(File.Exists(_EventsFilePath) ? new FileInfo(_EventsFilePath).Length : 0L);
        }

        /// <summary>Boots the reader, then raises each line appended to the events file while the simulator runs.</summary>
        private void ReadEvents(object startOffset)
        {
            long offset = (long)startOffset;
            Thread.Sleep(BootDelayMilliseconds);
            for (bool booted = false; IsRunning; Thread.Sleep(100))
            {
                try
                {
                    if (!booted)
                        Raise(new EreignisModel { EreignisTyp = EnumPortEreignisTyp.BootCompleted, EreignisZeit = DateTimeOffset.Now });
                    booted = true;
                    using var stream = new FileStream(_EventsFilePath, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite);
                    if (stream.Length < offset)
                        offset = 0;
                    stream.Position = offset;
                    var bytes = new byte[stream.Length - offset];
                    int complete = Array.LastIndexOf(bytes, (byte)'\n', stream.Read(bytes, 0, bytes.Length) - 1) + 1;
                    offset += complete;
                    foreach (var line in Encoding.UTF8.GetString(bytes, 0, complete).Split('\n', StringSplitOptions.RemoveEmptyEntries))
                        RaiseLine(line.Trim());
                }
                catch (Exception ex)
                {
                    _logger.LORVENIAError("SimulatorMain.ReadEvents '{0}'", ex, _EventsFilePath);
                }
            }
        }

        private void RaiseLine(string line)
        {
            var parts = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 2 && parts[0] == "card")
                Raise(new EreignisIdentmediumModel { EreignisTyp = EnumPortEreignisTyp.TRANSPONDER, EreignisZeit = DateTimeOffset.Now, IdentMedium = parts[1], Adresse = "ZT1#0" });
            else if (parts.Length == 2 && parts[0] == "key")
                Raise(new EreignisTasteModel { EreignisTyp = EnumPortEreignisTyp.HID_KeyDown, EreignisZeit = DateTimeOffset.Now, TastenTyp = EreignisTasteTypesEnum.Taste1, TastenValue = parts[1] });
            else if (line.Length > 0)
                _logger.LORVENIAError("SimulatorMain: '{0}' is neither 'card <number>' nor 'key <button id>'", null, line);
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
                File.AppendAllText(_DisplayFilePath, name + "=" + value?.Replace("\n", "\\n") + "\n");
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
