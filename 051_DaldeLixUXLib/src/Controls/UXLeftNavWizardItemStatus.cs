/*
 * Lists a wizard item's statuses; Initialized is explicitly zero, so it is the default.
 */
using System.Windows.Forms;
using DaldeLix.UXLib;
using DaldeLix.UXLib.Controls;
using DaldeLix.UXLib.Dialogs;

namespace DaldeLix.UXLib.Controls
{ 
    public enum UXLeftNavWizardItemStatus
    {
        Initialized = 0,
        Completed,
        Skipped
    }
}
