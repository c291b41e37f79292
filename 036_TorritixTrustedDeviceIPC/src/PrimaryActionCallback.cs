/*
 * Adapts the common IPrimaryActionCallback to the WCF callback: ReportStatus converts a
 * PrimaryActionStatus into an IpcStatusEventArgs and forwards it to the client channel given at
 * construction.
 */
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Interfaces;
using System;

namespace Torritix.TrustedDevice.IPC
{
    public class PrimaryActionCallback : IPrimaryActionCallback
    {
        /// <summary>
        /// This is the client's callback channel, and every status this adapter receives is
        /// forwarded to it.
        /// </summary>
        private readonly ISecurityCenterIPCServiceCallback _ipcPlugin;

        public PrimaryActionCallback(ISecurityCenterIPCServiceCallback ipcPlugin)
        {
            _ipcPlugin = ipcPlugin ?? throw new ArgumentNullException(nameof(ipcPlugin));
        }

        public void ReportStatus(Guid pluginGuid, PrimaryActionStatus primaryActionStatus)
        {
            // Map from common defintion to IPC status type
            IpcStatusType ipcStatusType;
            // A value-by-value switch does not rely on the two enums sharing numbers; any status
            // type not listed throws NotSupportedException, and nothing is sent.
            switch(primaryActionStatus.MessageType)
            {
                case PrimaryActionStatusType.Error:
                    ipcStatusType = IpcStatusType.Error;
                    break;
                case PrimaryActionStatusType.Completed:
                    ipcStatusType = IpcStatusType.Completed;
                    break;
                case PrimaryActionStatusType.Message:
                    ipcStatusType = IpcStatusType.Message;
                    break;
                case PrimaryActionStatusType.ReSendComplete:
                    ipcStatusType = IpcStatusType.ResendComplete;
                    break;
                default:
                    throw new NotSupportedException();
            }
            // Every field is copied as is, so a null Message or JsonData from the source replaces
            // the constructor's empty-string defaults.
            IpcStatusEventArgs ipcStatus = new IpcStatusEventArgs()
            {
                MessageType = ipcStatusType,
                Message = primaryActionStatus.Message,
                DateTimeReported = primaryActionStatus.DateTimeReported,
                JsonData = primaryActionStatus.JsonData,
                OriginalNotification = primaryActionStatus.OriginalNotification
            };
            // The contract marks ReportStatus one-way, so this call does not wait for the client
            // to process the status.
            _ipcPlugin.ReportStatus(pluginGuid, ipcStatus);
        }
    }
}
