using Torritix.TrustedDevice.Sel.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.IOA.EventRecords
{
    /// <summary>
    /// Component Id for IoA Attack, visible to calling applications so catch and translate to a public interface
    /// </summary>
    [ComponentId("{2EC77609-FF22-4D67-80F6-93B0ED670A38}")]
    public enum IoAEventRecordComponentId 
    {
        /// <summary>
        /// IoA attack component
        /// </summary>
        IoAAttack = 3,
    }
}
