namespace DaldeLix.UX.WPF
{
    public interface IConsolePluginCanCancel : IConsolePlugin
    { 
        /// <summary> 
        /// If a plugin owns the cancelOperation object then return false.
        /// Or else it can veto the cancel operation by setting Cancel = true to make
        /// the ShouldCancelOperation return true.
        /// </summary>
        /// <param name="cancelOperation"> Name-value parameters describing the operation being
        /// cancelled and additional information necessary to carry it out.
        /// Handlers should not cancel the operation if they are not able to
        /// handle any of the specified parameters. </param>
        /// <returns>Returns bool indicating if the responsible user cancel-performing code should
        /// cancel performing the user operation as described in cancelOperation.</returns>
        bool ShouldCancelOperation(CancelOperationBase cancelOperation);
    }
}
