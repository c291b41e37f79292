/*
 * Contract for a disposable toaster notification built from a ToasterMsgRequest, offering both
 * Show and ShowDialog and exposing its visibility, activity and ToasterMsgResult.
 */
using System;
using DaldeLix.Common;

namespace DaldeLix.UXLib.Dialogs
{
    public interface IToasterDialog : IDisposable
    {
        bool IsActive { get; }
        ToasterMsgResult ToasterResult { get; }
        bool Visible { get; }

        void CloseDialog();

        void InitDialog( ToasterMsgRequest info );

        void Show();

        void ShowDialog();
    }
}
