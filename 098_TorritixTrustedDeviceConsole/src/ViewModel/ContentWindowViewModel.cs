/*
 * Backs a side-bar view with caption text, device details and six launch commands. The constructor
 * fills the captions from DefaultResources and binds each command to a handler that starts a
 * system tool, a Settings page or a resource link through the shell. It then creates a
 * WmiConsoleHelper and asks it for the service tag, OS version, model name and application
 * version. The helper must exist before those queries run. Errors during setup are logged and
 * swallowed, so construction always returns, possibly with some values still null.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DaldeLix.Common;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Input;

namespace Torritix.TrustedDevice.Console.ViewModel
{
    public class ContentWindowViewModel : ObservableObject
    {
        private string? _title;
        private string? _modelname;
        /// <summary>
        /// Each caption field ending in Text pairs with a value field below it; for example,
        /// ServiceTagText is the label and ServiceTag is the queried value.
        /// </summary>
        private string? _servicetagText;
        private string? _osversionText;
        private string? _dtdVersionText;
        /// <summary>
        /// These value fields are filled only by the Get* helpers at construction. They stay null
        /// if their query throws.
        /// </summary>
        private string? _servicetag;
        private string? _osversion;
        private string? _dtdVersion;
        private string? _windowsSystemLinkText;
        private string? _systeminformationtext;
        private string? _eventViewer;
        private string? _systemUpdatesText;
        private string? _trustedDeviceLinksText;
        private string? _trustedDeviceSupportText;
        private string? _trustedDeviceUpdatesText;
        /// <summary>
        /// Assigned only when a log factory is supplied, so it can be null; the catch blocks and
        /// Get* helpers guard with ?. for that case.
        /// </summary>
        private readonly ILog _log;
        /// <summary>
        /// Created late in the constructor, after commands and captions. If an earlier step throws,
        /// it stays null and the Get* queries are never reached.
        /// </summary>
        private readonly Common.Helper.WmiConsoleHelper? wmiConsoleHelper;
        private ICommand? _systemInformationCommand;
        private ICommand? _openEventViewer;
        private ICommand? _systemUpdates;
        private ICommand? _suppportPage;
        private ICommand? _addUpdate;
        private string? _trustedDeviceDocumentationText;
        private ICommand? _trustedDeviceDocumentationCommand;

        public string? Title
        {
            get => _title;
            // SetProperty stores the value and raises PropertyChanged only when it differs from
            // the current one, so bound views refresh; every property below follows this pattern.
            set => SetProperty(ref _title, value);
        }

        public string? ModelName
        {
            get => _modelname;
            set => SetProperty(ref _modelname, value);
        }

        public string? ServiceTagText
        {
            get => _servicetagText;
            set => SetProperty(ref _servicetagText, value);
        }

        public string? OSVersionText
        {
            get => _osversionText;
            set => SetProperty(ref _osversionText, value);
        }

        public string? DTDVersionText
        {
            get => _dtdVersionText;
            set => SetProperty(ref _dtdVersionText, value);
        }

        public string? ServiceTag
        {
            get => _servicetag;
            set => SetProperty(ref _servicetag, value);
        }

        public string? OSVersion
        {
            get => _osversion;
            set => SetProperty(ref _osversion, value);
        }

        public string? DTDVersion
        {
            get => _dtdVersion;
            set => SetProperty(ref _dtdVersion, value);
        }

        public string? WindowsSystemLinkText
        {
            get => _windowsSystemLinkText;
            set => SetProperty(ref _windowsSystemLinkText, value);
        }

        public string? SystemInformationText
        {
            get => _systeminformationtext;
            set => SetProperty(ref _systeminformationtext, value);
        }

        public string? EventViewerText
        {
            get => _eventViewer;
            set => SetProperty(ref _eventViewer, value);
        }

        public string? SystemUpdatesText
        {
            get => _systemUpdatesText;
            set => SetProperty(ref _systemUpdatesText, value);
        }

        public string? TrustedDeviceLinksText
        {
            get => _trustedDeviceLinksText;
            set => SetProperty(ref _trustedDeviceLinksText, value);
        }

        public string? TrustedDeviceSupportText
        {
            get => _trustedDeviceSupportText;
            set => SetProperty(ref _trustedDeviceSupportText, value);
        }

        public string? TrustedDeviceUpdatesText
        {
            get => _trustedDeviceUpdatesText;
            set => SetProperty(ref _trustedDeviceUpdatesText, value);
        }

        /// <summary>
        /// The constructor writes the command backing fields directly rather than through these
        /// setters, so no change notification fires for them at construction.
        /// </summary>
        public ICommand? SystemInformationCommand
        {
            get => _systemInformationCommand;
            set => SetProperty(ref _systemInformationCommand, value);
        }

        public ICommand? OpenEventViewer
        {
            get => _openEventViewer;
            set => SetProperty(ref _openEventViewer, value);
        }

        public ICommand? SystemUpdates
        {
            get => _systemUpdates;
            set => SetProperty(ref _systemUpdates, value);
        }

        public ICommand? SupportPage
        {
            get => _suppportPage;
            set => SetProperty(ref _suppportPage, value);
        }

        public ICommand? AddUpdate
        {
            get => _addUpdate;
            set => SetProperty(ref _addUpdate, value);
        }

        public string? TrustedDeviceDocumentationText
        {
            get => _trustedDeviceDocumentationText;
            set => SetProperty(ref _trustedDeviceDocumentationText, value);
        }

        public ICommand? TrustedDeviceDocumentationCommand
        {
            get => _trustedDeviceDocumentationCommand;
            set => SetProperty(ref _trustedDeviceDocumentationCommand, value);
        }

        /// <summary>
        /// Order matters: logger first, then commands, captions, the WMI helper, and finally the
        /// four queries that depend on that helper.
        /// </summary>
        public ContentWindowViewModel(ILogFactory logFactory)
        {
            try
            {
                // With a null factory the view model still builds, just without logging.
                if (logFactory != null)
                {
                    _log = logFactory.CreateLogger(nameof(ContentWindowViewModel), typeof(ContentWindowViewModel));
                    _log.Info("loading the side bar view details.");
                }
                // Commands are created before anything that could throw, so the buttons stay wired
                // even if a resource lookup later fails and lands in the catch below.
                _systemInformationCommand = new RelayCommand(SystemInformationClickCommand);
                _openEventViewer = new RelayCommand(OpenEventViewerClickCommand);
                _systemUpdates = new RelayCommand(SystemUpdatesClickCommand);
                _suppportPage = new RelayCommand(SupportPageClickCommand);
                _addUpdate = new RelayCommand(AddUpdateClickCommand);
                _trustedDeviceDocumentationCommand = new RelayCommand(TrustedDeviceDocumentationCommandClick);
                // Captions go through the properties, so each raises a change notification.
                Title = DefaultResources.DefaultResource.TitleText;
                ServiceTagText = DefaultResources.DefaultResource.ServiceTagText;
                OSVersionText = DefaultResources.DefaultResource.OSVersionText;
                DTDVersionText = DefaultResources.DefaultResource.DTDVersionText;
                WindowsSystemLinkText = DefaultResources.DefaultResource.WindowsSystemLinksText;
                SystemInformationText = DefaultResources.DefaultResource.SystemInformationText;
                EventViewerText = DefaultResources.DefaultResource.EventViewerText;
                SystemUpdatesText = DefaultResources.DefaultResource.SystemUpdatesText;
                TrustedDeviceLinksText = DefaultResources.DefaultResource.TrustedDeviceLinksText;
                TrustedDeviceSupportText = DefaultResources.DefaultResource.TrustedDeviceSupportText;
                TrustedDeviceUpdatesText = DefaultResources.DefaultResource.TrustedDeviceUpdatesText;
                TrustedDeviceDocumentationText = DefaultResources.DefaultResource.TrustedDeviceDocumentationLinkText;
                // Each Get* call has its own try/catch, so a failing query leaves only its own
                // property unset and the remaining queries still run.
                wmiConsoleHelper = new Common.Helper.WmiConsoleHelper();
                GetServiceTag();
                GetOSVersion();
                GetSystemModel();
                GetDTDVersion();
            }
            catch (Exception ex)
            {
                _log?.Error("Exception occurred while initiating the side bar view details.");
                _log?.Error(ex.ToString());
            }

        }

        private void SystemInformationClickCommand()
        {
            _log.Info("Processing the request for system information.");
            // UseShellExecute lets the shell start the tool by path from the system directory
            // rather than relying on the working directory or PATH.
            ProcessStartInfo processStartInfo = new ProcessStartInfo
            {
                FileName = Path.Combine(Environment.SystemDirectory, "msinfo32.exe"),
                UseShellExecute = true,
            };
            Process.Start(processStartInfo);
        }

        private void OpenEventViewerClickCommand()
        {
            _log.Info("Processing the request for event viewer.");
            // eventvwr.msc is a console document, not an executable, so it only opens through its
            // shell file association, which UseShellExecute enables.
            ProcessStartInfo processStartInfo = new()
            {
                FileName = Path.Combine(Environment.SystemDirectory, "eventvwr.msc"),
                UseShellExecute = true,
            };
            Process.Start(processStartInfo);
        }

        /// <summary>
        /// Declared async void so it fits RelayCommand's parameterless Action. The bool result of
        /// LaunchUriAsync is discarded.
        /// </summary>
        private async void SystemUpdatesClickCommand()
        {
            _log.Info("Processing the request for system updates.");
            // The ms-settings:windowsupdate URI opens the Windows Update page of the Settings app.
            await Windows.System.Launcher.LaunchUriAsync(new Uri("ms-settings:windowsupdate"));
        }

        private void SupportPageClickCommand()
        {
            _log.Info("Processing the request for support page launch.");
            // The target is a resource string handed to the shell, which opens it with whatever
            // handler is registered for it, such as the default browser for a web address.
            ProcessStartInfo processStartInfo = new()
            {
                FileName = DefaultResources.DefaultResource.DTDSupportPage,
                UseShellExecute = true,
            };
            Process.Start(processStartInfo);
        }

        private void AddUpdateClickCommand()
        {
            _log.Info("Processing the request for update page launch.");
            // Same shell launch as the support page, using the update page resource instead.
            ProcessStartInfo processStartInfo = new()
            {
                FileName = DefaultResources.DefaultResource.DTDUpdatepage,
                UseShellExecute = true,
            };
            Process.Start(processStartInfo);
        }

        private void TrustedDeviceDocumentationCommandClick()
        {
            _log.Info("Processing the request for support page launch.");
            // Opens the documentation link resource through the shell.
            ProcessStartInfo processStartInfo = new()
            {
                FileName = DefaultResources.DefaultResource.DTDDocumentationLink,
                UseShellExecute = true,
            };
            Process.Start(processStartInfo);
        }

        /// <summary>
        /// Each Get* method wraps one helper call. On an exception the property keeps its previous
        /// value, which is null at construction, and the error is only logged.
        /// </summary>
        private void GetSystemModel()
        {
            try
            {
                ModelName = wmiConsoleHelper.GetSystemModel();
            }
            catch (Exception ex)
            {
                _log?.Error("Exception occurred while retrieving the GetSystemModel.");
                _log?.Error(ex.ToString());
            }
        }

        private void GetOSVersion()
        {

            try
            {
                OSVersion = wmiConsoleHelper.GetOsVersion();
            }
            catch (Exception ex)
            {
                _log?.Error("Exception occurred while retrieving the OS Version.");
                _log?.Error(ex.ToString());
            }
        }

        private void GetServiceTag()
        {
            try
            {
                ServiceTag = wmiConsoleHelper.GetServiceTag();
            }
            catch (Exception ex)
            {
                _log?.Error("Exception occurred while retrieving the ServiceTag.");
                _log?.Error(ex.ToString());
            }
        }

        private void GetDTDVersion()
        {

            try
            {
                // The helper reports through isSemverValid whether the returned text passed its
                // version check. The returned text is assigned first, so the warning below can
                // include it.
                DTDVersion = wmiConsoleHelper.GetApplicationVersion(out bool isSemverValid);
                // For example, if the helper returns a string with isSemverValid false, that
                // string is logged and DTDVersion becomes empty. The view then shows a blank
                // rather than the unchecked text.
                if (!isSemverValid)
                {
                    _log?.Warning("Invalid DTD version - " + DTDVersion);
                    // Assigned through the property, so bindings see a second change from the raw
                    // value to empty.
                    DTDVersion = String.Empty;
                }
            }
            catch (Exception ex)
            {
                _log?.Error("Exception occurred while retrieving the DTDVersion.");
                _log?.Error(ex.ToString());
            }
        }
    }
}
