/*
 * Handles the UI requests the agent sends to a user-session process: reboot or shutdown prompts,
 * message boxes, toaster messages, screen locks, and closing or cancelling open dialogs.
 * OnAgentRequestReceived maps the integer request to a UserRequest value and dispatches it, doing
 * nothing when the process cannot show UI. Reboot, message box and lock dialogs are each guarded
 * by a global named mutex tied to the active session, so at most one of each kind is shown per
 * session at a time. Dialogs are built through virtual factory methods and kept in fields while
 * shown, so close and cancel requests and Dispose can reach them.
 */
using System;
using System.Globalization;
using System.Threading;
using DaldeLix.Common;
using DaldeLix.UXLib.Dialogs;
// ReSharper disable TooManyArguments

namespace DaldeLix.UserProcess.Plugins
{
    [PluginInfo(Name = "CommonUI UserProcess Plugin", Version = "1.0",
        Id = PluginId)]
    public class BaseUserProcessPlugin : IUserProcessPlugin
    {
        /// <summary>
        /// The same string is parsed into PluginGuid and used as the attribute's Id, so the two
        /// always agree.
        /// </summary>
        public const String PluginId = "{685D032A-D753-4529-9EA9-147F7CF6AE99}";
        public static readonly Guid PluginGuid = new Guid(PluginId);

        private readonly bool canShowUI;
        private readonly Log log;

        #region Dialogs

        /// <summary>
        /// Each field is non-null only while its dialog is shown. CancelReboot and CloseMessageBox
        /// also clear the reboot and message box fields, and Dispose disposes whatever is left.
        /// </summary>
        private IRebootDialog rebootDialog;
        private IMessageBoxDialog messageBoxDialog;
        private ILockScreenDialog lockScreenDialog;

        /// <summary>
        /// These values are the integer request codes passed to OnAgentRequestReceived.
        /// </summary>
        public enum UserRequest
        {
            RequestReboot = 1,
            RequestShutdown = 2,
            CancelReboot = 3,
            DisplayMessageBox = 4,
            DisplayToasterMsg = 5,
            CloseMessageBox = 6,
            LockScreen = 7
        }

        #endregion


