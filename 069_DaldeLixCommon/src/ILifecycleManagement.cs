namespace DaldeLix.Common
{
    using System.ComponentModel;

    /// <summary>
    /// Lifecycle Management operations interface
    /// </summary>
    public interface ILifecycleManagement : INotifyPropertyChanged, IFrameworkPlugin
    {
        /// <summary>
        /// Exposes the current lifecycle state. Changes are reported through
        /// INotifyPropertyChanged.
        /// </summary>
        LifecycleManagementState LifecycleManagementState { get; }

        /// <summary>
        /// This method is called when agent starts/plugin is loaded. 
        /// Your functions to start will be called from this method.
        /// Take care of exceptions in this method as they stop the control flow further.
        /// Ensure that this method exits after initiating domain specific tasks.
        /// Long running operations should be done in a different thread and this method exits immediately
        /// to ensure that the further control flow happen unabated.
        /// </summary>
        new void OnStart();

        /// <summary>
        /// This method is called when agent stops/plugin is unloaded. Your functions to stop will be called from this method.
        /// Ensure that this method exits after initiating domain specific tasks.Long running operations should be done in a different 
        /// thread and this method exits immediately to ensure that the further control flow happen unabated.
        /// </summary>
        new void OnStop();
    }
}
