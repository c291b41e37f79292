/*
 * Holds one flag for an overview page; Create sets it to false when no state is passed.
 */
namespace LORVENIA.Devicecontroller.WebApp.Models.Zeiterfassungscontroller
{
    /// <summary>
    /// Whether the time-recording service runs.
    /// </summary>
    public class HardwareZTUebersichtViewModel
    {
        public bool IsRunning { get; set; }

        public static HardwareZTUebersichtViewModel Create(bool isRunning = false)
        {
            return new HardwareZTUebersichtViewModel { IsRunning = isRunning };
        }
    }
}