        public BaseUserProcessPlugin(IUserProcess manager)
        {
            this.log = manager.CreateLog("CommonUI");
            // Mono reports no process as interactive on Linux: there a process with an X display can show UI.
            this.canShowUI = Environment.UserInteractive ||
                             (Platform.Instance.Family == Platform.Family.Unix && !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")));
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            // Only the dialogs are released; when disposing is false nothing is done.
            if (disposing)
            {
                if (this.messageBoxDialog != null)
                {
                    this.messageBoxDialog.Dispose();
                    this.messageBoxDialog = null;
                }

                if (this.rebootDialog != null)
                {
                    this.rebootDialog.Dispose();
                    this.rebootDialog = null;
                }

                if (this.lockScreenDialog != null)
                {
                    this.lockScreenDialog.Dispose();
                    this.lockScreenDialog = null;
                }
            }
        }

        public object OnAgentRequestReceived(int request, object param1, object param2)
        {
            object returnObjValue = null;

            // When UI cannot be shown, every request, including unknown ones, is ignored without
            // logging and null is returned.
            if (canShowUI)
            {
                switch ((UserRequest)request)
                {
                    case UserRequest.RequestReboot:
                        DisplayRebootDialog(param1, param2, false);
                        break;

                    case UserRequest.RequestShutdown:
                        DisplayRebootDialog(param1, param2, true);
                        break;

                    case UserRequest.CloseMessageBox:
                        CloseMessageBox();
                        break;

                    case UserRequest.CancelReboot:
                        CancelReboot();
                        break;

                    case UserRequest.DisplayMessageBox:
                        DisplayMessageBoxDialog(param1, param2);
                        break;

                    case UserRequest.DisplayToasterMsg:
                        // This is the only request with a result: the serialized toaster response,
                        // or null on bad input.
                        returnObjValue = DisplayToasterMsg(param1);
                        break;

                    case UserRequest.LockScreen:
                        DisplayLockDialog(param1, param2);
                        break;

                    default:
                        this.log.Error("unknown user request received - {0}", request);
                        break;
                }
            }

            
            return returnObjValue;

        }


        #region Plugin Implementation Functions

        public static string MessageBoxMutexId
        {
            // Global\ puts the mutex in the machine-wide namespace, and the active session id
            // suffix gives each session its own name.
            get { return string.Format(CultureInfo.InvariantCulture, @"Global\{{CA21558F-9F3D-4EF6-8B07-927CF5464682}}-{0}", Platform.Instance.GetActiveUserSessionId()); }
        }

        public static bool IsRebootDialogActive
        {
            get
            {
                bool newMutex;
                // The mutex is created and closed at once. newMutex is false only when another
                // handle, such as one held around a shown reboot dialog, keeps it alive, so the
                // property is true while such a dialog is open.
                new Mutex(false, RebootRequiredMutexId, out newMutex).Close();
                return !newMutex;
            }
        }

        private static string LockRequiredMutexId
        {
            get { return String.Format(CultureInfo.InvariantCulture, @"Global\{{54EFA8A7-1018-48B9-9FEB-C0AE37A1D90C}}-{0}", Platform.Instance.GetActiveUserSessionId()); }
        }

        private static string RebootRequiredMutexId
        {
            get { return string.Format(CultureInfo.InvariantCulture, @"Global\{{929C39DC-4AC7-4A90-A986-4DC33D29460D}}-{0}", Platform.Instance.GetActiveUserSessionId()); }
        }


        /// <summary>
        ///     Instantiates the UI control used by the plugin, in this case the UXLockScreenDialog.
        /// </summary>
        /// <returns>UXLockScreenDialog instance</returns>
        protected virtual ILockScreenDialog CreateLockScreenDialog(string prompt, int seconds)
        {
            return new UXLockScreenDialog(prompt, seconds);
        }

        /// <summary>
        ///     Instantiates the UI control used by the plugin, in this case the UXMessageBoxDialog.
        /// </summary>
        /// <returns>UXMessageBoxDialog instance</returns>
        protected virtual IMessageBoxDialog CreateMessageBoxDialog(string prompt, string header,
            UXDialogButtons buttons)
        {
            return new UXMessageBoxDialog(prompt, header, UXDialogButtons.Ok);
        }

        /// <summary>
        ///     Instantiates the UI control used by the plugin, in this case the UXRebootDialog.
        /// </summary>
        /// <returns>UXRebootDialog instance</returns>
        protected virtual IRebootDialog CreateRebootDialog(string prompt, bool isShutdown, RebootSettings settings)
        {
            return new UXRebootDialog(prompt, isShutdown, settings);
        }

        protected virtual IToasterDialog CreateToasterDialog(ToasterMsgRequest request)
        {
            // Like the other Create methods, this can be overridden by a subclass to supply a
            // different dialog implementation.
            return new UXToasterDialog(request);
        }

        private void CancelReboot()
        {
            if (this.rebootDialog != null)
            {
                // CloseDialog ends the dialog that DisplayRebootDialog is blocked on. That method
                // then disposes it through its own local reference, since this field is cleared
                // here.
                this.rebootDialog.CloseDialog();
                this.rebootDialog = null;
            }
        }

        private void CloseMessageBox()
        {
            if (this.messageBoxDialog != null)
            {
                this.messageBoxDialog.CloseDialog();
                this.messageBoxDialog = null;
            }
        }


        private void DisplayLockDialog(object param1, object param2)
        {
            string prompt = param1 as string ?? string.Empty;
            // A missing or non-int param2 gives 0, which locks the workstation at once instead of
            // showing the countdown dialog.
            int seconds = param2 as int? ?? 0;
            bool newMutex;
            // newMutex is true only if no other handle to this session's lock mutex exists. The
            // using block holds the handle until the dialog closes, so a second lock request made
            // meanwhile does nothing.
            using (new Mutex(false, LockRequiredMutexId, out newMutex))
            {
                if (newMutex)
                {
                    if (seconds != 0)
                    {
                        // ShowDialog blocks until the dialog closes; the dialog is then disposed
                        // and the field cleared.
                        this.lockScreenDialog = CreateLockScreenDialog(prompt, seconds);
                        this.lockScreenDialog.ShowDialog();
                        this.lockScreenDialog.Dispose();
                        this.lockScreenDialog = null;
                    }
                    else
                    {
                        Platform.Instance.SystemLock();
                    }

                    
                }
            }
        }

        private void DisplayMessageBoxDialog(object param1, object param2)
        {
            bool newMutex;
            string header = param1 is string ? (string)param1 : string.Empty;
            string body = param2 is string ? (string)param2 : string.Empty;
            // A message without a header is dropped before the mutex is touched.
            if (string.IsNullOrEmpty(header))
                return;
            using (new Mutex(false, MessageBoxMutexId, out newMutex))
            {
                if (newMutex)
                {
                    //  CloseMessageBox may clear the field from another thread while the dialog is shown
                    var dialog = this.messageBoxDialog = CreateMessageBoxDialog(body, header, UXDialogButtons.Ok);
                    dialog.ShowDialog();
                    dialog.Dispose();
                    this.messageBoxDialog = null;
                }
            }
        }


        private void DisplayRebootDialog(object param1, object param2, bool bShutdown)
        {
            string prompt = param2 is string ? (string)param2 : string.Empty;
            // param1 carries the RebootSettings as XML text and param2 the prompt. A non-string
            // param1, or a null result from deserializing it, logs an error and shows nothing.
            RebootSettings settings = param1 is string ? (RebootSettings)XmlHelper.DeserializeObject(typeof(RebootSettings), (string)param1, null, false) : null;
            if (settings == null)
            {
                this.log.Error("param1 is not a valid RebootSettings object");
                return;
            }
            bool newMutex;
            // This is the same one-per-session guard the lock and message box dialogs use;
            // IsRebootDialogActive checks this mutex name.
            using (new Mutex(false, RebootRequiredMutexId, out newMutex))
            {
                if (newMutex)
                {
                    //  CancelReboot may clear the field from another thread while the dialog is shown
                    var dialog = this.rebootDialog = CreateRebootDialog(prompt, bShutdown, settings);
                    dialog.ShowDialog();
                    dialog.Dispose();
                    this.rebootDialog = null;
                }
            }
        }

        private object DisplayToasterMsg(object param1)
        {
            object returnObjValue = null;
            ToasterMsgResponse response = new ToasterMsgResponse();
            // param1 must be the request as XML text; otherwise an error is logged and null is
            // returned.
            ToasterMsgRequest msgRequest = param1 is string ? (ToasterMsgRequest)XmlHelper.DeserializeObject(typeof(ToasterMsgRequest), (string)param1, null, false) : null;
            if (msgRequest == null)
            {
                this.log.Error("param1 is not a valid ToasterMsgRequest object");
            }
            else
            {
                using (var toasterMsgForm = CreateToasterDialog(msgRequest))
                {
                    toasterMsgForm.ShowDialog();
                    response.Result = toasterMsgForm.ToasterResult;
                    // The request's Tag is copied into the response so the sender can match the
                    // result to its request.
                    response.Tag = msgRequest.Tag;
                    // The response goes back as serialized text rather than as an object.
                    returnObjValue = XmlHelper.SerializeObject(response);
                }
            }
            return returnObjValue;
        }

        #endregion
    }
}
