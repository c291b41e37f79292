/*
 * Base class for plugins with start and stop hooks that reports lifecycle state changes.
 * Subclasses implement OnStart and OnStop, and assigning LifecycleManagementState raises
 * PropertyChanged with the property's name.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DaldeLix.Common
{
    public abstract class BaseLifecycleManagement : ILifecycleManagement, INotifyPropertyChanged, IFrameworkPlugin
    {
        public event PropertyChangedEventHandler? PropertyChanged;
        private LifecycleManagementState lifecycleManagementState;

        public abstract void OnStart();
        public abstract void OnStop();

        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public LifecycleManagementState LifecycleManagementState
        {
            get => lifecycleManagementState;

            set
            {
                // Assigning the current value again raises no event, so listeners see only real
                // transitions.
                if (value == lifecycleManagementState) return;
                lifecycleManagementState = value;
                NotifyPropertyChanged();
            }
        }
    }
}
